namespace Oblatec {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            if ((connectionId == 28)) {
                AddClickHandler(((System.Windows.Controls.Button)(target)), new System.Windows.RoutedEventHandler(this.OnBookButtonClick));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataContext(object element, object value) {
            ((System.Windows.FrameworkElement)(element)).DataContext = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly() {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object assembly) {
            return ((System.Reflection.Assembly)(assembly)).GetName();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyVersion(object assemblyName) {
            return ((System.Reflection.AssemblyName)(assemblyName)).Version;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettings() {
            return global::Oblatec.Properties.Settings.Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetUpgradeRequired(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).UpgradeRequired;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpgradeSettings(object settings) {
            ((System.Configuration.ApplicationSettingsBase)(settings)).Upgrade();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUpgradeRequired(object settings, bool value) {
            ((global::Oblatec.Properties.Settings)(settings)).UpgradeRequired = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveSettings(object settings) {
            ((System.Configuration.SettingsBase)(settings)).Save();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowStartupLocation(object window, System.Windows.WindowStartupLocation value) {
            ((System.Windows.Window)(window)).WindowStartupLocation = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Point GetWindowLocation(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).WindowLocation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowLeft(object window, double value) {
            ((System.Windows.Window)(window)).Left = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowTop(object window, double value) {
            ((System.Windows.Window)(window)).Top = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Size GetWindowSize(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).WindowSize;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementWidth(object element, double value) {
            ((System.Windows.FrameworkElement)(element)).Width = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementHeight(object element, double value) {
            ((System.Windows.FrameworkElement)(element)).Height = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BoxInt(int id) {
            return global::StringResources.StringLookup.n8nXKF5fEt(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) {
            return ((System.Exception)(exception)).Message;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth) {
            return string.Concat(((string)(first)), ((string)(second)), ((string)(third)), ((string)(fourth)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultValue() {
            return global::CipherHelpers.CryptoHelper.GetFingerPrint();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object worker, bool value) {
            ((System.ComponentModel.BackgroundWorker)(worker)).WorkerReportsProgress = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object worker, bool value) {
            ((System.ComponentModel.BackgroundWorker)(worker)).WorkerSupportsCancellation = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddWorkerDoWorkHandler(object worker, object handler) {
            ((System.ComponentModel.BackgroundWorker)(worker)).DoWork += ((System.ComponentModel.DoWorkEventHandler)(handler));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddWorkerCompletedHandler(object worker, object handler) {
            ((System.ComponentModel.BackgroundWorker)(worker)).RunWorkerCompleted += ((System.ComponentModel.RunWorkerCompletedEventHandler)(handler));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StopClipboardMonitor() {
            global::Oblatec.library.ClipboardMonitor.Stop();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetWindowLeft(object window) {
            return ((System.Windows.Window)(window)).Left;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetWindowTop(object window) {
            return ((System.Windows.Window)(window)).Top;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowLocation(object settings, System.Windows.Point value) {
            ((global::Oblatec.Properties.Settings)(settings)).WindowLocation = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetElementWidth(object element) {
            return ((System.Windows.FrameworkElement)(element)).Width;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetElementHeight(object element) {
            return ((System.Windows.FrameworkElement)(element)).Height;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowSize(object settings, System.Windows.Size value) {
            ((global::Oblatec.Properties.Settings)(settings)).WindowSize = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastUser(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).LastUser;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object text) {
            return string.IsNullOrEmpty(((string)(text)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfInString(object text, object search) {
            return ((string)(text)).IndexOf(((string)(search)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int startIndex, int length) {
            return ((string)(text)).Substring(startIndex, length);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue() {
            return global::CipherHelpers.CryptoHelper.uZRcdV0rn3();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineSharedValues(object text, object key) {
            return global::CipherHelpers.CryptoHelper.DecryptText(text, key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex) {
            return ((string)(text)).Substring(startIndex);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third) {
            return string.Concat(((string)(first)), ((string)(second)), ((string)(third)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object left, object right) {
            return ((string)(left)) == ((string)(right));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearBooks(object books) {
            ((System.Collections.ObjectModel.Collection<global::Oblatec.library.BookData>)(books)).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBooksList(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).BooksList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object left, object right) {
            return ((string)(left)) != ((string)(right));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
            return System.Type.GetTypeFromHandle(handle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding() {
            return System.Text.Encoding.UTF8;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtf8Bytes(object encoding, object text) {
            return ((System.Text.Encoding)(encoding)).GetBytes(((string)(text)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadObjectFromStream(object serializer, object stream) {
            return ((System.Runtime.Serialization.XmlObjectSerializer)(serializer)).ReadObject(((System.IO.Stream)(stream)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBookResultCount(object results) {
            return ((System.Collections.Generic.List<global::Oblatec.MainWindow.BookResult>)(results)).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileNameFromPath(object path) {
            return System.IO.Path.GetFileName(((string)(path)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path) {
            return System.IO.File.Exists(((string)(path)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsListBoxItemSelected(object item) {
            return ((System.Windows.Controls.ListBoxItem)(item)).IsSelected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseToInt32(object text) {
            return System.Convert.ToInt32(((string)(text)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object values) {
            return string.Concat(((object[])(values)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParseToBoolean(object text) {
            return System.Convert.ToBoolean(((string)(text)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text) {
            return int.Parse(((string)(text)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBookTypeId(object book, int value) {
            ((global::Oblatec.library.BookData)(book)).BookTypeId = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEbookId(object book, int value) {
            ((global::Oblatec.library.BookData)(book)).EbookId = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TruncateToWordLimit(object text, int limit) {
            return global::CipherHelpers.CryptoHelper.TruncateToWordLimit(text, limit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBookTitle(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).BookTitle = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAuthorName(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).AuthorName = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatus(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).Status = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileUrl(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).FileUrl = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileName(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).FileName = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDescription(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).Description = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLanguage(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).Language = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTotalPage(object book, int value) {
            ((global::Oblatec.library.BookData)(book)).TotalPage = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageAddress(object book, object value) {
            ((global::Oblatec.library.BookData)(book)).ImageAddress = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIsSample(object book, bool value) {
            ((global::Oblatec.library.BookData)(book)).IsSample = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBookTitle(object book) {
            return ((global::Oblatec.library.BookData)(book)).BookTitle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringContains(object text, object search) {
            return ((string)(text)).Contains(((string)(search)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAuthorName(object book) {
            return ((global::Oblatec.library.BookData)(book)).AuthorName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNetworkAvailable() {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object values) {
            return string.Concat(((string[])(values)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(System.Environment.SpecialFolder folder) {
            return System.Environment.GetFolderPath(folder);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombinePath(object first, object second) {
            return System.IO.Path.Combine(((string)(first)), ((string)(second)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path) {
            return System.IO.Directory.Exists(((string)(path)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path) {
            return System.IO.Directory.CreateDirectory(((string)(path)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second) {
            return string.Concat(((string)(first)), ((string)(second)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPlacementTarget(object menu, object target) {
            ((System.Windows.Controls.ContextMenu)(menu)).PlacementTarget = ((System.Windows.UIElement)(target));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContextMenuOpen(object menu, bool value) {
            ((System.Windows.Controls.ContextMenu)(menu)).IsOpen = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.MessageBoxResult ShowMessageBox(object text, object caption, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon, System.Windows.MessageBoxResult defaultResult, System.Windows.MessageBoxOptions options) {
            return System.Windows.MessageBox.Show(((string)(text)), ((string)(caption)), button, icon, defaultResult, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLastUser(object settings, object value) {
            ((global::Oblatec.Properties.Settings)(settings)).LastUser = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormField(object fetcher, object name, object value) {
            ((global::Http.WebResourceFetcher)(fetcher)).AddFormField(((string)(name)), ((string)(value)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncryptText(object text, object key) {
            return global::CipherHelpers.CryptoHelper.EncryptText(text, key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FetchContent(object fetcher) {
            return ((global::Http.WebResourceFetcher)(fetcher)).FetchContent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBooksList(object settings, object value) {
            ((global::Oblatec.Properties.Settings)(settings)).BooksList = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMessagesList(object settings, object value) {
            ((global::Oblatec.Properties.Settings)(settings)).MessegesList = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBooksHistory(object settings, object value) {
            ((global::Oblatec.Properties.Settings)(settings)).BooksHistory = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFdrViewingMode(object settings, object value) {
            ((global::Oblatec.Properties.Settings)(settings)).FdrViewingMode = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteDirectory(object path, bool recursive) {
            System.IO.Directory.Delete(((string)(path)), recursive);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHeader(object control, object value) {
            ((System.Windows.Controls.HeaderedItemsControl)(control)).Header = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIsEnabled(object element, bool value) {
            ((System.Windows.UIElement)(element)).IsEnabled = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName) {
            return System.Diagnostics.Process.Start(((string)(fileName)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListBoxItemSelected(object item, bool value) {
            ((System.Windows.Controls.ListBoxItem)(item)).IsSelected = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object worker) {
            return ((System.ComponentModel.BackgroundWorker)(worker)).IsBusy;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunWorkerAsync(object worker, object argument) {
            ((System.ComponentModel.BackgroundWorker)(worker)).RunWorkerAsync(argument);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisibility(object element, System.Windows.Visibility value) {
            ((System.Windows.UIElement)(element)).Visibility = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDoWorkResult(object args, object value) {
            ((System.ComponentModel.DoWorkEventArgs)(args)).Result = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object worker) {
            return ((System.ComponentModel.BackgroundWorker)(worker)).CancellationPending;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool value) {
            ((System.ComponentModel.CancelEventArgs)(args)).Cancel = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCancelled(object args) {
            return ((System.ComponentModel.AsyncCompletedEventArgs)(args)).Cancelled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkerResult(object args) {
            return ((System.ComponentModel.RunWorkerCompletedEventArgs)(args)).Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component) {
            ((System.ComponentModel.Component)(component)).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOriginalSource(object args) {
            return ((System.Windows.RoutedEventArgs)(args)).OriginalSource;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCommandParameter(object button) {
            return ((System.Windows.Controls.Primitives.ButtonBase)(button)).CommandParameter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnumerator(object enumerator) {
            return ((System.Collections.IEnumerator)(enumerator)).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object button, object handler) {
            ((System.Windows.Controls.Primitives.ButtonBase)(button)).Click += ((System.Windows.RoutedEventHandler)(handler));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBookFileName(object book) {
            return ((global::Oblatec.library.BookData)(book)).FileName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBookId(object book) {
            return ((global::Oblatec.library.BookData)(book)).EbookId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBookStatus(object book) {
            return System.Convert.ToInt32(((global::Oblatec.library.BookData)(book)).Status);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsReadClicked(object book) {
            return ((global::Oblatec.library.BookData)(book)).IsSample;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileExtension(object fileName) {
            return System.IO.Path.GetExtension(((string)(fileName)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object left, object right) {
            return string.Equals(((string)(left)), ((string)(right)), System.StringComparison.OrdinalIgnoreCase);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadStream(object stream) {
            using (((System.IO.Stream)(stream))) {
                return global::CipherHelpers.CryptoHelper.ReadAllBytes(stream);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecryptFile(object data, object key) {
            return global::CipherHelpers.CryptoHelper.DecryptFile(data, key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetFontSizeValue(object sender) {
            return ((int)(sender));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetFontSizeSetting(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).FontSize;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFontSizeSetting(object settings, double value) {
            ((global::Oblatec.Properties.Settings)(settings)).FontSize = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetMessagesList(object settings) {
            return ((global::Oblatec.Properties.Settings)(settings)).MessegesList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUserAgent(object request, object userAgent) {
            ((System.Net.HttpWebRequest)(request)).UserAgent = ((string)(userAgent));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadResponse(object reader) {
            using (((System.IO.TextReader)(reader))) {
                return ((System.IO.TextReader)(reader)).ReadToEnd();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string EncodeForUrl(object text) {
            return System.Web.HttpUtility.UrlEncode(((string)(text)));
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "mouse_event")]
        internal static extern void MouseEvent(int flags, int dx, int dy, int data, int extraInfo);
    }
}
