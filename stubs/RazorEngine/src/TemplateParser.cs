// Part of the stand-in for the third-party RazorEngine library: turns Razor markup into the body of a
// C# render method. Text becomes __sb.Append("..."); @expr, @(expr) become encoded appends;
// @{ ... }, @for/@foreach/@if/@while/@using blocks become C# code in which an element (<tag>...</tag>)
// at a statement start, or a line after @:, is markup again.
using System;
using System.Text;

namespace RazorEngine
{
    internal class TemplateParser
    {
        private static readonly string[] Keywords = { "for", "foreach", "if", "while", "using" };
        private static readonly string[] VoidElements = { "br", "hr", "img", "input", "meta", "link" };

        private readonly string _t;
        private readonly StringBuilder _code;
        private int _pos;

        public TemplateParser(string template, StringBuilder code)
        {
            _t = template;
            _code = code;
        }

        /// <summary>
        /// Markup up to end; with an element name, stops after that element's closing tag.
        /// </summary>
        public void ParseMarkup(int end, string element = null)
        {
            var text = new StringBuilder();
            int depth = 0;
            while (_pos < end)
            {
                char c = _t[_pos];
                char next = _pos + 1 < _t.Length ? _t[_pos + 1] : '\0';
                if (c == '@' && next == '@')
                {
                    text.Append('@');
                    _pos += 2;
                    continue;
                }
                bool afterWord = _pos > 0 && char.IsLetterOrDigit(_t[_pos - 1]);
                // An @ followed by * is not a transition here, so an @* comment *@ is copied to
                // the output as text, whereas Razor drops it.
                if (c == '@' && !afterWord && (next == '(' || next == '{' || char.IsLetter(next) || next == '_'))
                {
                    AppendText(text);
                    Transition();
                    continue;
                }
                if (element != null && c == '<')
                {
                    if (IsName(_pos + 1, element)) { depth++; }
                    else if (next == '/' && IsName(_pos + 2, element)) { depth--; }
                }
                text.Append(c);
                _pos++;
                if (element != null && c == '>' && depth == 0)
                {
                    break;
                }
            }
            AppendText(text);
        }

        private void Transition()
        {
            _pos++;
            if (_t[_pos] == '(')
            {
                int close = Match(_pos);
                AppendExpression(_t.Substring(_pos + 1, close - _pos - 1));
                _pos = close + 1;
                return;
            }
            if (_t[_pos] == '{')
            {
                _pos++;
                ParseCode();
                _pos++;
                return;
            }
            int p = ReadName(_pos);
            if (Array.IndexOf(Keywords, _t.Substring(_pos, p - _pos)) >= 0)
            {
                // The statement's header and braces are code, as inside a code block.
                int h = SkipSpace(p);
                int brace = _t.IndexOf('{', _t[h] == '(' ? Match(h) : h);
                _code.Append(_t, _pos, brace + 1 - _pos).Append('\n');
                _pos = brace + 1;
                ParseCode();
                _code.Append("}\n");
                _pos++;
                for (int e = SkipSpace(_pos); IsName(e, "else"); e = SkipSpace(_pos))
                {
                    _pos = e;
                    ParseCode(true);
                }
                return;
            }
            // Implicit expression: a name, then .name, (...) and [...] that follow without a space.
            while (p < _t.Length)
            {
                if (_t[p] == '(' || _t[p] == '[') { p = Match(p) + 1; }
                else if (_t[p] == '.' && p + 1 < _t.Length && (char.IsLetter(_t[p + 1]) || _t[p + 1] == '_')) { p = ReadName(p + 1); }
                else { break; }
            }
            AppendExpression(_t.Substring(_pos, p - _pos));
            _pos = p;
        }

        /// <summary>
        /// Code up to the '}' that closes the block (left at _pos); with oneStatement, only up to the
        /// end of the first braced block (an else branch).
        /// </summary>
        private void ParseCode(bool oneStatement = false)
        {
            var code = new StringBuilder();
            int depth = 0;
            char last = '{';
            while (_pos < _t.Length)
            {
                char c = _t[_pos];
                char next = _pos + 1 < _t.Length ? _t[_pos + 1] : '\0';
                if (c == '"' || c == '\'')
                {
                    int end = SkipLiteral(_pos);
                    code.Append(_t, _pos, end - _pos);
                    _pos = end;
                    last = c;
                    continue;
                }
                if (c == '}' && depth == 0)
                {
                    break;
                }
                if (c == '<' && (last == '{' || last == '}' || last == ';') && char.IsLetter(next))
                {
                    _code.Append(code);
                    code.Clear();
                    int p = ReadName(_pos + 1);
                    int close = _t.IndexOf('>', p);
                    string name = _t.Substring(_pos + 1, p - _pos - 1);
                    bool single = Array.IndexOf(VoidElements, name.ToLowerInvariant()) >= 0 || _t[close - 1] == '/';
                    // A <text> element is handled like any other element, so its tags reach the
                    // output, whereas Razor emits only its content.
                    ParseMarkup(single ? close + 1 : _t.Length, single ? null : name);
                    last = ';';
                    continue;
                }
                if (c == '@' && next == ':')
                {
                    _code.Append(code);
                    code.Clear();
                    int eol = _t.IndexOf('\n', _pos);
                    _pos += 2;
                    ParseMarkup(eol < 0 ? _t.Length : eol + 1);
                    last = ';';
                    continue;
                }
                if (c == '@' && char.IsLetter(next))
                {
                    // @for and the like inside code are the same statements without the @.
                    _pos++;
                    continue;
                }
                if (c == '{') { depth++; }
                if (c == '}') { depth--; }
                code.Append(c);
                _pos++;
                if (!char.IsWhiteSpace(c)) { last = c; }
                if (oneStatement && c == '}' && depth == 0)
                {
                    break;
                }
            }
            _code.Append(code).Append('\n');
        }

        private bool IsName(int p, string name)
        {
            return string.Compare(_t, p, name, 0, name.Length, StringComparison.OrdinalIgnoreCase) == 0
                && (p + name.Length >= _t.Length || !char.IsLetterOrDigit(_t[p + name.Length]));
        }

        private int ReadName(int p)
        {
            while (p < _t.Length && (char.IsLetterOrDigit(_t[p]) || _t[p] == '_')) { p++; }
            return p;
        }

        private int SkipSpace(int p)
        {
            while (p < _t.Length && char.IsWhiteSpace(_t[p])) { p++; }
            return p;
        }

        private int SkipLiteral(int p)
        {
            char quote = _t[p++];
            while (p < _t.Length && _t[p] != quote)
            {
                p += _t[p] == '\\' ? 2 : 1;
            }
            return p + 1;
        }

        /// <summary>Index of the bracket that closes the one at open, past nested brackets and literals.</summary>
        private int Match(int open)
        {
            int depth = 0;
            for (int p = open; p < _t.Length; p++)
            {
                char c = _t[p];
                if (c == '"' || c == '\'') { p = SkipLiteral(p) - 1; }
                else if (c == '(' || c == '[' || c == '{') { depth++; }
                else if ((c == ')' || c == ']' || c == '}') && --depth == 0) { return p; }
            }
            throw new TemplateException("Unclosed '" + _t[open] + "' at " + open, null);
        }

        private void AppendText(StringBuilder text)
        {
            if (text.Length == 0)
            {
                return;
            }
            _code.Append("        __sb.Append(\"")
                .Append(text.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t"))
                .Append("\");\n");
            text.Clear();
        }

        private void AppendExpression(string expression)
        {
            _code.Append("        __sb.Append(System.Net.WebUtility.HtmlEncode(System.Convert.ToString(")
                .Append(expression).Append(")));\n");
        }
    }
}
