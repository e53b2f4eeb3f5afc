using System.IO;
using System.Linq;
using System.Xml.Linq;
using HtmlConverter;
using Xunit;

namespace Oblatec.Tests
{
    public class HtmlToXamlConverterTests
    {
        private static readonly XNamespace P = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private static readonly XName Name = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        [Fact]
        public void ConvertsABodyAsLoadBookReadsIt()
        {
            // The tail is what ExtractPageText appends: an id with '#', stray close tags and an
            // unclosed div.
            var html = "<html><head><title>t</title></head><body>"
                + "<p>one&nbsp;two <b>bold</b> <a href=\"#n\">go</a></p>"
                + "<p id=\"n\">target</p>"
                + "<img id=\"cover\" src=\"images/cover.jpg\"><p>x <img src=\"images/pic-1.jpg\"> <img src=\"images/pic-1.jpg\"> <img src=\"other.png\"></p>"
                + "<div id=\"#fof\" />]]></text></div><div style=\"font-size:12px\">";

            var doc = XDocument.Parse(HtmlToXamlConverter.ConvertHtmlToXaml(html, true));
            var images = HtmlToXamlConverter.ImageNames;

            Assert.Equal(P + "FlowDocument", doc.Root.Name);
            Assert.Contains(doc.Descendants(P + "Run"), run => run.Value == "one\u00A0two ");
            Assert.Equal("bold", doc.Descendants(P + "Bold").Single().Value);
            Assert.StartsWith("one", doc.Root.Value);

            // OnRequestNavigate removes "LinkPrefix" and finds the rest as a Run or a Span.
            var target = doc.Descendants(P + "Hyperlink").Single().Attribute("NavigateUri").Value.Replace("LinkPrefix", "");
            var named = doc.Descendants().Single(e => (string)e.Attribute(Name) == target);
            Assert.Equal(P + "Run", named.Name);
            Assert.Equal("target", named.Parent.Value);
            Assert.Equal(P + "Run", doc.Descendants().Single(e => (string)e.Attribute(Name) == "fof").Name);

            var imageNames = doc.Descendants(P + "Image").Select(e => (string)e.Attribute(Name)).ToList();
            // An img's id takes no name from it, so LoadBook finds the cover's placeholder; and
            // LoadBook finds a zip entry's Image by the converter's own rule.
            Assert.Equal("cover", imageNames[0]);
            var entryName = HtmlToXamlConverter.ToXamlName(Path.GetFileNameWithoutExtension("images/pic-1.jpg"));
            Assert.Equal(entryName, imageNames[1]);
            Assert.Contains(entryName, imageNames[2]);
            Assert.Equal(4, imageNames.Distinct().Count());
            Assert.Equal(imageNames, images);

            HtmlToXamlConverter.ConvertHtmlToXaml("<p><img src=\"b.gif\"></p>", true);
            Assert.Equal(new[] { "b" }, HtmlToXamlConverter.ImageNames);
        }
    }
}
