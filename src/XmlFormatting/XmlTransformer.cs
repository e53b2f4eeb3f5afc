/*
 * Rewrites an XML string into another XML string. The document element must have one expected
 * name, and its subtree is copied element by element, with names and attributes remapped through
 * strings looked up by number. Transform builds the reader and writer, ConvertDocument checks the
 * root and opens two nested wrapper elements, and then CollectAttributes and CopyContent recurse
 * with ConvertElement down the tree. One StringBuilder is shared through the whole recursion:
 * CollectAttributes fills it with fragments built from an element's attributes, and CopyContent
 * writes it out as a single attribute before that element's first content. A null writer switches
 * CopyContent and ConvertElement into a mode that only reads past a subtree.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace XmlFormatting
{
/// <summary>
/// Holds no fields. All state travels in the reader, writer and style builder, which are passed as
/// object parameters and cast back in the small wrappers at the end.
/// </summary>
internal static class XmlTransformer
{
    /// <summary>
    /// The input is taken as an object but cast to string, so any other type throws
    /// InvalidCastException, and null makes StringReader throw ArgumentNullException. Returns an
    /// empty string when ConvertDocument rejects the document, for example when the first element
    /// has a different name. Otherwise it returns what the writer put into the builder.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static string Transform(object source)
    {
        var reader = new System.Xml.XmlTextReader(new System.IO.StringReader((string)source));
        // With no resolver, external DTDs and entities referenced by the input are not fetched.
        reader.XmlResolver = null;
        // The 100 is only the builder's starting capacity; it grows as needed.
        var output = new System.Text.StringBuilder(100);
        // No formatting is set on the writer, so it adds no indentation or line breaks between
        // elements.
        var writer = new System.Xml.XmlTextWriter(new System.IO.StringWriter(output));
        if (!ProcessDocument(reader, writer))
        {
            return "";
        }
        return output.ToString();
    }

    /// <summary>
    /// Accepts the input only when the first content node is an element whose name equals lookup
    /// 16996. AdvanceToContent passes over declarations, processing instructions and non-preserved
    /// whitespace before it. On success it opens two nested output elements, sends the root's
    /// attributes and children into the inner one, and closes both. Nothing after the root's end
    /// tag is read.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static bool ConvertDocument(object reader, object writer)
    {
        if (!AdvanceToContent(reader))
        {
            return false;
        }
        if (GetNodeType(reader) != System.Xml.XmlNodeType.Element)
        {
            return false;
        }
        if (IsNotEqual(GetNodeName(reader), ResolveString(16996)))
        {
            return false;
        }
        // One builder serves the whole tree; each element's CollectAttributes clears it before
        // filling it.
        var style = new System.Text.StringBuilder();
        StartElement(writer, ResolveString(17024));
        StartElement(writer, ResolveString(17036));
        // Attributes go first, while the inner element's start tag is still open for them.
        ConvertAttributes(reader, writer, style);
        // Consumes the root's children through the root's end tag.
        ConvertContent(reader, writer, style);
        // Closes the inner element and then the outer one, the reverse of the order they were
        // opened.
        EndElement(writer);
        EndElement(writer);
        return true;
    }

    /// <summary>
    /// Walks the current element's attributes and turns each recognized name into output. Most
    /// names add a fragment of the form lookup prefix + value + the shared closing text 2020 to the
    /// style builder. Two names write an attribute on the output element at once, and one adds a
    /// fixed fragment. Depending on the branch, the value is used raw, lower-cased, or passed
    /// through FormatList or RewritePrefix. Unrecognized attributes add nothing. Names are compared
    /// by exact, case-sensitive string equality, and the first matching branch wins.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void CollectAttributes(object reader, object writer, object style)
    {
        // Clearing first drops any style left over from a parent or sibling, so fragments never
        // carry from one element to the next.
        RemoveChars(style, 0, GetLength(style));
        // An element without attributes returns with the builder empty. The reader is still on the
        // element, so no MoveToElement is needed.
        if (!HasAttributes(reader))
        {
            return;
        }
        // Either of two attribute names sets this flag. The extra text is appended once at the
        // end, even if both names are present, and after every fragment from this element.
        bool appendSuffix = false;
        while (MoveToNextAttribute(reader))
        {
            string text = null;
            string name = (string)GetNodeName(reader);
            if (IsEqual(name, ResolveString(17370)))
            {
                // Three attribute names pass their value through FormatList, which rounds
                // comma-separated numbers and reorders them.
                text = (string)ConcatStrings(ResolveString(17980), FormatList(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17708)))
            {
                text = (string)ConcatStrings(ResolveString(18132), GetValue(reader), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17746)))
            {
                // Written straight to the output element instead of the builder; this works only
                // because nothing has yet been written inside that element.
                WriteAttribute(writer, ResolveString(18166), GetValue(reader));
            }
            else if (IsEqual(name, ResolveString(17404)))
            {
                text = (string)ConcatStrings(ResolveString(18018), FormatList(GetValue(reader)), ResolveString(2020));
                appendSuffix = true;
            }
            else if (IsEqual(name, ResolveString(17096)))
            {
                text = (string)ConcatStrings(ResolveString(17830), ToLowerCase(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17488)))
            {
                text = (string)ConcatStrings(ResolveString(18078), GetValue(reader), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17722)))
            {
                WriteAttribute(writer, ResolveString(18148), GetValue(reader));
            }
            else if (IsEqual(name, ResolveString(9426)))
            {
                text = (string)ConcatStrings(ResolveString(17884), GetValue(reader), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17512)))
            {
                text = (string)ConcatStrings(ResolveString(18106), GetValue(reader), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17192)))
            {
                // Adds fixed text with no value part. SkipElement adds the same text for some
                // dropped children.
                text = (string)ResolveString(17924);
            }
            else if (IsEqual(name, ResolveString(17048)))
            {
                // Three attribute names pass their value through RewritePrefix.
                text = (string)ConcatStrings(ResolveString(17764), RewritePrefix(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17388)))
            {
                text = (string)ConcatStrings(ResolveString(18000), FormatList(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17118)))
            {
                text = (string)ConcatStrings(ResolveString(17856), ToLowerCase(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17438)))
            {
                text = (string)ConcatStrings(ResolveString(18048), RewritePrefix(GetValue(reader)), ResolveString(2020));
                appendSuffix = true;
            }
            else if (IsEqual(name, ResolveString(17168)))
            {
                text = (string)ConcatStrings(ResolveString(17908), RewritePrefix(GetValue(reader)), ResolveString(2020));
            }
            else if (IsEqual(name, ResolveString(17072)))
            {
                text = (string)ConcatStrings(ResolveString(17802), GetValue(reader), ResolveString(2020));
            }
            // Branches that write an attribute directly leave text null and add nothing to the
            // style.
            if (text != null)
            {
                AppendText(style, text);
            }
        }
        if (appendSuffix)
        {
            AppendText(style, ResolveString(18184));
        }
        // Moves the reader from the last attribute back to the element node, so IsEmptyElement and
        // the next Read in CopyContent act on the element itself.
        MoveToElement(reader);
    }

    /// <summary>
    /// When the value starts with lookup 7476, drops the value's first three characters and puts
    /// that lookup text in front of the rest. Any other value comes back unchanged. StartsWith here
    /// is the culture-sensitive string overload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static string NormalizePrefix(object value)
    {
        if (StartsWith(value, ResolveString(7476)))
        {
            value = ConcatPair(ResolveString(7476), Substring(value, 3));
        }
        return (string)value;
    }

    /// <summary>
    /// Splits on commas, rounds each piece up, then reorders by count. Two pieces come back second
    /// then first: "2.1,5" gives "5", separator 10226, "3". Four pieces move the first to the end:
    /// "1,2,3,4" gives 2, 3, 4, 1 joined by the separator. One piece returns the input itself,
    /// unrounded, so "2.1" stays "2.1" and an empty value stays empty. Three pieces, or five and
    /// more, return only the first rounded piece, so "1.5,7,8" gives "2".
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static string FormatNumberList(object value)
    {
        // Pieces are not trimmed, but NumberStyles.Float allows leading and trailing white space,
        // so " 4" still parses.
        string[] parts = (string[])SplitText(value, new char[] { ',' });
        for (int index = 0; index < parts.Length; index++)
        {
            double number;
            // Each comma-separated piece is rounded up, so "2.1" becomes "3" and "-2.5" becomes
            // "-2". A piece that does not parse is replaced by a fixed fallback string. Numbers are
            // read and written with the invariant culture, so the decimal point means the same on
            // every machine.
            parts[index] = double.TryParse(parts[index], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? Ceiling(number).ToString(System.Globalization.CultureInfo.InvariantCulture) : (string)ResolveString(2008);
        }
        switch (parts.Length)
        {
            case 1:
                return (string)value;
            case 2:
                return (string)ConcatStrings(parts[1], ResolveString(10226), parts[0]);
            case 4:
                return (string)ConcatAll(new string[] { parts[1], (string)ResolveString(10226), parts[2], (string)ResolveString(10226), parts[3], (string)ResolveString(10226), parts[0] });
            default:
                return parts[0];
        }
    }

    /// <summary>
    /// Reads the current element's children up to its end tag. Text, CDATA, significant whitespace
    /// and comments are copied to the writer, and child elements go to ConvertElement. The style
    /// gathered from this element's attributes is written as attribute 18282 just before the first
    /// written content, because an XmlWriter accepts attributes only while the start tag is open.
    /// With a null writer the same loop only reads, which is how rejected subtrees are passed over.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void CopyContent(object reader, object writer, object style)
    {
        // Becomes true at the first child or text. After that, the style may no longer be written
        // as an attribute of this element.
        bool contentStarted = false;
        // A self-closing element has no end tag to read up to, so the reader must not move; the
        // caller's next read continues after it. Looping here would consume the parent's following
        // nodes.
        if (IsEmptyElement(reader))
        {
            if (writer != null && GetLength(style) > 0)
            {
                WriteAttribute(writer, ResolveString(18282), style.ToString());
                RemoveChars(style, 0, GetLength(style));
            }
            return;
        }
        // The recursive calls read child elements through their own end tags, so the EndElement
        // that stops this loop belongs to this element.
        while (AdvanceToContent(reader) && GetNodeType(reader) != System.Xml.XmlNodeType.EndElement)
        {
            switch (GetNodeType(reader))
            {
                case System.Xml.XmlNodeType.Element:
                    // Children whose name contains lookup 18296 are read past without output. They
                    // leave contentStarted false, so the style can still be written after them.
                    if (Contains(GetNodeName(reader), ResolveString(18296)))
                    {
                        DropElement(reader, style);
                        break;
                    }
                    // The style is written and cleared before the child runs, because the child's
                    // CollectAttributes reuses and clears the same builder.
                    if (writer != null && !contentStarted && GetLength(style) > 0)
                    {
                        WriteAttribute(writer, ResolveString(18282), style.ToString());
                        RemoveChars(style, 0, GetLength(style));
                    }
                    contentStarted = true;
                    ConvertChildElement(reader, writer, style);
                    break;
                case System.Xml.XmlNodeType.Text:
                case System.Xml.XmlNodeType.CDATA:
                case System.Xml.XmlNodeType.SignificantWhitespace:
                    if (writer != null)
                    {
                        // The style is written before the text but not cleared here; the next
                        // element's CollectAttributes clears it.
                        if (!contentStarted && GetLength(style) > 0)
                        {
                            WriteAttribute(writer, ResolveString(18282), style.ToString());
                        }
                        WriteText(writer, GetValue(reader));
                    }
                    contentStarted = true;
                    break;
                case System.Xml.XmlNodeType.Comment:
                    if (writer != null)
                    {
                        if (!contentStarted && GetLength(style) > 0)
                        {
                            WriteAttribute(writer, ResolveString(18282), style.ToString());
                        }
                        WriteComment(writer, GetValue(reader));
                    }
                    contentStarted = true;
                    break;
            }
        }
        // An element whose content is only whitespace or skipped children still gets the gathered
        // style before its end tag.
        if (writer != null && !contentStarted && GetLength(style) > 0)
        {
            WriteAttribute(writer, ResolveString(18282), style.ToString());
            RemoveChars(style, 0, GetLength(style));
        }
    }

    /// <summary>
    /// Reads past a dropped child and its whole subtree with a null writer, so nothing of it
    /// reaches the output. When the child's name ends with lookup 18302, it first adds the fixed
    /// fragment 17924 to the parent's pending style. A null style, as in skip mode, turns this off.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SkipElement(object reader, object style)
    {
        if (style != null && EndsWith(GetNodeName(reader), ResolveString(18302)))
        {
            AppendText(style, ResolveString(17924));
        }
        ConvertContent(reader, null, null);
    }

    /// <summary>
    /// Chooses the output element name from the input element name; several input names can share
    /// one output name. An element with no mapped name is passed over together with its whole
    /// subtree, text included. With a null writer no name is looked up, so the subtree is only
    /// read. A mapped element gets its attributes and content through the same CollectAttributes
    /// and CopyContent steps as the root.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void ConvertElement(object reader, object writer, object style)
    {
        string mapped = null;
        if (writer != null)
        {
            string name = (string)GetNodeName(reader);
            if (IsEqual(name, ResolveString(18484)) || IsEqual(name, ResolveString(18448)))
            {
                mapped = (string)ResolveString(18676);
            }
            else if (IsEqual(name, ResolveString(18398)))
            {
                mapped = (string)ResolveString(18658);
            }
            else if (IsEqual(name, ResolveString(18426)))
            {
                mapped = (string)ResolveString(18670);
            }
            else if (IsEqual(name, ResolveString(18614)))
            {
                // One input name is mapped by the value of its attribute 18740. A missing
                // attribute, or one of the five listed values, gives 18832; any other value gives
                // 18840. GetAttribute reads the value without moving the reader off the element.
                string kind = (string)GetAttribute(reader, ResolveString(18740));
                if (kind == null
                    || IsEqual(kind, ResolveString(18766))
                    || IsEqual(kind, ResolveString(18778))
                    || IsEqual(kind, ResolveString(18790))
                    || IsEqual(kind, ResolveString(18806))
                    || IsEqual(kind, ResolveString(18822)))
                {
                    mapped = (string)ResolveString(18832);
                }
                else
                {
                    mapped = (string)ResolveString(18840);
                }
            }
            else if (IsEqual(name, ResolveString(18338)) || IsEqual(name, ResolveString(18348)) || IsEqual(name, ResolveString(18360)))
            {
                mapped = (string)ResolveString(18646);
            }
            else if (IsEqual(name, ResolveString(18410)))
            {
                mapped = (string)ResolveString(18664);
            }
            else if (IsEqual(name, ResolveString(18542)))
            {
                mapped = (string)ResolveString(18710);
            }
            else if (IsEqual(name, ResolveString(18516)))
            {
                mapped = (string)ResolveString(18700);
            }
            else if (IsEqual(name, ResolveString(18626)))
            {
                mapped = (string)ResolveString(18848);
            }
            else if (IsEqual(name, ResolveString(18572)))
            {
                mapped = (string)ResolveString(18724);
            }
            else if (IsEqual(name, ResolveString(18502)))
            {
                mapped = (string)ResolveString(18686);
            }
            else if (IsEqual(name, ResolveString(18592)))
            {
                mapped = (string)ResolveString(18732);
            }
        }
        // The null writer and null style make the recursive read produce nothing and leave the
        // shared builder untouched.
        if (mapped == null)
        {
            ConvertContent(reader, null, null);
            return;
        }
        StartElement(writer, mapped);
        ConvertAttributes(reader, writer, style);
        ConvertContent(reader, writer, style);
        EndElement(writer);
    }

    /// <summary>
    /// Reads forward until it reaches a node the converter handles: elements, end tags, text,
    /// CDATA, comments, significant whitespace, and plain whitespace only under
    /// xml:space="preserve". Other node kinds, such as the XML declaration, processing instructions
    /// and the document type, are read past. Returns false when Read reports the end of input,
    /// which ends both the root check and every content loop.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static bool ReadToContent(object reader)
    {
        while (ReadNext(reader))
        {
            switch (GetNodeType(reader))
            {
                case System.Xml.XmlNodeType.None:
                case System.Xml.XmlNodeType.Element:
                case System.Xml.XmlNodeType.Text:
                case System.Xml.XmlNodeType.CDATA:
                case System.Xml.XmlNodeType.Comment:
                case System.Xml.XmlNodeType.SignificantWhitespace:
                case System.Xml.XmlNodeType.EndElement:
                    return true;
                case System.Xml.XmlNodeType.Whitespace:
                    // Whitespace returned here has no branch in CopyContent, so it is read but not
                    // written.
                    if (GetXmlSpace(reader) == System.Xml.XmlSpace.Preserve)
                    {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// The reader must be positioned before the document. The result says whether the root was
    /// accepted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool ProcessDocument(object reader, object writer)
    {
        return ConvertDocument(reader, writer);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool AdvanceToContent(object reader)
    {
        // Returns false at the end of the input.
        return ReadToContent(reader);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.Xml.XmlNodeType GetNodeType(object reader)
    {
        return ((System.Xml.XmlReader)reader).NodeType;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetNodeName(object reader)
    {
        return ((System.Xml.XmlReader)reader).Name;
    }

    /// <summary>
    /// Every element name, attribute name and text fragment in the converter comes from this lookup
    /// by number. A number used in several places, such as 2020 or 10226, yields the same text at
    /// each of them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveString(int id)
    {
        return StringResources.StringLookup.n8nXKF5fEt(id);
    }

    /// <summary>
    /// Both values are cast to string, so != compares text ordinally and case-sensitively;
    /// comparing the objects directly would compare references. Null is allowed on either side.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsNotEqual(object left, object right)
    {
        return (string)left != (string)right;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void StartElement(object writer, object name)
    {
        ((System.Xml.XmlWriter)writer).WriteStartElement((string)name);
    }

    /// <summary>
    /// Must run while the element's start tag is still open, before ConvertContent writes anything
    /// inside it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ConvertAttributes(object reader, object writer, object style)
    {
        CollectAttributes(reader, writer, style);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ConvertContent(object reader, object writer, object style)
    {
        CopyContent(reader, writer, style);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EndElement(object writer)
    {
        ((System.Xml.XmlWriter)writer).WriteEndElement();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetLength(object builder)
    {
        return ((System.Text.StringBuilder)builder).Length;
    }

    /// <summary>
    /// Called with start 0 and the full length, it empties the builder in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object RemoveChars(object builder, int start, int length)
    {
        return ((System.Text.StringBuilder)builder).Remove(start, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool HasAttributes(object reader)
    {
        return ((System.Xml.XmlReader)reader).HasAttributes;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsEqual(object left, object right)
    {
        return (string)left == (string)right;
    }

    /// <summary>
    /// Gives an attribute's value while the reader is on an attribute, and the node's text while it
    /// is on text, CDATA, whitespace or a comment.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetValue(object reader)
    {
        return ((System.Xml.XmlReader)reader).Value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object RewritePrefix(object value)
    {
        return NormalizePrefix(value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object first, object second, object third)
    {
        return string.Concat((string)first, (string)second, (string)third);
    }

    /// <summary>
    /// Lower-cases using the current culture, so some letters can give different results on
    /// different machines.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ToLowerCase(object value)
    {
        return ((string)value).ToLower();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatList(object value)
    {
        return FormatNumberList(value);
    }

    /// <summary>
    /// XmlWriter throws InvalidOperationException once content has been written to the element.
    /// Each caller writes before the element's first content.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void WriteAttribute(object writer, object name, object value)
    {
        ((System.Xml.XmlWriter)writer).WriteAttributeString((string)name, (string)value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object AppendText(object builder, object text)
    {
        return ((System.Text.StringBuilder)builder).Append((string)text);
    }

    /// <summary>
    /// On the element itself, this moves to the first attribute, so the loop in CollectAttributes
    /// visits each attribute once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool MoveToNextAttribute(object reader)
    {
        return ((System.Xml.XmlReader)reader).MoveToNextAttribute();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool MoveToElement(object reader)
    {
        return ((System.Xml.XmlReader)reader).MoveToElement();
    }

    /// <summary>
    /// Culture-sensitive comparison, as string.StartsWith(string) is by default.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool StartsWith(object value, object prefix)
    {
        return ((string)value).StartsWith((string)prefix);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object Substring(object value, int start)
    {
        return ((string)value).Substring(start);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatPair(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    /// <summary>
    /// Empty pieces are kept, so "1,,2" gives three pieces, and FormatNumberList replaces the
    /// middle one with its fallback text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SplitText(object value, object separators)
    {
        return ((string)value).Split((char[])separators);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static double Ceiling(double value)
    {
        return System.Math.Ceiling(value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatAll(object values)
    {
        return string.Concat((string[])values);
    }

    /// <summary>
    /// True only for a self-closing tag such as &lt;a/&gt;. For &lt;a&gt;&lt;/a&gt; it is false,
    /// and an EndElement follows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsEmptyElement(object reader)
    {
        return ((System.Xml.XmlReader)reader).IsEmptyElement;
    }

    /// <summary>
    /// Ordinal substring test, so any name containing the lookup text matches, not only an exact
    /// name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool Contains(object value, object part)
    {
        return ((string)value).Contains((string)part);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void DropElement(object reader, object style)
    {
        SkipElement(reader, style);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ConvertChildElement(object reader, object writer, object style)
    {
        ConvertElement(reader, writer, style);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void WriteComment(object writer, object text)
    {
        ((System.Xml.XmlWriter)writer).WriteComment((string)text);
    }

    /// <summary>
    /// Characters such as &lt; and &amp; are escaped as entities, so CDATA input comes out as
    /// escaped text rather than as a CDATA section.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void WriteText(object writer, object text)
    {
        ((System.Xml.XmlWriter)writer).WriteString((string)text);
    }

    /// <summary>
    /// Culture-sensitive comparison, as string.EndsWith(string) is by default.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool EndsWith(object value, object suffix)
    {
        return ((string)value).EndsWith((string)suffix);
    }

    /// <summary>
    /// Returns null when the attribute is absent, and ConvertElement treats that like one of its
    /// listed values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetAttribute(object reader, object name)
    {
        return ((System.Xml.XmlReader)reader).GetAttribute((string)name);
    }

    /// <summary>
    /// Reflects the nearest enclosing xml:space attribute, or None when there is none.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.Xml.XmlSpace GetXmlSpace(object reader)
    {
        return ((System.Xml.XmlReader)reader).XmlSpace;
    }

    /// <summary>
    /// Returns false at the end of input. For malformed XML, XmlTextReader throws XmlException
    /// instead, which Transform does not catch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool ReadNext(object reader)
    {
        return ((System.Xml.XmlReader)reader).Read();
    }
}
}
