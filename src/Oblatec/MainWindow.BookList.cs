/*
 * Syncs the user's book list with a web service and opens books from the list. OnSyncDoWork runs
 * on the SyncWorker background worker: it posts a form to the service, and when the reply is a
 * book list it stores that list in settings and saves them. It returns a result code in e.Result,
 * which OnSyncCompleted reads on completion to refresh the list, ask for login again, retry
 * through the connection dialog, or show an error. Opening a book uses the local file if it exists
 * and otherwise downloads it first.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Oblatec.library;
using System.IO;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using Http;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSyncDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The form fields below are added to this fetcher in order, and FetchContent then
                // sends them all as one request.
                var fetcher = new WebResourceFetcher((string) BoxInt(2714));
                AddFormField(fetcher, BoxInt(2766), BoxInt(4276));
                // The Aggregate appends each int from GetSharedValue as a char, so a sequence such
                // as [72, 105] gives "Hi". That string goes to EncryptText here on its own, and in
                // the next two fields after PageKeyPrefix.
                AddFormField(fetcher, BoxInt(2790), EncryptText(PageKeyPrefix,
                    Enumerable.Aggregate<int, string>((IEnumerable<int>) GetSharedValue(), "",
                        (text, code) => text + (char) code)));
                AddFormField(fetcher, BoxInt(2802), EncryptText(D5TDNJar7p,
                    PageKeyPrefix + Enumerable.Aggregate<int, string>((IEnumerable<int>) GetSharedValue(), "",
                        (text, code) => text + (char) code)));
                AddFormField(fetcher, BoxInt(2810), EncryptText(CacheKey,
                    PageKeyPrefix + Enumerable.Aggregate<int, string>((IEnumerable<int>) GetSharedValue(), "",
                        (text, code) => text + (char) code)));
                AddFormField(fetcher, BoxInt(2818), (string) BoxInt(2824) + AppVersion);

                // Get the result of the request
                var result = (string) FetchContent(fetcher);
                // Two replies are handled specially and every other reply is treated as book-list
                // data. For those two, e.Result gets a code that OnSyncCompleted compares through
                // ToString.
                if (result == (string) BoxInt(3690))
                {
                    e.Result = BoxInt(2014);
                }
                else if (result == (string) BoxInt(2978))
                {
                    e.Result = BoxInt(2978);
                }
                else
                {
                    // SetBooksList runs before SaveSettings, so the saved settings already hold
                    // the new list.
                    SetBooksList(GetSettings(), result);
                    SaveSettings(GetSettings());

                    // Send the result to Completed method
                    e.Result = BoxInt(2008);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from SetBooksList or SaveSettings, sets the error
                // code. OnSyncCompleted shows that code through its final message-box branch.
                e.Result = BoxInt(2956);
                ReportError((string) BoxInt(4290) + AppVersion
                            + BoxInt(3658) + GetExceptionMessage(ex));
            }

            // This check runs after the work has finished, so a pending cancel still marks the run
            // as cancelled, and the completion handler then ignores e.Result.
            if (SyncWorker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnSyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The static sync icon is shown again and the animated one hidden, whether or not the
            // run was cancelled or failed.
            ImgSyncPng.Visibility = System.Windows.Visibility.Visible;
            SyncGifImage.Visibility = System.Windows.Visibility.Collapsed;

            // A cancelled run skips all result handling, and the Cancelled check comes first so
            // that e.Result is not read.
            if (!e.Cancelled && e.Result != null)
            {
                if (e.Result.ToString() == (string) BoxInt(2008))
                {
                    RefreshBooks();
                }
                else if (e.Result.ToString() == (string) BoxInt(2014))
                {
                    // The login code empties the visible list before the login dialog opens.
                    Books.Clear();
                    ShowLoginDialog();
                }
                else if (e.Result.ToString() == (string) BoxInt(2978))
                {
                    // Retries happen only while retryCount is below 2. Each retry raises it by
                    // one, so starting from 0 at most two reconnect attempts are made, and after
                    // that this code does nothing.
                    if (retryCount < 2)
                    {
                        retryCount++;
                        ConnectionSettings settings = new ConnectionSettings();
                        settings.ShowDialog(); //attempt to get API again
                        StartSync();
                    }
                }
                else
                {
                    MessageBox.Show((string) BoxInt(4316), (string) BoxInt(2168),
                        MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None,
                        MessageBoxOptions.RightAlign);
                }
            }

            // The worker is disposed on every completion path, including cancellation and the
            // retry path.
            SyncWorker.Dispose();
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBookButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            string bookId = "";
            try
            {
                // If the click did not come from a Button, button is null and the next line
                // throws. The catch reports it with bookId still empty.
                var button = e.OriginalSource as Button;
                bookId = button.CommandParameter.ToString();
                // The ids are compared after ToLower on both sides, so case is ignored. If several
                // books share an id, LastOrDefault takes the last one, and no match means nothing
                // opens.
                var bookToContinue = Books
                    .Where(s => s.EbookId.ToString().ToLower() == bookId.ToLower())
                    .LastOrDefault();

                if (bookToContinue != null)
                {
                    LvBooks.SelectedItem = bookToContinue;
                    OpenBook(bookToContinue);
                }
            }
            catch (Exception ex)
            {
                ReportError((string) BoxInt(4468) + AppVersion
                            + BoxInt(4494) + bookId
                            + BoxInt(3872) + GetExceptionMessage(ex));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBookListMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The selected item is passed to OpenBook with no check for a selection.
            BookData book = (BookData) LvBooks.SelectedItem;
            OpenBook(book);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMenuItemClick(object sender, System.Windows.RoutedEventArgs e)
        {
            BookData book = (BookData) LvBooks.SelectedItem;
            // The file path is AppDataPath, a fixed joining value and the book's file name. The
            // file is opened only if it already exists, and the list is refreshed afterwards.
            if (File.Exists(AppDataPath + BoxInt(2178) + GetBookFileName(book)))
            {
                OpenFile(AppDataPath + BoxInt(2178) + GetBookFileName(book));
                RefreshBooks();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenBook(BookData book)
        {
            // Books with status 3 or 4 never open. The user is only offered, on OK, a process
            // started from a string built around D5TDNJar7p, and the method returns either way.
            if (GetBookStatus(book) == 3 || GetBookStatus(book) == 4)
            {
                MessageBoxResult answer = MessageBox.Show((string) BoxInt(4516), (string) BoxInt(4738),
                    MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.None,
                    MessageBoxOptions.RightAlign);
                if (answer == MessageBoxResult.OK)
                {
                    StartProcess((string) BoxInt(4774) + D5TDNJar7p + BoxInt(4880));
                }

                return;
            }

            try
            {
                TR2DmenFcN = IsReadClicked(book);
                InitializeDataPath();
                LvBooks.SelectedItem = book;

                // If the file is already present locally, no network is needed. Its extension
                // picks LoadBook or LoadPdfBook, and any other extension loads nothing.
                if (File.Exists(AppDataPath + BoxInt(2178) + GetBookFileName(book)))
                {
                    if (TextEquals(GetFileExtension(GetBookFileName(book)), BoxInt(4978)))
                    {
                        LoadBook(book);
                    }
                    else if (TextEquals(GetFileExtension(GetBookFileName(book)), BoxInt(4992)))
                    {
                        LoadPdfBook(book);
                    }
                }
                else if (IsNetworkAvailable())
                {
                    // The animated icon shows for as long as the modal Download dialog is open,
                    // and the static icon comes back once it closes.
                    ImgSyncPng.Visibility = System.Windows.Visibility.Collapsed;
                    SyncGifImage.Visibility = System.Windows.Visibility.Visible;

                    Download dlg = new Download();
                    dlg.BookData = book;
                    dlg.AppDataFolder = AppDataPath;
                    dlg.ShowDialog();
                    ImgSyncPng.Visibility = System.Windows.Visibility.Visible;
                    SyncGifImage.Visibility = System.Windows.Visibility.Collapsed;

                    // The book is loaded only if the dialog reports a finished download. The list
                    // is refreshed first so it shows the new local copy.
                    if (dlg.IsFileDownloaded)
                    {
                        RefreshBooks();
                        if (TextEquals(GetFileExtension(GetBookFileName(book)), BoxInt(4978)))
                        {
                            LoadBook(book);
                        }
                        else if (TextEquals(GetFileExtension(GetBookFileName(book)), BoxInt(4992)))
                        {
                            LoadPdfBook(book);
                        }
                    }
                }
                else
                {
                    // With no local file and no network, only an error message is shown.
                    MessageBox.Show((string) BoxInt(2664), (string) BoxInt(2168),
                        MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None,
                        MessageBoxOptions.RightAlign);
                }
            }
            catch (Exception ex)
            {
                ReportError((string) BoxInt(5004) + AppVersion
                            + BoxInt(4494) + GetBookId(book)
                            + BoxInt(3872) + GetExceptionMessage(ex));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void HandleClipboardFormat(Oblatec.library.ClipboardFormat format, System.Object sender)
        {
            // Both parameters are ignored, and the clipboard always gets the same fixed text.
            Clipboard.SetText((string) BoxInt(5030));
        }
    }
}
