namespace Markup.Lexing
{
    /// <summary>
    /// The kind of token MarkupLexer has just read.
    /// </summary>
    internal enum MarkupTokenKind
    {
        Text,
        EndOfInput,
        OpenTag,
        CloseTag,
        TagEnd,
        SelfClosingTagEnd,
        Name,
        Value,
        Assign,
        Comment
    }
}
