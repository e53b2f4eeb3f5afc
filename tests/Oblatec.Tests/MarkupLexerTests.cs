/*
 * Drives MarkupLexer by hand, calling the parse method that fits each position: ParseMarkup
 * between tags, ParseTagToken inside a tag, ParseAssignment after an attribute name and
 * ParseQuotedValue after the equals sign. After each call the tests check Kind and Text, covering
 * tags, attributes, entity decoding, comments, skipped sections and input that ends early.
 */
using System.Collections.Generic;
using Markup.Lexing;
using Xunit;

namespace Oblatec.Tests
{
    public class MarkupLexerTests
    {
        [Fact]
        public void ReadsTagsAttributesDecodedTextAndComments()
        {
            var lexer = new MarkupLexer("<p class=\"a b\" id=x>Tom &amp; &#1575;<!--note--></p>");
            var tokens = new List<string>();
            // Records Kind and Text together, but leaves Text out for open and close tags, so the
            // expected list holds no text for them.
            void Take() => tokens.Add(lexer.Kind + ":" + (lexer.Kind == MarkupTokenKind.OpenTag || lexer.Kind == MarkupTokenKind.CloseTag ? "" : lexer.Text));

            lexer.ParseMarkup(); Take();
            lexer.ParseTagToken(); Take();
            lexer.ParseTagToken(); Take();
            lexer.ParseAssignment(); Take();
            lexer.ParseQuotedValue(); Take();
            lexer.ParseTagToken(); Take();
            lexer.ParseAssignment(); Take();
            // The unquoted x still comes back as a Value token from ParseQuotedValue.
            lexer.ParseQuotedValue(); Take();
            lexer.ParseTagToken(); Take();
            // Text runs up to the comment, with &amp; and the decimal reference &#1575; both
            // decoded, the latter to U+0627.
            lexer.ParseMarkup(); Take();
            lexer.ParseMarkup(); Take();
            lexer.ParseMarkup(); Take();
            lexer.ParseTagToken(); Take();
            lexer.ParseTagToken(); Take();
            lexer.ParseMarkup(); Take();

            Assert.Equal(new[]
            {
                "OpenTag:", "Name:p", "Name:class", "Assign:=", "Value:a b", "Name:id", "Assign:=", "Value:x", "TagEnd:>",
                "Text:Tom & \u0627", "Comment:note", "CloseTag:", "Name:p", "TagEnd:>", "EndOfInput:"
            }, tokens);
        }

        [Fact]
        public void KeepsReferencesItCannotDecodeAsText()
        {
            var lexer = new MarkupLexer("AT&T &#65 &#x41; &bogus; &lt;");

            lexer.ParseMarkup();

            // Only &lt; is replaced; the bare ampersand, the reference without a semicolon, the
            // hex form and the unknown name all stay as written.
            Assert.Equal("AT&T &#65 &#x41; &bogus; <", lexer.Text);
        }

        [Fact]
        public void SkipsSectionsInsideTagsAndStopsAtTheEndOfInput()
        {
            // The > that closes the CDATA section must not end the tag, so the next token after p
            // is id.
            var tag = new MarkupLexer("<p <![CDATA[x]]> id=y");
            tag.ParseMarkup();
            tag.ParseTagToken();
            tag.ParseTagToken();
            Assert.Equal("Name:id", tag.Kind + ":" + tag.Text);
            tag.ParseAssignment();
            tag.ParseQuotedValue();
            tag.ParseTagToken();
            Assert.Equal(MarkupTokenKind.EndOfInput, tag.Kind);

            var unclosedTag = new MarkupLexer("<p  ");
            unclosedTag.ParseMarkup();
            unclosedTag.ParseTagToken();
            unclosedTag.ParseTagToken();
            Assert.Equal(MarkupTokenKind.EndOfInput, unclosedTag.Kind);

            // An unclosed comment still yields its text, and the following call reports end of
            // input.
            var comment = new MarkupLexer("<!--open");
            comment.ParseMarkup();
            Assert.Equal("Comment:open", comment.Kind + ":" + comment.Text);
            comment.ParseMarkup();
            Assert.Equal(MarkupTokenKind.EndOfInput, comment.Kind);
        }
    }
}
