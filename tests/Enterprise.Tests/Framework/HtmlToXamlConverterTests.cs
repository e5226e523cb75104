using System.Linq;
using System.Xml.Linq;
using DorraBex.Framework.MarkupConverter;
using Xunit;

namespace Enterprise.Tests.Framework
{
    public class HtmlToXamlConverterTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        [Fact]
        public void Html_BecomesSectionOfParagraphsListsAndInlines()
        {
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml(
                "<style>.body { font-family: 'Microsoft Sans Serif' !important; font-size: 8.25pt; }</style>" +
                "<p>Fees &amp; <b>charges</b><br>apply<p>Second</p><ul><li>one<li><i>two</i></ul>", false);

            XElement section = XElement.Parse(xaml);
            Assert.Equal(Xaml + "Section", section.Name);
            Assert.Equal("Microsoft Sans Serif", (string)section.Attribute("FontFamily"));
            Assert.Equal("8.25pt", (string)section.Attribute("FontSize"));

            XElement[] blocks = section.Elements().ToArray();
            Assert.Equal(new[] { "Paragraph", "Paragraph", "List" }, blocks.Select(b => b.Name.LocalName));
            Assert.Equal("Fees & ", blocks[0].Element(Xaml + "Run").Value);
            Assert.Equal("charges", blocks[0].Element(Xaml + "Bold").Value);
            Assert.NotNull(blocks[0].Element(Xaml + "LineBreak"));
            Assert.Equal("Second", blocks[1].Value);
            Assert.Equal("Disc", (string)blocks[2].Attribute("MarkerStyle"));
            Assert.Equal(new[] { "one", "two" }, blocks[2].Elements(Xaml + "ListItem").Select(li => li.Value));
            Assert.NotNull(blocks[2].Descendants(Xaml + "Italic").SingleOrDefault());
        }
    }
}
