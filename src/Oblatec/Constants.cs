namespace Oblatec
{
    /// <summary>
    /// Texts the code and the view share: menu headers that the handlers switch on, the parts of
    /// the share address, and messages.
    /// </summary>
    public static class Constants
    {
        public const string GHVAH_EP = "قهوه‌ای";
        public const string AEEL_EP = "کاغذی";
        public const string ZARD_EP = "سبز تیره";
        public const string ESFEHAN_EP = "اصفهانی";
        public const string BANAFSH_EP = "بنفش";

        public const string ADD_TABLE_OFF = "افزودن به فهرست";

        public const string SHARE_FIRST = "اشتراک در فیس‌بوک";
        public const string SHARE_FIRST_SUFFIX = "/Facebook";
        public const string SHARE_SECOND = "اشتراک در توییتر";
        public const string SHARE_SECOND_SUFFIX = "/Twitter";
        public const string SHARE_THIRD = "اشتراک در لینکدین";
        public const string SHARE_THIRD_SUFFIX = "/LinkedIn";
        public const string SHARE_FOURTH = "ارسال با ایمیل";
        public const string SHARE_FOURTH_SUFFIX = "/Email";

        public const string HandDocument = "برای این کار باید به اینترنت متصل باشید.";
        public const string ServerErrors = "خطا";
        public const string CantDataFile = "فایل کتاب باز نشد. لطفا کتاب را دوباره دانلود کنید.";
        public const string PathErrorBook = "خطا در باز کردن کتاب، نسخه ";
        public const string BOOK = "کتاب";
        public const string AllPages = "از ";
    }
}
