using System;

namespace DorraBex.Framework.MarkupConverter
{
    /// <summary>
    /// Splits HTML into tokens for HtmlToXamlConverter. Outside a tag it reads text, tag starts
    /// and comments; inside a tag it reads names, '=' and values up to the tag's end. The token
    /// read is left in NextTokenType and NextToken.
    /// </summary>
    internal class HtmlLexicalAnalyzer
    {
        private readonly string _input;
        private int _position;

        internal HtmlLexicalAnalyzer(string input)
        {
            _input = input ?? string.Empty;
        }

        internal HtmlTokenType NextTokenType { get; private set; }

        internal string NextToken { get; private set; }

        /// <summary>
        /// Reads text up to the next tag, a tag start ("&lt;name" or "&lt;/name", the token being the
        /// name), a comment (doctypes and processing instructions count as comments) or EOF.
        /// </summary>
        internal void GetNextContentToken()
        {
            if (_position >= _input.Length)
            {
                SetToken(HtmlTokenType.EOF, string.Empty);
            }
            else if (StartsWith("<!--"))
            {
                int end = _input.IndexOf("-->", _position + 4, StringComparison.Ordinal);
                end = end < 0 ? _input.Length : end;
                SetToken(HtmlTokenType.Comment, _input.Substring(_position + 4, end - _position - 4));
                _position = Math.Min(end + 3, _input.Length);
            }
            else if (StartsWith("<!") || StartsWith("<?"))
            {
                int end = _input.IndexOf('>', _position);
                end = end < 0 ? _input.Length : end;
                SetToken(HtmlTokenType.Comment, _input.Substring(_position + 2, end - _position - 2));
                _position = Math.Min(end + 1, _input.Length);
            }
            else if (IsTagStart(_position))
            {
                bool closing = _input[_position + 1] == '/';
                _position += closing ? 2 : 1;
                SetToken(closing ? HtmlTokenType.ClosingTagStart : HtmlTokenType.OpeningTagStart, ReadName());
            }
            else
            {
                // A '<' that starts no tag is kept as text.
                int start = _position++;
                while (_position < _input.Length && !IsTagStart(_position) && !StartsWith("<!") && !StartsWith("<?"))
                {
                    _position++;
                }
                SetToken(HtmlTokenType.Text, _input.Substring(start, _position - start));
            }
        }

        /// <summary>
        /// Reads the next token inside a tag: an attribute name, '=', a quoted value, the tag's
        /// end ('&gt;' or '/&gt;') or EOF. Any other character is read as an atom of its own.
        /// </summary>
        internal void GetNextTagToken()
        {
            SkipWhiteSpace();
            if (_position >= _input.Length)
            {
                SetToken(HtmlTokenType.EOF, string.Empty);
                return;
            }

            char c = _input[_position];
            if (c == '>')
            {
                _position++;
                SetToken(HtmlTokenType.TagEnd, ">");
            }
            else if (StartsWith("/>"))
            {
                _position += 2;
                SetToken(HtmlTokenType.EmptyTagEnd, "/>");
            }
            else if (c == '=')
            {
                _position++;
                SetToken(HtmlTokenType.EqualSign, "=");
            }
            else if (c == '"' || c == '\'')
            {
                SetToken(HtmlTokenType.Atom, ReadQuoted());
            }
            else if (IsNameChar(c))
            {
                SetToken(HtmlTokenType.Name, ReadName());
            }
            else
            {
                _position++;
                SetToken(HtmlTokenType.Atom, c.ToString());
            }
        }

        /// <summary>
        /// Reads an attribute value after '=': quoted, or else up to white space or the tag's end.
        /// </summary>
        internal void GetNextAtomToken()
        {
            SkipWhiteSpace();
            if (_position < _input.Length && (_input[_position] == '"' || _input[_position] == '\''))
            {
                SetToken(HtmlTokenType.Atom, ReadQuoted());
                return;
            }

            int start = _position;
            while (_position < _input.Length && !char.IsWhiteSpace(_input[_position]) && _input[_position] != '>' && !StartsWith("/>"))
            {
                _position++;
            }
            SetToken(HtmlTokenType.Atom, _input.Substring(start, _position - start));
        }

        /// <summary>
        /// Reads the raw content of a style or script element, up to its closing tag.
        /// </summary>
        internal string ReadRawText(string tagName)
        {
            int end = _input.IndexOf("</" + tagName, _position, StringComparison.OrdinalIgnoreCase);
            end = end < 0 ? _input.Length : end;
            string text = _input.Substring(_position, end - _position);
            _position = end;
            return text;
        }

        private void SetToken(HtmlTokenType type, string token)
        {
            NextTokenType = type;
            NextToken = token;
        }

        private bool StartsWith(string value)
        {
            return string.CompareOrdinal(_input, _position, value, 0, value.Length) == 0;
        }

        private bool IsTagStart(int position)
        {
            if (_input[position] != '<' || position + 1 >= _input.Length)
            {
                return false;
            }
            char next = _input[position + 1];
            return char.IsLetter(next) || (next == '/' && position + 2 < _input.Length && char.IsLetter(_input[position + 2]));
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == ':' || c == '.';
        }

        private string ReadName()
        {
            int start = _position;
            while (_position < _input.Length && IsNameChar(_input[_position]))
            {
                _position++;
            }
            return _input.Substring(start, _position - start);
        }

        private string ReadQuoted()
        {
            char quote = _input[_position++];
            int end = _input.IndexOf(quote, _position);
            end = end < 0 ? _input.Length : end;
            string value = _input.Substring(_position, end - _position);
            _position = Math.Min(end + 1, _input.Length);
            return value;
        }

        private void SkipWhiteSpace()
        {
            while (_position < _input.Length && char.IsWhiteSpace(_input[_position]))
            {
                _position++;
            }
        }
    }
}
