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
                + "<img src=\"images/pic1.jpg\"><p>x <img src=\"images/pic1.jpg\"> <img src=\"other.png\"></p>"
                + "<div id=\"#fof\" />]]></text></div><div style=\"font-size:12px\">";

            var doc = XDocument.Parse(HtmlToXamlConverter.ConvertHtmlToXaml(html, true));
            var images = HtmlToXamlConverter.ImageElements;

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
            Assert.Equal("pic1", imageNames[0]);
            Assert.Contains("pic1", imageNames[1]);
            Assert.Equal(3, imageNames.Distinct().Count());
            Assert.Equal(imageNames, images);

            HtmlToXamlConverter.ConvertHtmlToXaml("<p><img src=\"b.gif\"></p>", true);
            Assert.Equal(new[] { "b" }, HtmlToXamlConverter.ImageElements);
        }
    }
}
