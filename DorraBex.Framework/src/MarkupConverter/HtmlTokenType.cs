/*
 * Names the token kinds of an HTML tokenizer, from tag markers and text to end of input.
 */
namespace DorraBex.Framework.MarkupConverter
{
    internal enum HtmlTokenType
    {
        OpeningTagStart,
        ClosingTagStart,
        TagEnd,
        EmptyTagEnd,
        EqualSign,
        Name,
        Atom,
        Text,
        Comment,
        EOF
    }
}
