namespace Oblatec.Settings2
{
    /// <summary>
    /// The kind of token MarkupLexer has just read.
    /// </summary>
    internal enum NameField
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
