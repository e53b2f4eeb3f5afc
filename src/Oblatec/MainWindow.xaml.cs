/*
 * Handles the main window's account and sync menus: it builds folders under the user's application
 * data folder, opens context menus from their buttons, runs sign-in and sign-out, and starts a
 * background sync. Sign-out posts a form through WebResourceFetcher, reads the JSON reply as a
 * LogoutResult, and clears stored settings and local data only when the reply matches the expected
 * value. IsSignedIn, AppDataPath and the saved settings are shared by these methods. StartSync
 * calls InitializeDataPath before anything else, so AppDataPath and the download folder are set
 * before sync or sign-out cleanup uses them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Oblatec.library;
using System.Runtime.Serialization.Json;
using Http;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Private Methods

        /// <summary>
        /// Creates the base folder before its two subfolders, because both subfolder paths are
        /// combined under the base. AppDataPath is set from a separate combined path, and the
        /// download folder is AppDataPath with a suffix joined by plain string concatenation rather
        /// than path combining.
        /// </summary>
        private void InitializeDataPath()
        {
            var appData = (string)GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!DirectoryExists(CombinePath(appData, BoxInt(3880))))
            {
                CreateDirectory(CombinePath(appData, BoxInt(3880)));
            }
            if (!DirectoryExists(CombinePath(CombinePath(appData, BoxInt(3880)), BoxInt(3900))))
            {
                CreateDirectory(CombinePath(CombinePath(appData, BoxInt(3880)), BoxInt(3900)));
            }
            if (!DirectoryExists(CombinePath(CombinePath(appData, BoxInt(3880)), BoxInt(3918))))
            {
                CreateDirectory(CombinePath(CombinePath(appData, BoxInt(3880)), BoxInt(3918)));
            }
            AppDataPath = (string)CombinePath(appData, BoxInt(3934));
            ImageDownloader.DownloadFolder = ConcatTwoStrings(AppDataPath, BoxInt(3956));
        }

        private void OnSettingsMouseDown(object sender, MouseButtonEventArgs e)
        {
            SetPlacementTarget(CmSetting, BtnSetting);
            SetContextMenuOpen(CmSetting, true);
        }

        /// <summary>
        /// Exactly one help menu opens: HasEpub is tested first, so its menu wins when HasEpub and
        /// HasPdf are both true, and the plain help menu is the fallback.
        /// </summary>
        private void OnHelpMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (HasEpub)
            {
                SetPlacementTarget(CmHelpEpub, BtnHelpEpub);
                SetContextMenuOpen(CmHelpEpub, true);
            }
            else if (HasPdf)
            {
                SetPlacementTarget(HelpPdfMenu, HelpPdfButton);
                SetContextMenuOpen(HelpPdfMenu, true);
            }
            else
            {
                SetPlacementTarget(CmHelp, BtnHelp);
                SetContextMenuOpen(CmHelp, true);
            }
        }

        private void OnConnectionSettingsClick(object sender, RoutedEventArgs e)
        {
            ConnectionSettings connectionSettings = new ConnectionSettings();
            connectionSettings.ShowDialog();
        }

        /// <summary>
        /// When no one is signed in, this item opens the login dialog instead. Otherwise the user
        /// must confirm with Yes and the network must be available before the logout request is
        /// sent.
        /// </summary>
        private void OnLogoutClick(object sender, RoutedEventArgs e)
        {
            if (!IsSignedIn)
            {
                ShowLoginDialog();
                return;
            }

            var result = ShowMessageBox(BoxInt(3974), BoxInt(4010), MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.None, MessageBoxOptions.RightAlign);
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            if (!IsNetworkAvailable())
            {
                ShowMessageBox(BoxInt(2664), BoxInt(2168), MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                return;
            }

            RequestLogout();
        }

        /// <summary>
        /// The stored last user is cleared and saved before the dialog opens. After the modal
        /// dialog closes, IsLoginValid decides the outcome, and a valid login leads through
        /// RefreshSignInState into StartSync.
        /// </summary>
        private void ShowLoginDialog()
        {
            SetLastUser(GetSettings(), string.Empty);
            SaveSettings(GetSettings());
            Login login = new Login();
            login.ShowDialog();
            if (IsLoginValid())
            {
                RefreshSignInState();
            }
            else
            {
                IsSignedIn = false;
            }
        }

        /// <summary>
        /// Any exception and any reply other than the expected result set logoutFailed, and both
        /// end in the same error box that a missing network shows. Local data is cleared only on a
        /// matching reply.
        /// </summary>
        private void RequestLogout()
        {
            bool logoutFailed = false;
            try
            {
                WebResourceFetcher fetcher = new WebResourceFetcher((string)BoxInt(2714));
                AddFormField(fetcher, BoxInt(2766), BoxInt(4022));
                // Each protected field folds the integer sequence from GetSharedValue into a
                // string, starting from an empty string and using a different appender for each
                // field, then encrypts with it.
                AddFormField(fetcher, BoxInt(2790), EncryptText(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendLogoutKey1)));
                AddFormField(fetcher, BoxInt(2802), EncryptText(D5TDNJar7p, ConcatTwoStrings(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendLogoutKey2))));
                AddFormField(fetcher, BoxInt(2810), EncryptText(CacheKey, ConcatTwoStrings(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendLogoutKey3))));
                AddFormField(fetcher, BoxInt(2818), ConcatTwoStrings(BoxInt(2824), AppVersion));

                string response = (string)FetchContent(fetcher);

                var serializer = new DataContractJsonSerializer(typeof(LogoutResult));

                // DataContractJsonSerializer reads from a stream, so the text reply is turned into
                // UTF-8 bytes in memory first.
                MemoryStream stream = new MemoryStream((byte[])GetUtf8Bytes(GetUtf8Encoding(), response));

                var syncData = (LogoutResult)ReadObjectFromStream(serializer, stream);
                // Only an exact string match counts as success. After that the user, book list,
                // messages, history and viewing mode settings are blanked and saved, and then
                // local data is cleared.
                if (AreStringsEqual(syncData.Result, BoxInt(2008)))
                {
                    SetLastUser(GetSettings(), string.Empty);
                    SetBooksList(GetSettings(), string.Empty);
                    SetMessagesList(GetSettings(), string.Empty);
                    SetBooksHistory(GetSettings(), string.Empty);
                    SetFdrViewingMode(GetSettings(), string.Empty);
                    SaveSettings(GetSettings());
                    ClearSignedInData();
                }
                else
                {
                    logoutFailed = true;
                }
            }
            catch (Exception ex)
            {
                logoutFailed = true;
                ReportError((string)ConcatFourStrings(BoxInt(4038), AppVersion, BoxInt(3658), GetExceptionMessage(ex)));
            }
            if (logoutFailed)
            {
                ShowMessageBox(BoxInt(2664), BoxInt(2168), MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
            }
        }

        private void RefreshSignInState()
        {
            IsSignedIn = true;
            UpdateAccountMenu();
            StartSync();
        }

        /// <summary>
        /// Errors are reported but not rethrown. A failure while clearing or deleting therefore
        /// does not reach RequestLogout's catch, and the logout still counts as successful.
        /// </summary>
        private void ClearSignedInData()
        {
            try
            {
                ClearBooks(Books);
                IsSignedIn = false;
                UpdateAccountMenu();

                if (DirectoryExists(ConcatTwoStrings(AppDataPath, BoxInt(3900))))
                {
                    // The second argument makes the delete recursive, so the folder is removed
                    // together with all its contents.
                    DeleteDirectory(ConcatTwoStrings(AppDataPath, BoxInt(3900)), true);
                }
            }
            catch (Exception ex)
            {
                ReportError((string)ConcatFourStrings(BoxInt(4064), AppVersion, BoxInt(3658), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// The account item shows PageKeyPrefix as its header while signed in. The account and sync
        /// items are enabled only while signed in.
        /// </summary>
        private void UpdateAccountMenu()
        {
            if (IsSignedIn)
            {
                SetHeader(CmiSigninSignout, BoxInt(4090));
                SetHeader(CmiAccount, PageKeyPrefix);
                SetIsEnabled(CmiAccount, true);
                SetIsEnabled(CmiSync, true);
            }
            else
            {
                SetHeader(CmiSigninSignout, BoxInt(4132));
                SetHeader(CmiAccount, BoxInt(4174));
                SetIsEnabled(CmiAccount, false);
                SetIsEnabled(CmiSync, false);
            }
        }

        private void OpenWebPage(object sender, RoutedEventArgs e)
        {
            StartProcess(ConcatTwoStrings(BoxInt(4200), D5TDNJar7p));
        }

        private void OnSyncMenuClick(object sender, RoutedEventArgs e)
        {
            StartSync();
        }

        /// <summary>
        /// The folders are rebuilt on every call. If no one is signed in, a successful login in
        /// ShowLoginDialog calls StartSync again through RefreshSignInState.
        /// </summary>
        private void StartSync()
        {
            IsSyncing = false;
            InitializeDataPath();

            if (!IsSignedIn)
            {
                ShowLoginDialog();
                return;
            }

            if (!IsNetworkAvailable())
            {
                ShowMessageBox(BoxInt(2664), BoxInt(2168), MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                return;
            }

            // The all-books item is selected even when the worker is busy and the method returns
            // early. The busy check keeps a second sync from starting while one is running.
            SetListBoxItemSelected(LbiAllBooks, true);
            if (IsWorkerBusy(SyncWorker))
            {
                return;
            }

            // The worker gets the same three protected values and version string, in the same
            // order, that the logout form sends, but each built with its own sync appender.
            string[] stringsForBookInfo = new string[]
            {
                (string)EncryptText(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendSyncKey1)),
                (string)EncryptText(D5TDNJar7p, ConcatTwoStrings(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendSyncKey2))),
                (string)EncryptText(CacheKey, ConcatTwoStrings(PageKeyPrefix, Enumerable.Aggregate<int, string>((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendSyncKey3))),
                (string)ConcatTwoStrings(BoxInt(2824), AppVersion)
            };

            RunWorkerAsync(SyncWorker, stringsForBookInfo);
            // The static sync icon is swapped for the animated one once the worker has started.
            SetVisibility(ImgSyncPng, Visibility.Collapsed);
            SetVisibility(SyncGifImage, Visibility.Visible);
        }

        #endregion Private Methods
    }
}
