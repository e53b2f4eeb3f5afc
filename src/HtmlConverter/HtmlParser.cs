using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Markup.Lexing;

namespace HtmlConverter
{
    /// <summary>
    /// Reads HTML with MarkupLexer into a tree of elements with lower-case names. Open elements are
    /// kept on a stack: a close tag closes its element and every element opened after it, a close
    /// tag with no open element of its name is dropped, and elements left open end with the input.
    /// </summary>
    internal static class HtmlParser
    {
        // These elements never have content, so they are not left open.
        private static readonly HashSet<string> EmptyElements = new HashSet<string>
        {
            "img", "br", "hr", "meta", "link", "input", "col", "area", "base", "param"
        };

        internal static XElement Parse(string html)
        {
            var lexer = new MarkupLexer(html);
            var root = new XElement("root");
            var open = new Stack<XElement>();
            open.Push(root);

            // Tag tokens are told apart by Kind only, because their Text is a lookup string.
            // Comments are dropped.
            for (lexer.ParseMarkup(); lexer.Kind != MarkupTokenKind.EndOfInput; lexer.ParseMarkup())
            {
                if (lexer.Kind == MarkupTokenKind.Text && lexer.Text.Length > 0)
                {
                    open.Peek().Add(lexer.Text);
                }
                else if (lexer.Kind == MarkupTokenKind.OpenTag)
                {
                    ReadOpenTag(lexer, open);
                }
                else if (lexer.Kind == MarkupTokenKind.CloseTag)
                {
                    ReadCloseTag(lexer, open);
                }
            }
            return root;
        }

        /// <summary>
        /// Reads the tag's name, then its attributes up to the tag's end. Every attribute name is
        /// read with ParseAssignment and ParseQuotedValue, so one with no value gets an empty one.
        /// </summary>
        private static void ReadOpenTag(MarkupLexer lexer, Stack<XElement> open)
        {
            lexer.ParseTagToken();
            var element = new XElement(ToName(lexer.Text));
            lexer.ParseTagToken();
            // A Value here is a stray character inside the tag and is skipped.
            while (lexer.Kind == MarkupTokenKind.Name || lexer.Kind == MarkupTokenKind.Value)
            {
                if (lexer.Kind == MarkupTokenKind.Name)
                {
                    string name = ToName(lexer.Text);
                    lexer.ParseAssignment();
                    lexer.ParseQuotedValue();
                    element.SetAttributeValue(name, lexer.Text);
                }
                lexer.ParseTagToken();
            }

            open.Peek().Add(element);
            if (lexer.Kind == MarkupTokenKind.TagEnd && !EmptyElements.Contains(element.Name.LocalName))
            {
                open.Push(element);
            }
        }

        private static void ReadCloseTag(MarkupLexer lexer, Stack<XElement> open)
        {
            lexer.ParseTagToken();
            string name = lexer.Kind == MarkupTokenKind.Name ? ToName(lexer.Text) : null;
            while (lexer.Kind != MarkupTokenKind.TagEnd && lexer.Kind != MarkupTokenKind.SelfClosingTagEnd && lexer.Kind != MarkupTokenKind.EndOfInput)
            {
                lexer.ParseTagToken();
            }

            // The root has no parent and is never closed.
            if (open.Any(element => element.Parent != null && element.Name.LocalName == name))
            {
                while (open.Pop().Name.LocalName != name)
                {
                }
            }
        }

        /// <summary>
        /// HTML names may hold ':' ("o:p"), which an XML name may not, so such characters are
        /// encoded.
        /// </summary>
        private static string ToName(string text)
        {
            return XmlConvert.EncodeLocalName(text.ToLowerInvariant());
        }
    }
}
