using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace HtmlConverter
{
    /// <summary>
    /// Turns HTML into the XAML of a FlowDocument or a Section: Paragraphs of Runs, Bold, Italic,
    /// Underline, Span, Hyperlink and LineBreak, Lists, Tables and Images. Styles are not read.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        // OnRequestNavigate removes this from a link's NavigateUri and looks the rest up with
        // FindName, so a link within the book is this followed by the target's name.
        private const string LinkPrefix = "LinkPrefix";

        // Every other element is a block. Inline elements in a row share one Paragraph.
        private static readonly HashSet<string> InlineElements = new HashSet<string>
        {
            "a", "b", "strong", "i", "em", "u", "span", "font", "br", "img", "sub", "sup", "small", "big"
        };

        // These hold no text for the reader.
        private static readonly HashSet<string> SkippedElements = new HashSet<string> { "head", "style", "script" };

        // The names given so far in this document. XamlReader rejects a name used twice.
        private static HashSet<string> _names;

        /// <summary>
        /// The x:Name of every Image in the last document converted, in document order. Each name
        /// holds the name of the image's file without its extension.
        /// </summary>
        public static List<string> ImageNames { get; private set; } = new List<string>();

        public static string ConvertHtmlToXaml(string html, bool asFlowDocument)
        {
            ImageNames = new List<string>();
            _names = new HashSet<string>();

            // The Runs keep their spaces: without xml:space the space at the end of a Run before a
            // Bold would be trimmed.
            var root = new XElement(Presentation + (asFlowDocument ? "FlowDocument" : "Section"),
                new XAttribute(XNamespace.Xmlns + "x", Xaml.NamespaceName),
                new XAttribute(XNamespace.Xml + "space", "preserve"));
            AddBlocks(HtmlParser.Parse(html), root);
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Adds the blocks for an HTML element's children to a FlowDocument, Section, ListItem or
        /// TableCell. Whitespace between blocks is dropped.
        /// </summary>
        private static void AddBlocks(XElement html, XElement target)
        {
            XElement paragraph = null;
            foreach (XNode node in html.Nodes())
            {
                var element = node as XElement;
                if (element != null && (!InlineElements.Contains(element.Name.LocalName) || element.Name == "img"))
                {
                    paragraph = null;
                    AddBlock(element, target);
                    continue;
                }
                if (paragraph == null)
                {
                    if (element == null && ((XText)node).Value.Trim(' ').Length == 0)
                    {
                        continue;
                    }
                    paragraph = new XElement(Presentation + "Paragraph");
                    target.Add(paragraph);
                }
                AddInline(node, paragraph);
            }
        }

        private static void AddBlock(XElement html, XElement target)
        {
            string tag = html.Name.LocalName;
            XElement block;
            if (SkippedElements.Contains(tag))
            {
                return;
            }
            // An img is named after its file, so its id reserves no name.
            string name = tag == "img" ? null : IdName(html);
            if (tag == "img")
            {
                block = new XElement(Presentation + "BlockUIContainer", ToImage(html));
            }
            else if (tag == "ul" || tag == "ol")
            {
                block = new XElement(Presentation + "List");
                if (tag == "ol")
                {
                    block.SetAttributeValue("MarkerStyle", "Decimal");
                }
                foreach (XElement item in html.Elements("li"))
                {
                    var listItem = new XElement(Presentation + "ListItem");
                    AddBlocks(item, listItem);
                    block.Add(listItem);
                }
            }
            else if (tag == "table")
            {
                // Rows are read from the table and from its thead, tbody and tfoot, in order.
                var rows = new XElement(Presentation + "TableRowGroup");
                foreach (XElement row in html.Elements().SelectMany(e => e.Name == "tr" ? new[] { e } : e.Elements("tr")))
                {
                    var tableRow = new XElement(Presentation + "TableRow");
                    foreach (XElement cell in row.Elements().Where(e => e.Name == "td" || e.Name == "th"))
                    {
                        var tableCell = new XElement(Presentation + "TableCell");
                        AddBlocks(cell, tableCell);
                        tableRow.Add(tableCell);
                    }
                    rows.Add(tableRow);
                }
                block = new XElement(Presentation + "Table", rows);
            }
            else if (html.Elements().Any(e => !InlineElements.Contains(e.Name.LocalName)))
            {
                block = new XElement(Presentation + "Section");
                AddBlocks(html, block);
            }
            else
            {
                block = new XElement(Presentation + "Paragraph");
                AddInlines(html, block);
            }
            target.Add(block);

            // FindName must find an id as a Run or a Span, so a block's id names an empty Run at
            // the start of its first Paragraph. With no Paragraph the name is left out.
            XElement first = block.DescendantsAndSelf(Presentation + "Paragraph").FirstOrDefault();
            if (first != null && name != null)
            {
                first.AddFirst(new XElement(Presentation + "Run", new XAttribute(Xaml + "Name", name)));
            }
        }

        private static void AddInlines(XElement html, XElement target)
        {
            foreach (XNode node in html.Nodes())
            {
                AddInline(node, target);
            }
        }

        /// <summary>
        /// Adds one inline. A block inside an inline, such as a div in a span, becomes a Span of
        /// its inlines.
        /// </summary>
        private static void AddInline(XNode node, XElement target)
        {
            var text = node as XText;
            if (text != null)
            {
                target.Add(new XElement(Presentation + "Run", text.Value));
                return;
            }

            var html = (XElement)node;
            string tag = html.Name.LocalName;
            XElement inline;
            if (SkippedElements.Contains(tag))
            {
                return;
            }
            if (tag == "br")
            {
                target.Add(new XElement(Presentation + "LineBreak"));
                return;
            }
            if (tag == "img")
            {
                target.Add(new XElement(Presentation + "InlineUIContainer", ToImage(html)));
                return;
            }

            if (tag == "b" || tag == "strong")
            {
                inline = new XElement(Presentation + "Bold");
            }
            else if (tag == "i" || tag == "em")
            {
                inline = new XElement(Presentation + "Italic");
            }
            else if (tag == "u")
            {
                inline = new XElement(Presentation + "Underline");
            }
            else if (tag == "a" && html.Attribute("href") != null)
            {
                string href = html.Attribute("href").Value;
                inline = new XElement(Presentation + "Hyperlink",
                    new XAttribute("NavigateUri", href.StartsWith("#") ? LinkPrefix + ToXamlName(href.Substring(1)) : href));
            }
            else
            {
                inline = new XElement(Presentation + "Span");
            }

            // Bold, Italic, Underline and Hyperlink are Spans too, so FindName finds them as one.
            string name = IdName(html);
            if (name != null)
            {
                inline.SetAttributeValue(Xaml + "Name", name);
            }
            AddInlines(html, inline);
            target.Add(inline);
        }

        /// <summary>
        /// The Image for an img. Its name is the file's name without its extension, and a file
        /// used again gets "_2", "_3" and so on after it, so the name still holds the file's name.
        /// </summary>
        private static XElement ToImage(XElement html)
        {
            var image = new XElement(Presentation + "Image");
            var src = (string)html.Attribute("src");
            string file = src == null ? null : ToXamlName(Path.GetFileNameWithoutExtension(src));
            if (file != null)
            {
                string name = file;
                for (int i = 2; !_names.Add(name); i++)
                {
                    name = file + "_" + i;
                }
                image.SetAttributeValue(Xaml + "Name", name);
                ImageNames.Add(name);
            }
            return image;
        }

        /// <summary>
        /// The name an element's id gives, or null when it has none, when nothing valid is left
        /// of it, or when the name is already used in this document.
        /// </summary>
        private static string IdName(XElement html)
        {
            var id = (string)html.Attribute("id");
            string name = id == null ? null : ToXamlName(id);
            return name != null && _names.Add(name) ? name : null;
        }

        /// <summary>
        /// A XAML name holds only letters, digits and '_' and does not start with a digit. Other
        /// characters are dropped, so the id "#fof" and the link "#fof" both give "fof", and a
        /// leading digit gets a '_' before it. Null is returned when nothing is left. LoadBook
        /// finds an image file's Image by this rule.
        /// </summary>
        public static string ToXamlName(string text)
        {
            var name = new string(text.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
            if (name.Length == 0)
            {
                return null;
            }
            return char.IsDigit(name[0]) ? "_" + name : name;
        }
    }
}
