/*
 * Turns a markup string into tokens on demand, reading one character at a time from a StringReader
 * with one character of lookahead. Advance moves the current/next window and decodes numeric and
 * named character references on the way. Decoded characters are marked as escaped so they are not
 * taken as markup, and the characters read for a reference that does not decode are queued and
 * read again. The caller picks the mode: ParseMarkup reads content, while ParseTagToken,
 * ParseAssignment and ParseQuotedValue read inside a tag. Each call clears the shared buffer and
 * sets Kind and Text, which hold only until the next call.
 */
using System;
using System.IO;
using System.Text;

namespace Markup.Lexing
{
    internal partial class MarkupLexer
    {
        /// <summary>
        /// Holds a StringReader that ReadChar casts to TextReader, so an object of another type
        /// here would make every read throw.
        /// </summary>
        private object _reader;

        /// <summary>
        /// Code of Current: -1 once the input has ended, otherwise the character or the value
        /// decoded from a reference; Advance checks it to refuse stepping past the end.
        /// </summary>
        private int _current;

        private char _currentChar;

        private int _next;

        private char _nextChar;

        /// <summary>
        /// Kept so two-character terminators such as "]]&gt;" and "--&gt;" can be matched after
        /// stepping onto their second character.
        /// </summary>
        private char _previousChar;

        /// <summary>
        /// True after whitespace or an open tag, so a whitespace run in text becomes at most one
        /// space, and none right after an open tag.
        /// </summary>
        private bool _lastWasWhitespace;

        /// <summary>
        /// Set by Advance when Current came from a reference such as "&amp;#60;", so a decoded
        /// '&lt;', '&gt;' or quote counts as text and not as markup.
        /// </summary>
        private bool _isEscaped;

        /// <summary>
        /// Characters read while trying a reference that did not decode; ReadNext hands them out
        /// before reading more from _reader.
        /// </summary>
        private string _putBack = "";

        /// <summary>
        /// Shared token buffer; each Parse method clears it first, so Text holds only the latest
        /// token.
        /// </summary>
        private object _buffer;

        private MarkupTokenKind _kind;

        /// <summary>
        /// The first character is read into the lookahead and the closing Advance moves it into
        /// Current. For an empty source that Advance already sets _current to -1, so the first
        /// ParseMarkup reports EndOfInput.
        /// </summary>
        internal MarkupLexer(string source)
        {
            _reader = new StringReader(source);
            _current = 0;
            _currentChar = ' ';
            _next = ReadChar(_reader);
            _nextChar = (char)_next;
            _previousChar = ' ';
            _lastWasWhitespace = true;
            _buffer = new StringBuilder(100);
            _kind = MarkupTokenKind.Text;
            Advance();
        }

        internal MarkupTokenKind Kind
        {
            get { return _kind; }
        }

        internal string Text
        {
            get { return _buffer.ToString(); }
        }

        private char Current
        {
            get { return _currentChar; }
        }

        private bool IsEndOfInput
        {
            get { return _current == -1; }
        }

        /// <summary>
        /// So "a &lt; b" and "&amp;#60;b" stay text: the '&lt;' must be followed by '/' or a name
        /// start and must not come from a reference.
        /// </summary>
        private bool IsTagStart
        {
            get
            {
                if (Current != '<')
                {
                    return false;
                }
                if (_nextChar != '/' && !IsNameStart(_nextChar))
                {
                    return false;
                }
                return !_isEscaped;
            }
        }

        private bool IsDeclarationStart
        {
            get { return Current == '<' && _nextChar == '!' && !IsEscaped; }
        }

        private bool IsEscaped
        {
            get { return _isEscaped; }
        }

        /// <summary>
        /// Reads the next token in content mode. The caller must switch to ParseTagToken,
        /// ParseAssignment or ParseQuotedValue while inside a tag.
        /// </summary>
        internal void ParseMarkup()
        {
            TruncateBuffer(_buffer, 0);
            if (IsEndOfInput)
            {
                _kind = MarkupTokenKind.EndOfInput;
                return;
            }

            // The buffer gets a lookup string and not the tag name. The name is read by the next
            // ParseTagToken call, because Current is left on the name's first character.
            if (IsTagStart)
            {
                Advance();
                if (Current == '/')
                {
                    AppendText(_buffer, LookupString(18856));
                    _kind = MarkupTokenKind.CloseTag;
                    Advance();
                    // After a close tag a following space is kept, while after an open tag leading
                    // whitespace is dropped.
                    _lastWasWhitespace = false;
                    return;
                }
                _kind = MarkupTokenKind.OpenTag;
                AppendText(_buffer, LookupString(18864));
                _lastWasWhitespace = true;
                return;
            }

            // Each branch consumes the whole construct. CDATA and other declarations leave an
            // empty Text token, and a comment returns its text as a Comment token.
            if (IsDeclarationStart)
            {
                Advance();
                // Advance has made '!' Current, so _nextChar is the character after it.
                if (_nextChar == '[')
                {
                    SkipCData();
                }
                else if (_nextChar == '-')
                {
                    ParseComment();
                }
                else
                {
                    SkipDeclaration();
                }
                return;
            }

            _kind = MarkupTokenKind.Text;
            // Stops before any tag or declaration start so the next call finds it as Current; a
            // '<' that starts neither, as in "1 < 2", is kept as text.
            while (!IsTagStart && !IsEndOfInput && !IsDeclarationStart)
            {
                // Processing instructions in text are dropped, and the loop goes on with the text
                // after them.
                if (Current == '<' && !IsEscaped && _nextChar == '?')
                {
                    SkipProcessingInstruction();
                    continue;
                }

                // Every character up to ' ', control characters included, counts as whitespace. "a
                // \n\tb" becomes "a b", and a run before the next tag still leaves one trailing
                // space.
                if (Current > ' ')
                {
                    AppendChar(_buffer, Current);
                    _lastWasWhitespace = false;
                }
                else
                {
                    if (!_lastWasWhitespace)
                    {
                        AppendChar(_buffer, ' ');
                    }
                    _lastWasWhitespace = true;
                }
                Advance();
            }
        }

        internal void ParseTagToken()
        {
            TruncateBuffer(_buffer, 0);
            // Whitespace and any "<?...>" or "<!...>" between attributes are passed over before
            // the token is chosen.
            SkipIgnorable();
            if (IsEndOfInput)
            {
                _kind = MarkupTokenKind.EndOfInput;
                return;
            }

            if (Current == '>' && !IsEscaped)
            {
                _kind = MarkupTokenKind.TagEnd;
                AppendChar(_buffer, '>');
                Advance();
                return;
            }

            if (Current == '/' && _nextChar == '>')
            {
                _kind = MarkupTokenKind.SelfClosingTagEnd;
                AppendText(_buffer, LookupString(18870));
                Advance();
                Advance();
                _lastWasWhitespace = false;
                return;
            }

            if (IsNameStart(Current))
            {
                _kind = MarkupTokenKind.Name;
                while (IsNameChar(Current) && !IsEndOfInput)
                {
                    AppendChar(_buffer, Current);
                    Advance();
                }
                return;
            }

            // Any other character, such as '=' or a stray quote, becomes a one-character Value
            // token and is consumed.
            _kind = MarkupTokenKind.Value;
            AppendChar(_buffer, Current);
            Advance();
        }

        /// <summary>
        /// Reports an Assign token with "=" in Text in every case, but steps over '=' only when it
        /// is Current after the skipped whitespace, so a missing '=' consumes nothing more.
        /// </summary>
        internal void ParseAssignment()
        {
            TruncateBuffer(_buffer, 0);
            AppendChar(_buffer, '=');
            _kind = MarkupTokenKind.Assign;
            SkipIgnorable();
            if (Current == '=')
            {
                Advance();
            }
        }

        internal void ParseQuotedValue()
        {
            TruncateBuffer(_buffer, 0);
            SkipIgnorable();
            _kind = MarkupTokenKind.Value;

            // A quote that came from a reference does not open a quoted value; it is read as the
            // first character of an unquoted one.
            if ((Current == '\'' || Current == '"') && !IsEscaped)
            {
                char quote = Current;
                Advance();
                // Quotes decoded from references stay inside the value, so 'a&#39;b' yields a'b;
                // without a closing quote the value runs to the end of input.
                while (!(Current == quote && !IsEscaped) && !IsEndOfInput)
                {
                    AppendChar(_buffer, Current);
                    Advance();
                }
                if (Current == quote)
                {
                    Advance();
                }
                return;
            }

            // An unquoted value ends only at whitespace, '>' or the end of input.
            while (!IsEndOfInput && !IsWhitespace(Current) && Current != '>')
            {
                AppendChar(_buffer, Current);
                Advance();
            }
        }

        private void Advance()
        {
            // Stepping past the end is an error, which is why the loops here test IsEndOfInput
            // before calling Advance.
            if (_current == -1)
            {
                throw new InvalidOperationException((string)LookupString(18878));
            }

            // Shifts the window by one. _isEscaped is reset so that only a freshly decoded
            // character counts as escaped.
            _previousChar = _currentChar;
            _currentChar = _nextChar;
            _current = _next;
            _isEscaped = false;
            ReadNext();

            // Only an '&' can start a reference; decoding reads ahead through ReadNext and
            // overwrites Current in place.
            if (_currentChar != '&')
            {
                return;
            }

            // For "&#65;" the digits give code = 65, and Current becomes 'A' with _isEscaped set.
            // There are at most seven digits, and hexadecimal "&#x" is not read as digits, so it
            // stays text like any reference without its ';'.
            if (_nextChar == '#')
            {
                int code = 0;
                string read = "#";
                ReadNext();
                for (int i = 0; i < 7 && IsDigit(_nextChar); i++)
                {
                    code = 10 * code + (_next - 48);
                    read += _nextChar;
                    ReadNext();
                }

                if (_nextChar == ';')
                {
                    ReadNext();
                    _current = code;
                    _currentChar = (char)_current;
                    _isEscaped = true;
                }
                else
                {
                    PutBack(read);
                }
                return;
            }

            // An '&' followed by anything but '#' or a letter, as in "& b", stays a literal '&'.
            if (!IsLetter(_nextChar))
            {
                return;
            }

            // The name holds at most ten letters or digits; an eleventh character is left as
            // _nextChar and must be ';' for the reference to decode.
            string name = "";
            for (int count = 0; count < 10 && (IsLetter(_nextChar) || IsDigit(_nextChar)); count++)
            {
                name = (string)ConcatStrings(name, _nextChar.ToString());
                ReadNext();
            }

            if (_nextChar == ';')
            {
                ReadNext();
                // A name that IsNamedEntity accepts becomes the character ToChar gives. A name it
                // rejects is replayed as text together with its ';'.
                if (IsNamedEntity(name))
                {
                    _currentChar = ToChar(name);
                    _current = _currentChar;
                    _isEscaped = true;
                }
                else
                {
                    PutBack(name + ";");
                }
            }
            else
            {
                // Without ';' even a known name stays text, so "&ab c" is read again as '&', 'a',
                // 'b', ' ', 'c'.
                PutBack(name);
            }
        }

        /// <summary>
        /// Current stays a literal '&amp;' when what follows it is no reference that can be decoded,
        /// and the characters read after it come again as text.
        /// </summary>
        private void PutBack(string read)
        {
            // For "&#6x", read is "#6" and _nextChar is 'x'. The queue gets "6x" ahead of anything
            // already queued and '#' becomes the lookahead, so the text reads "&#6x" again. The
            // end check keeps -1 from being queued as a character, and read is never empty because
            // it holds at least the '#' or the first letter.
            _putBack = read.Substring(1) + (_next == -1 ? "" : _nextChar.ToString()) + _putBack;
            _next = read[0];
            _nextChar = read[0];
            _isEscaped = false;
        }

        private void ReadNext()
        {
            // Characters put back after an '&' come first.
            if (_putBack.Length > 0)
            {
                _next = _putBack[0];
                _putBack = _putBack.Substring(1);
                _nextChar = (char)_next;
                return;
            }
            // Once the reader has returned -1 it is not read again, so the end stays fixed at -1.
            if (_next == -1)
            {
                return;
            }
            _next = ReadChar(_reader);
            _nextChar = (char)_next;
        }

        private void SkipIgnorable()
        {
            while (true)
            {
                if (Current == '<' && (_nextChar == '?' || _nextChar == '!'))
                {
                    Advance();
                    if (_nextChar == '[')
                    {
                        // Waits for "]]>" by using the previous character, while SkipCData stops
                        // at the first "]>".
                        while (!IsEndOfInput && !(_previousChar == ']' && Current == ']' && _nextChar == '>'))
                        {
                            Advance();
                        }
                        // Steps from the second ']' onto the '>', which is passed below.
                        if (!IsEndOfInput)
                        {
                            Advance();
                        }
                    }
                    else
                    {
                        while (!IsEndOfInput && Current != '>')
                        {
                            Advance();
                        }
                    }

                    if (Current == '>')
                    {
                        Advance();
                    }
                }

                if (!IsWhitespace(Current))
                {
                    return;
                }
                Advance();
            }
        }

        private bool IsNameStart(char value)
        {
            // Relies on char.IsLetter, so letters of any script can start a name.
            return value == '_' || IsLetter(value);
        }

        private bool IsNameChar(char value)
        {
            return IsNameStart(value)
                || value == '.'
                || value == '-'
                || value == ':'
                || IsDigit(value)
                || IsCombiningChar(value)
                || IsExtender(value);
        }

        private bool IsCombiningChar(char value)
        {
            return false;
        }

        private bool IsExtender(char value)
        {
            return false;
        }

        /// <summary>
        /// Current is '!' on entry, so the two Advances land on the character after '['. The loop
        /// stops at the first "]&gt;" and drops everything in between, which leaves an empty Text
        /// token.
        /// </summary>
        private void SkipCData()
        {
            _kind = MarkupTokenKind.Text;
            TruncateBuffer(_buffer, 0);
            Advance();
            Advance();
            while (!(Current == ']' && _nextChar == '>') && !IsEndOfInput)
            {
                Advance();
            }
            if (!IsEndOfInput)
            {
                Advance();
                Advance();
            }
        }

        /// <summary>
        /// Comment text is kept. It ends at "--&gt;", at "!&gt;" or at the end of the input, and a
        /// single "--" not followed by '&gt;' adds one '-' and goes on.
        /// </summary>
        private void ParseComment()
        {
            _kind = MarkupTokenKind.Comment;
            TruncateBuffer(_buffer, 0);
            // These step over '!' and the two characters after it, so the loop starts on the first
            // character of the comment text.
            Advance();
            Advance();
            Advance();

            while (!IsEndOfInput)
            {
                // In "a--b" the first '-' is added in this branch and the second on the next pass,
                // so both are kept. In "a--->" the first dash is added and the last two end the
                // comment, which gives "a-".
                if (IsEndOfInput
                    || (Current == '-' && _nextChar == '-')
                    || (Current == '!' && _nextChar == '>'))
                {
                    Advance();
                    if (_previousChar == '-' && Current == '-' && _nextChar == '>')
                    {
                        Advance();
                        if (Current == '>')
                        {
                            Advance();
                        }
                        return;
                    }
                    if (_previousChar == '!' && Current == '>')
                    {
                        Advance();
                        return;
                    }
                    AppendChar(_buffer, _previousChar);
                }
                else
                {
                    AppendChar(_buffer, Current);
                    Advance();
                }
            }
        }

        private void SkipDeclaration()
        {
            // Content such as a DOCTYPE is dropped up to the first unescaped '>', leaving an empty
            // Text token.
            _kind = MarkupTokenKind.Text;
            TruncateBuffer(_buffer, 0);
            Advance();
            while (!(Current == '>' && !IsEscaped) && !IsEndOfInput)
            {
                Advance();
            }
            if (!IsEndOfInput)
            {
                Advance();
            }
        }

        private void SkipProcessingInstruction()
        {
            // Passes the '<' and '?', then stops at "?>" or "/>"; the two Advances after the loop
            // pass that pair.
            Advance();
            Advance();
            while (!((Current == '?' || Current == '/') && _nextChar == '>') && !IsEndOfInput)
            {
                Advance();
            }
            if (!IsEndOfInput)
            {
                Advance();
                Advance();
            }
        }

        /// <summary>
        /// TextReader.Read returns -1 at the end of the string, which is how _current and _next
        /// mark the end of input.
        /// </summary>
        internal static int ReadChar(object reader)
        {
            return ((TextReader)reader).Read();
        }

        /// <summary>
        /// Setting Length to 0 empties the builder and keeps its capacity for the next token.
        /// </summary>
        internal static void TruncateBuffer(object buffer, int length)
        {
            ((StringBuilder)buffer).Length = length;
        }

        /// <summary>
        /// Supplies the strings the tag branches write into Text and the message that Advance
        /// throws with; callers cast the result to string.
        /// </summary>
        internal static object LookupString(int id)
        {
            return StringResources.StringLookup.n8nXKF5fEt(id);
        }

        internal static object AppendText(object buffer, object text)
        {
            return ((StringBuilder)buffer).Append((string)text);
        }

        internal static object AppendChar(object buffer, char value)
        {
            return ((StringBuilder)buffer).Append(value);
        }

        internal static bool IsWhitespace(char value)
        {
            return char.IsWhiteSpace(value);
        }

        internal static bool IsDigit(char value)
        {
            return char.IsDigit(value);
        }

        internal static bool IsLetter(char value)
        {
            return char.IsLetter(value);
        }

        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Advance calls ToChar only after IsNamedEntity has accepted the name.
        /// </summary>
        internal static bool IsNamedEntity(object name)
        {
            return NamedCharacterReferences.Contains(name);
        }

        internal static char ToChar(object name)
        {
            return NamedCharacterReferences.GetCharacter(name);
        }
    }
}
