/*
 * Checks that FormatList reads decimal points the same way whatever the thread culture is.
 */
using System.Globalization;
using System.Threading;
using XmlFormatting;
using Xunit;

namespace Oblatec.Tests
{
    public class XmlTransformerTests
    {
        [Fact]
        public void NumberListsReadTheDecimalPointOnEveryCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // German uses a comma as decimal separator, so culture-dependent parsing of 1.2 would
            // change the result.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("4" + XmlTransformer.ResolveString(10226) + "2", XmlTransformer.FormatList("1.2,3.7"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
