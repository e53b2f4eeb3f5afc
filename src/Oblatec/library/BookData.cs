namespace Oblatec.library
{
    /// <summary>
    /// One book of the user's list, as the sync answer gives it and the book list shows it.
    /// </summary>
    public class BookData
    {
        public int BookTypeId { get; set; }
        public int EbookId { get; set; }
        public string BookTitle { get; set; }
        public string AuthorName { get; set; }
        public string Status { get; set; }
        public string FileUrl { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public int TotalPage { get; set; }
        public string ImageAddress { get; set; }
        public bool IsSample { get; set; }
    }
}
