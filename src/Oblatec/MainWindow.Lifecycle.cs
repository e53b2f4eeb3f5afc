using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Oblatec.library;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private sealed partial class FuncCache
        {
            internal static readonly FuncCache Appender = new FuncCache();
        }

        /// <summary>
        /// One book of the sync answer, as it is stored in the BooksList setting.
        /// </summary>
        [DataContract]
        public class BookResult
        {
            [DataMember]
            public string BookTypeId;
            [DataMember]
            public string EbookId;
            [DataMember]
            public string BookTitle;
            [DataMember]
            public string AuthorName;
            [DataMember]
            public string Status;
            [DataMember]
            public string FileUrl;
            [DataMember]
            public string Dk;
            [DataMember]
            public string Language;
            [DataMember]
            public string TotalPage;
            [DataMember]
            public string ImageAddress;
            [DataMember]
            public string IsSample;
        }

        private readonly ObservableCollection<BookData> Books = new ObservableCollection<BookData>();
        private readonly BackgroundWorker SyncWorker = new BackgroundWorker();
        private readonly BackgroundWorker UpdateWorker = new BackgroundWorker();
        private readonly BackgroundWorker ReportWorker = new BackgroundWorker();
        private readonly BackgroundWorker restorePageWorker = new BackgroundWorker();

        private string searchText;
        private int retryCount;
        private int lastPage;
        // The open book is a preview, so only its first part can be read.
        private bool TR2DmenFcN;
        private bool HasEpub;
        private bool HasPdf;
        private bool IsSignedIn;
        private bool IsSyncing;
        private int CurrentBookId;
        private FlowDocument CurrentDocument;
        private string AppDataPath;
        // The signed-in e-mail, the user's token and this machine's fingerprint.
        private string PageKeyPrefix;
        private string D5TDNJar7p;
        private string CacheKey;
        // The program's version.
        private string AppVersion;
        private string PendingUrl;

        public MainWindow()
        {
            InitializeComponent();

            SetWorkerReportsProgress(SyncWorker, true);
            SetWorkerSupportsCancellation(SyncWorker, true);
            AddWorkerDoWorkHandler(SyncWorker, new DoWorkEventHandler(OnSyncDoWork));
            AddWorkerCompletedHandler(SyncWorker, new RunWorkerCompletedEventHandler(OnSyncCompleted));
            AddWorkerDoWorkHandler(UpdateWorker, new DoWorkEventHandler(FetchUpdateInfo));
            AddWorkerCompletedHandler(UpdateWorker, new RunWorkerCompletedEventHandler(OnCheckForUpdateCompleted));
            AddWorkerDoWorkHandler(ReportWorker, new DoWorkEventHandler(SendErrorReport));
            AddWorkerDoWorkHandler(restorePageWorker, new DoWorkEventHandler(RestorePageWorker_DoWork));
            AddWorkerCompletedHandler(restorePageWorker, new RunWorkerCompletedEventHandler(RestorePageWorker_RunWorkerCompleted));

            AppVersion = GetAssemblyVersion(GetAssemblyName(GetExecutingAssembly())).ToString();

            // Settings of an earlier version are carried over once, before the window is placed.
            var settings = GetSettings();
            if (GetUpgradeRequired(settings))
            {
                UpgradeSettings(settings);
                SetUpgradeRequired(settings, false);
                SaveSettings(settings);
            }

            SetWindowStartupLocation(this, WindowStartupLocation.Manual);
            SetWindowLeft(this, GetWindowLocation(settings).X);
            SetWindowTop(this, GetWindowLocation(settings).Y);
            SetElementWidth(this, GetWindowSize(settings).Width);
            SetElementHeight(this, GetWindowSize(settings).Height);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDataPath();
            LvBooks.ItemsSource = Books;
            LvBooks.Items.Filter = IsBookShown;

            // OnTocItemClick tells the cover and contents items apart by their tags.
            ((MenuItem)CmCoverToc.Items[0]).Tag = BoxInt(8132);
            CmiToc.Tag = BoxInt(8146);

            SmiFontSize.SliderValueChanged += ChangeFlowDocumentFontSize;

            // The saved list is shown at once; a valid sign-in then syncs it with the server.
            if (IsLoginValid())
            {
                RefreshBooks();
                RefreshSignInState();
            }
            else
            {
                IsSignedIn = false;
                UpdateAccountMenu();
            }

            CheckForUpdate();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            SaveReadingState();

            var settings = GetSettings();
            SetWindowLocation(settings, new Point(GetWindowLeft(this), GetWindowTop(this)));
            SetWindowSize(settings, new Size(GetElementWidth(this), GetElementHeight(this)));
            SaveSettings(settings);
        }

        /// <summary>
        /// Reads the signed-in user that Login.SaveLastUser stored as "email, token, fingerprint",
        /// the e-mail encrypted with the shared key and the fingerprint with the e-mail, the
        /// fingerprint and the shared key. It is valid only on the machine that signed in.
        /// </summary>
        private bool IsLoginValid()
        {
            var lastUser = GetLastUser(GetSettings());
            if (IsNullOrEmptyString(lastUser))
            {
                return false;
            }

            int first = IndexOfInString(lastUser, ", ");
            int second = IndexOfInString(SubstringFrom(lastUser, first + 2), ", ") + first + 2;
            string key = ((IEnumerable<int>)GetSharedValue()).Aggregate(string.Empty, (text, code) => text + (char)code);

            PageKeyPrefix = (string)CombineSharedValues(SubstringRange(lastUser, 0, first), key);
            D5TDNJar7p = (string)SubstringRange(lastUser, first + 2, second - first - 2);
            CacheKey = (string)GetDefaultValue();

            var fingerPrint = CombineSharedValues(SubstringFrom(lastUser, second + 2), ConcatThreeStrings(PageKeyPrefix, CacheKey, key));
            return AreStringsEqual(fingerPrint, CacheKey);
        }

        private void RefreshBooks()
        {
            try
            {
                ClearBooks(Books);
                var booksList = GetBooksList(GetSettings());
                if (!IsNullOrEmptyString(booksList))
                {
                    var serializer = new DataContractJsonSerializer(typeof(List<BookResult>));
                    var results = (List<BookResult>)ReadObjectFromStream(serializer, new MemoryStream((byte[])GetUtf8Bytes(GetUtf8Encoding(), booksList)));
                    for (int index = 0; index < GetBookResultCount(results); index++)
                    {
                        var result = results[index];
                        var book = new BookData();
                        SetBookTypeId(book, ParseInt(result.BookTypeId));
                        SetEbookId(book, ParseInt(result.EbookId));
                        SetBookTitle(book, TruncateToWordLimit(result.BookTitle, 60));
                        SetAuthorName(book, result.AuthorName);
                        SetStatus(book, result.Status);
                        SetFileUrl(book, result.FileUrl);
                        SetFileName(book, GetFileNameFromPath(result.FileUrl));
                        SetDescription(book, result.Dk);
                        SetLanguage(book, result.Language);
                        SetTotalPage(book, ParseToInt32(result.TotalPage));
                        SetImageAddress(book, result.ImageAddress);
                        SetIsSample(book, ParseToBoolean(result.IsSample));
                        Books.Add(book);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError((string)ConcatFourStrings(BoxInt(4290), AppVersion, BoxInt(3658), GetExceptionMessage(ex)));
            }

            RefreshBookList();
        }

        /// <summary>
        /// Filters the list again after the chosen list or the search text changed.
        /// </summary>
        private void RefreshBookList()
        {
            LvBooks.Items.Refresh();
        }

        /// <summary>
        /// LvBooks shows Books itself, so every change to it shows. A book is shown when it is in
        /// the chosen list (all, or those whose file is downloaded where OpenBook looks for it) and
        /// its title or author holds the search text.
        /// </summary>
        private bool IsBookShown(object item)
        {
            var book = (BookData)item;
            if (IsListBoxItemSelected(LbiDownloadedBooks) && !FileExists(ConcatThreeStrings(AppDataPath, BoxInt(2178), GetBookFileName(book))))
            {
                return false;
            }
            return IsNullOrEmptyString(searchText) || StringContains(ConcatThreeStrings(GetBookTitle(book), "\n", GetAuthorName(book)), searchText);
        }

        private void OnShoppingClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            StartProcess("http://www.bookshop.example/");
        }

        /// <summary>
        /// Opens a downloaded book file of the list in the reader.
        /// </summary>
        private void OpenFile(string path)
        {
            var book = Books.LastOrDefault(b => TextEquals(ConcatThreeStrings(AppDataPath, BoxInt(2178), GetBookFileName(b)), path));
            if (book != null)
            {
                OpenBook(book);
            }
        }

        /// <summary>
        /// In every book a non-breaking space becomes a plain one, so that lines can wrap; in a
        /// Persian book the spaces typed beside a half-space (zero-width non-joiner) are dropped,
        /// as the half-space joins the two parts of one word.
        /// </summary>
        private static string NormalizeHtmlSpacing(string xaml, string language)
        {
            xaml = xaml.Replace('\u00A0', ' ');
            if (language == "fa")
            {
                xaml = xaml.Replace(" \u200C", "\u200C").Replace("\u200C ", "\u200C");
            }
            return xaml;
        }

        /// <summary>
        /// While a text book or a preview is open, what was copied while the window was inactive
        /// is replaced, as HandleClipboardFormat does.
        /// </summary>
        private void OnActivatedWithOpenBook()
        {
            Clipboard.SetText((string)BoxInt(5030));
        }

        private void AfterPageEntered()
        {
            GoToPage(0);
            MoonPdfPanel1.Focus();
        }
    }
}
