/*
 * Gathers Persian texts for the view and its handlers in one place; being consts, their values are
 * compiled into every place that uses them.
 */
namespace Oblatec
{
    /// <summary>
    /// Texts the code and the view share: menu headers that the handlers switch on, the parts of
    /// the share address, and messages.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Changing one of these texts means changing the same header in the view, or the handler's
        /// switch no longer matches it.
        /// </summary>
        public const string BROWN_THEME = "قهوه‌ای";
        public const string PAPER_THEME = "کاغذی";
        public const string DARK_GREEN_THEME = "سبز تیره";
        public const string ISFAHAN_THEME = "اصفهانی";
        public const string PURPLE_THEME = "بنفش";

        public const string ADD_TO_LIST = "افزودن به فهرست";

        /// <summary>
        /// Each SHARE_ header pairs with the SUFFIX after it, which starts with '/' so it can
        /// follow the share address directly.
        /// </summary>
        public const string SHARE_FIRST = "اشتراک در فیس‌بوک";
        public const string SHARE_FIRST_SUFFIX = "/Facebook";
        public const string SHARE_SECOND = "اشتراک در توییتر";
        public const string SHARE_SECOND_SUFFIX = "/Twitter";
        public const string SHARE_THIRD = "اشتراک در لینکدین";
        public const string SHARE_THIRD_SUFFIX = "/LinkedIn";
        public const string SHARE_FOURTH = "ارسال با ایمیل";
        public const string SHARE_FOURTH_SUFFIX = "/Email";

        public const string NeedsInternet = "برای این کار باید به اینترنت متصل باشید.";
        public const string ErrorCaption = "خطا";
        public const string BookNotOpened = "فایل کتاب باز نشد. لطفا کتاب را دوباره دانلود کنید.";
        /// <summary>
        /// Ends in a space, so the text appended after it stays apart from it.
        /// </summary>
        public const string BookOpenErrorReport = "خطا در باز کردن کتاب، نسخه ";
        public const string BOOK = "کتاب";
        /// <summary>
        /// Also ends in a space, keeping the number put after it apart from the text.
        /// </summary>
        public const string PageCountPrefix = "از ";
    }
}
