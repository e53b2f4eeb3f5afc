/*
 * A WPF window downloads one ebook from BookData.FileUrl into an ebooks folder under
 * AppDataFolder, using proxy settings read from Settings.Default.Connection. The caller sets
 * AppDataFolder and BookData before the window loads. Loading starts the download, progress events
 * update the labels and bar, and Completed either marks success and closes, or deletes the partial
 * file and then closes or retries. On a proxy authentication error it opens ConnectionSettings and
 * calls DownloadEbook again with the new settings. Closing cancels any unfinished transfer and
 * disposes the WebClient.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Shell;
using System.Windows;
using System.Windows.Controls;
using Oblatec.Properties;
namespace Oblatec
{
    /// <summary>
    /// Interaction logic for Download.xaml
    /// </summary>
    public partial class Download : Window
    {
        /// <summary>
        /// Set to true only by a successful Completed, so the caller can read it after the window
        /// closes, and Window_Closing uses it to decide whether to cancel.
        /// </summary>
        public bool IsFileDownloaded;
        /// <summary>
        /// Read by GetEbookPath on every call, so it must be set before the window loads.
        /// </summary>
        public string AppDataFolder;
        /// <summary>
        /// Read in Window_Loaded, so it must be set before the window loads; if it is null, the
        /// exception there is caught and only a generic message is shown.
        /// </summary>
        public library.BookData BookData;
        private WebClient webClient;
        public Download()
        {
            InitializeComponent();
            // Ties the window to the main window, which stays its owner while the download runs.
            this.Owner = Application.Current.MainWindow;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                webClient = new WebClient();
                // Subscribed once here, so a retry through DownloadEbook adds no second handler.
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                LblEbookName.Content = "نام کتاب: " + BookData.BookTitle;
                if (!string.IsNullOrWhiteSpace(BookData.AuthorName))
                {
                    LblAuthorName.Content = "نام نویسنده: " + BookData.AuthorName;
                }
                DownloadEbook();
            }
            catch
            {
                MessageBox.Show("خطا");
            }
        }
        private void DownloadEbook()
        {
            string[] proxy;
            string connection = Settings.Default.Connection;
            WebProxy webProxy;
            try
            {
                // The setting holds the values that ConnectionSettings writes and
                // WebResourceFetcher.FetchContent reads: no proxy (or nothing saved yet), the
                // system's proxy, automatic, or a manual proxy.
                if (connection == "" || connection == (string)StringResources.StringLookup.n8nXKF5fEt(2008))
                {
                    webClient.Proxy = null;
                }
                else if (connection != (string)StringResources.StringLookup.n8nXKF5fEt(2014))
                {
                    if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2002))
                    {
                        // This WebProxy has no address and only carries the default credentials.
                        webClient.Proxy = new WebProxy()
                        {
                            UseDefaultCredentials = true
                        };
                    }
                    else
                    {
                        // Expected format is host;port or host;port;user;password; with a single
                        // field no proxy is assigned and the default is kept.
                        proxy = Settings.Default.Connection.Split(new Char[] { ';' }, 4);
                        // The limit of 4 parts lets a password contain ';', for example
                        // "h;8080;u;p;q" gives the password "p;q".
                        if (proxy.Length > 1)
                        {
                            // A non-numeric port throws here, and the catch below then tells the
                            // user and closes the window.
                            webProxy = new WebProxy(proxy[0], int.Parse(proxy[1]));
                            webProxy.UseDefaultCredentials = false;
                            // With exactly three fields the user name is ignored and no
                            // credentials are set.
                            if (proxy.Length == 4)
                            {
                                webProxy.Credentials = new NetworkCredential(proxy[2], proxy[3]);
                            }
                            webClient.Proxy = webProxy;
                        }
                    }
                }
                // Returns at once, and the outcome arrives in Completed; a file name rejected by
                // GetEbookPath throws here and reaches the catch.
                webClient.DownloadFileAsync(new Uri(BookData.FileUrl), GetEbookPath());
            }
            catch
            {
                MessageBox.Show("خطا در هنگام دانلود توسط اینترنت بوجود آمده است", "خطا", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                this.Close();
            }
        }
        private string GetEbookPath()
        {
            string folder = Path.GetFullPath(AppDataFolder + @"\ebooks\");
            string path = Path.GetFullPath(folder + BookData.FileName);
            // Rejects names that resolve outside the folder, such as "..\x.pdf", and an empty
            // name, which resolves to the folder itself.
            if (path.Length <= folder.Length || !path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Invalid file name.");
            }
            return path;
        }
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // TotalBytesToReceive can be -1 when the size is unknown, which integer division turns
            // into "0KB".
            LblDownloadReport.Text = (FormatSize(e.BytesReceived) + "/" + FormatSize(e.TotalBytesToReceive));
            LblDownloadedPercent.Text = (e.ProgressPercentage + "%");
            ProgressBar1.Value = e.ProgressPercentage;
        }
        private string FormatSize(long bytes)
        {
            long kiloBytes = bytes / 1024L;
            // Sizes switch to MB from 900 KB, for example 921600 bytes gives 900 KB and "0.88MB",
            // while 500000 bytes gives "488KB".
            if (kiloBytes >= 900L)
            {
                double megaBytes = kiloBytes / 1024d;
                return string.Format("{0:0.00}", megaBytes) + "MB";
            }
            return kiloBytes + "KB";
        }
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                IsFileDownloaded = true;
                this.Close();
            }
            else
            {
                bool closeWindow = true;
                try
                {
                    // Removes the partly written file on error or cancel; any failure here,
                    // including a rejected path, is swallowed.
                    string ebookPath = GetEbookPath();
                    if (File.Exists(ebookPath))
                    {
                        File.Delete(ebookPath);
                    }
                }
                catch {}
                // A cancelled download comes from Window_Closing, so it closes without a message.
                if (!e.Cancelled)
                {
                    // "(407)" is HTTP Proxy Authentication Required; after the settings dialog,
                    // DownloadEbook reads the connection setting again and the window stays open.
                    if (e.Error.Message.IndexOf("(407)") != -1)
                    {
                        ConnectionSettings connection = new ConnectionSettings();
                        connection.ShowDialog();
                        DownloadEbook();
                        closeWindow = false;
                    }
                    else
                    {
                        MessageBox.Show("خطا در هنگام دانلود توسط اینترنت بوجود آمده است", "خطا", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                    }
                }
                if (closeWindow)
                {
                    this.Close();
                }
            }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!IsFileDownloaded)
            {
                // Cancelling makes Completed run with Cancelled set, which deletes the partial
                // file.
                webClient.CancelAsync();
            }
            webClient.Dispose();
        }
    }
}
