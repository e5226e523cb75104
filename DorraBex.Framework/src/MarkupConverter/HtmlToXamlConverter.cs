/*
 * Parses loosely formed HTML into a lower-cased XElement tree, then walks that tree to emit flow
 * document XAML. ParseHtml feeds HtmlLexicalAnalyzer tokens through a stack of open elements. It
 * closes implied and mismatched tags as it goes and collects the text of any style elements.
 * ConvertHtmlToXaml pulls font-family and font-size out of that CSS text for the root. AddBlocks
 * and AddBlock then map block elements to Paragraph, List and ListItem elements. AddInline maps
 * text and inline elements to Run, Bold, Italic, Underline, Hyperlink, LineBreak and Span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace DorraBex.Framework.MarkupConverter
{
    /// <summary>
    /// Converts HTML to WPF flow document XAML: paragraphs, headings, lists, line breaks, bold,
    /// italic, underline, links and font colours. The font family and size declared in a
    /// &lt;style&gt; block are set on the root. Other markup keeps only its text.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        /// <summary>
        /// Every generated element is created in this namespace, so the root is serialized with it
        /// as the default xmlns.
        /// </summary>
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>
        /// These elements get no XAML element of their own: AddBlock recurses into their children
        /// with the same container, so table rows and cells are flattened into consecutive blocks.
        /// </summary>
        private static readonly HashSet<string> BlockContainers = new HashSet<string>
            { "html", "body", "div", "blockquote", "center", "form", "table", "thead", "tbody", "tfoot", "tr", "td", "th" };

        /// <summary>
        /// These are never pushed on the open-element stack, so text after an unclosed tag such as
        /// a br lands beside it, not inside it.
        /// </summary>
        private static readonly HashSet<string> VoidElements = new HashSet<string>
            { "br", "hr", "img", "meta", "link", "input", "col", "area", "base", "param" };

        /// <summary>
        /// Ignored at both block and inline level, so their content never becomes text; style text
        /// has already been captured during parsing.
        /// </summary>
        private static readonly HashSet<string> Skipped = new HashSet<string> { "head", "title", "style", "script" };

        /// <summary>
        /// Converts the HTML to XAML whose root is a FlowDocument, or else a Section.
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
        {
            string css;
            XElement html = ParseHtml(htmlString, out css);

            var root = new XElement(Xaml + (asFlowDocument ? "FlowDocument" : "Section"));
            // Takes the first match anywhere in the collected CSS, whatever its selector; e.g.
            // "body { font-family: 'Arial'; }" yields "'Arial'", which the quote trim turns into
            // Arial.
            string fontFamily = GetCssValue(css, "font-family");
            if (fontFamily != null)
            {
                root.SetAttributeValue("FontFamily", fontFamily.Trim('\'', '"'));
            }
            string fontSize = GetCssValue(css, "font-size");
            if (fontSize != null)
            {
                // Copied unchanged, e.g. "12pt".
                root.SetAttributeValue("FontSize", fontSize);
            }

            AddBlocks(root, html.Nodes());
            // No indentation is added, so no extra white space appears between elements.
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Builds a tree of the HTML elements (names in lower case) and their decoded text,
        /// closing tags left open at the end, and returns the text of the style blocks.
        /// </summary>
        private static XElement ParseHtml(string htmlString, out string css)
        {
            // The synthetic root stays at the bottom of the stack for the whole parse. Closing-tag
            // matching excludes it and implied closes stop at a p or li above it, so Peek always
            // has a parent.
            var lexer = new HtmlLexicalAnalyzer(htmlString);
            var root = new XElement("html");
            var open = new Stack<XElement>();
            open.Push(root);
            var styles = new StringBuilder();

            // Primes the lexer; each pass of the loop handles the current token and then reads the
            // next content token.
            lexer.GetNextContentToken();
            while (lexer.NextTokenType != HtmlTokenType.EOF)
            {
                if (lexer.NextTokenType == HtmlTokenType.Text)
                {
                    // Entities are decoded here, e.g. "&amp;" becomes "&".
                    open.Peek().Add(new XText(WebUtility.HtmlDecode(lexer.NextToken)));
                }
                else if (lexer.NextTokenType == HtmlTokenType.OpeningTagStart)
                {
                    // Lower-casing lets later comparisons with the lower-case name sets work;
                    // EncodeLocalName turns any tag text into a legal XML name.
                    string name = XmlConvert.EncodeLocalName(lexer.NextToken.ToLowerInvariant());
                    var element = new XElement(name);
                    // Consumes the rest of the tag, including its end.
                    bool empty = ReadAttributes(lexer, element);

                    // A new paragraph or list item ends the one still open.
                    if ((name == "p" && open.Peek().Name == "p") || (name == "li" && FindOpenListItem(open) != null))
                    {
                        // Pops every element above the closed one and the closed one itself. For
                        // "<ul><li>a<b>x<li>y" the stack is b, li, ul, root; the second li pops b
                        // and li and so lands under ul.
                        XElement closed = name == "p" ? open.Peek() : FindOpenListItem(open);
                        while (open.Pop() != closed)
                        {
                        }
                    }

                    // The element is attached to the current parent before it may be pushed, so
                    // void and self-closed elements are still kept in the tree.
                    open.Peek().Add(element);
                    if (name == "style" || name == "script")
                    {
                        // The content of style and script is taken through ReadRawText and never
                        // added to the tree; only style text is kept for the CSS lookups.
                        string raw = lexer.ReadRawText(name);
                        if (name == "style")
                        {
                            styles.Append(raw);
                        }
                    }
                    else if (!empty && !VoidElements.Contains(name))
                    {
                        open.Push(element);
                    }
                }
                else if (lexer.NextTokenType == HtmlTokenType.ClosingTagStart)
                {
                    string name = XmlConvert.EncodeLocalName(lexer.NextToken.ToLowerInvariant());
                    // Skips any attributes or stray tokens up to the end of the closing tag.
                    do
                    {
                        lexer.GetNextTagToken();
                    }
                    while (lexer.NextTokenType != HtmlTokenType.TagEnd && lexer.NextTokenType != HtmlTokenType.EOF);

                    // A closing tag with no open element of its name is ignored.
                    XElement match = open.FirstOrDefault(e => e != root && e.Name == name);
                    if (match != null)
                    {
                        while (open.Pop() != match)
                        {
                        }
                    }
                }

                lexer.GetNextContentToken();
            }

            css = styles.ToString();
            return root;
        }

        /// <summary>
        /// Reads the attributes of a tag up to its end; true when the tag ends with "/&gt;".
        /// </summary>
        private static bool ReadAttributes(HtmlLexicalAnalyzer lexer, XElement element)
        {
            // Starts just after the tag name; tokens other than names are skipped until TagEnd,
            // EmptyTagEnd or EOF.
            lexer.GetNextTagToken();
            while (lexer.NextTokenType != HtmlTokenType.TagEnd && lexer.NextTokenType != HtmlTokenType.EmptyTagEnd
                   && lexer.NextTokenType != HtmlTokenType.EOF)
            {
                if (lexer.NextTokenType != HtmlTokenType.Name)
                {
                    lexer.GetNextTagToken();
                    continue;
                }

                string attributeName = XmlConvert.EncodeLocalName(lexer.NextToken.ToLowerInvariant());
                string value = string.Empty;
                lexer.GetNextTagToken();
                if (lexer.NextTokenType == HtmlTokenType.EqualSign)
                {
                    // The value is read as an atom token and then entity-decoded. An attribute
                    // without "=" keeps the empty string, e.g. "checked".
                    lexer.GetNextAtomToken();
                    value = WebUtility.HtmlDecode(lexer.NextToken);
                    lexer.GetNextTagToken();
                }
                // When an attribute repeats, the first value wins.
                if (element.Attribute(attributeName) == null)
                {
                    element.SetAttributeValue(attributeName, value);
                }
            }
            // A tag cut off by EOF counts as not self-closed.
            return lexer.NextTokenType == HtmlTokenType.EmptyTagEnd;
        }

        /// <summary>
        /// Walks the stack innermost first. It returns the nearest open li unless a ul or ol is
        /// open above it, so an li in a nested list does not close the outer list's item.
        /// </summary>
        private static XElement FindOpenListItem(IEnumerable<XElement> open)
        {
            foreach (XElement element in open)
            {
                if (element.Name == "li")
                {
                    return element;
                }
                if (element.Name == "ul" || element.Name == "ol")
                {
                    return null;
                }
            }
            return null;
        }

        private static string GetCssValue(string css, string property)
        {
            // Matches case-insensitively and captures up to the first ";", "}" or "!". For example
            // "font-size: 10pt !important;" gives "10pt". No match gives null.
            Match match = Regex.Match(css, Regex.Escape(property) + @"\s*:\s*([^;}!]+)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value.Trim() : null;
        }

        /// <summary>
        /// Adds the HTML nodes to a block container. Runs of text and inline elements are
        /// gathered into paragraphs; white space between blocks is dropped.
        /// </summary>
        private static void AddBlocks(XElement container, IEnumerable<XNode> htmlNodes)
        {
            // The paragraph currently gathering inline content; a block resets it, so text after a
            // block starts a new Paragraph.
            XElement paragraph = null;
            foreach (XNode node in htmlNodes)
            {
                var element = node as XElement;
                string name = element == null ? null : element.Name.LocalName;
                if (name != null && Skipped.Contains(name))
                {
                    continue;
                }

                if (name != null && IsBlock(name))
                {
                    paragraph = null;
                    AddBlock(container, element);
                    continue;
                }

                // White space is dropped only while no paragraph is open; white space between
                // inline elements inside a paragraph is kept.
                if (element == null && paragraph == null && string.IsNullOrWhiteSpace(((XText)node).Value))
                {
                    continue;
                }

                if (paragraph == null)
                {
                    paragraph = new XElement(Xaml + "Paragraph");
                    container.Add(paragraph);
                }
                AddInline(paragraph, node, false);
            }
        }

        private static bool IsBlock(string name)
        {
            // hr counts as a block, so it ends the current paragraph, but AddBlock emits nothing
            // for it.
            return BlockContainers.Contains(name) || name == "p" || name == "pre" || name == "ul" || name == "ol"
                   || name == "li" || name == "hr" || Regex.IsMatch(name, "^h[1-6]$");
        }

        private static void AddBlock(XElement container, XElement element)
        {
            string name = element.Name.LocalName;
            if (BlockContainers.Contains(name))
            {
                AddBlocks(container, element.Nodes());
            }
            else if (name == "ul" || name == "ol")
            {
                var list = new XElement(Xaml + "List", new XAttribute("MarkerStyle", name == "ul" ? "Disc" : "Decimal"));
                container.Add(list);
                AddListItems(list, element.Nodes());
            }
            else if (name == "li")
            {
                // An li found outside any list gets its own one-item Disc list.
                var list = new XElement(Xaml + "List", new XAttribute("MarkerStyle", "Disc"));
                container.Add(list);
                AddListItems(list, new[] { element });
            }
            else if (name == "p" || name == "pre" || name[0] == 'h' && name != "hr")
            {
                var paragraph = new XElement(Xaml + "Paragraph");
                if (name[0] == 'h')
                {
                    paragraph.SetAttributeValue("FontWeight", "Bold");
                    // The digit picks the size, e.g. h1 gives index 0, 18pt; h3 gives index 2,
                    // 13pt.
                    paragraph.SetAttributeValue("FontSize", new[] { "18pt", "15pt", "13pt", "12pt", "10pt", "8pt" }[name[1] - '1']);
                }
                container.Add(paragraph);
                foreach (XNode child in element.Nodes())
                {
                    // Child elements of p or a heading, including block ones, are converted as
                    // inline Spans here.
                    AddInline(paragraph, child, name == "pre");
                }
            }
        }

        private static void AddListItems(XElement list, IEnumerable<XNode> htmlNodes)
        {
            foreach (XNode node in htmlNodes)
            {
                var element = node as XElement;
                // White-space text between items is skipped. Any other text or non-li element
                // becomes its own ListItem, e.g. a ul placed directly inside a ul.
                if (element == null && string.IsNullOrWhiteSpace(((XText)node).Value))
                {
                    continue;
                }

                var listItem = new XElement(Xaml + "ListItem");
                list.Add(listItem);
                AddBlocks(listItem, element != null && element.Name == "li" ? element.Nodes() : new[] { node });
            }
        }

        /// <summary>
        /// Adds a text or inline HTML node to an inline container, collapsing white space as
        /// HTML does except inside pre.
        /// </summary>
        private static void AddInline(XElement container, XNode node, bool preformatted)
        {
            var text = node as XText;
            if (text != null)
            {
                // Outside pre every white-space run becomes one space, e.g. "a \n  b" becomes "a
                // b"; only an empty string is dropped.
                string value = preformatted ? text.Value : Regex.Replace(text.Value, @"\s+", " ");
                if (value.Length > 0)
                {
                    container.Add(new XElement(Xaml + "Run", value));
                }
                return;
            }

            var element = (XElement)node;
            string name = element.Name.LocalName;
            // Images leave no text behind.
            if (Skipped.Contains(name) || name == "img")
            {
                return;
            }
            if (name == "br")
            {
                container.Add(new XElement(Xaml + "LineBreak"));
                return;
            }

            XElement inline;
            Uri uri;
            switch (name)
            {
                case "b":
                case "strong":
                    inline = new XElement(Xaml + "Bold");
                    break;
                case "i":
                case "em":
                    inline = new XElement(Xaml + "Italic");
                    break;
                case "u":
                    inline = new XElement(Xaml + "Underline");
                    break;
                case "a":
                    inline = new XElement(Xaml + "Hyperlink");
                    // Only absolute URIs are set; a relative or missing href leaves a Hyperlink
                    // with no NavigateUri.
                    if (Uri.TryCreate((string)element.Attribute("href") ?? string.Empty, UriKind.Absolute, out uri))
                    {
                        inline.SetAttributeValue("NavigateUri", uri.ToString());
                    }
                    break;
                default:
                    inline = new XElement(Xaml + "Span");
                    break;
            }

            // A color attribute, as on a font element, is copied unchanged into Foreground.
            string colour = (string)element.Attribute("color");
            if (!string.IsNullOrEmpty(colour))
            {
                inline.SetAttributeValue("Foreground", colour);
            }

            container.Add(inline);
            foreach (XNode child in element.Nodes())
            {
                // Preformatting passes down to all descendants once a pre is entered.
                AddInline(inline, child, preformatted || name == "pre");
            }
        }
    }
}
