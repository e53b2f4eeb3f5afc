namespace Oblatec
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            ((Oblatec.MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            ((Oblatec.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            ((Oblatec.MainWindow)(target)).Activated += new System.EventHandler(this.Window_Activated);
            ((Oblatec.MainWindow)(target)).Closed += new System.EventHandler(this.Window_Closed);
            return;
            case 2:
            this.MainGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.BtnSetting = ((System.Windows.Controls.Image)(target));
            this.BtnSetting.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnSettingsMouseDown);
            return;
            case 4:
            this.CmSetting = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 5:
            this.CmiAccount = ((System.Windows.Controls.MenuItem)(target));
            this.CmiAccount.Click += new System.Windows.RoutedEventHandler(this.OpenWebPage);
            return;
            case 6:
            this.CmiSync = ((System.Windows.Controls.MenuItem)(target));
            this.CmiSync.Click += new System.Windows.RoutedEventHandler(this.OnSyncMenuClick);
            return;
            case 7:
            this.CmiConnectionSettings = ((System.Windows.Controls.MenuItem)(target));
            this.CmiConnectionSettings.Click += new System.Windows.RoutedEventHandler(this.OnConnectionSettingsClick);
            return;
            case 8:
            this.CmiSigninSignout = ((System.Windows.Controls.MenuItem)(target));
            this.CmiSigninSignout.Click += new System.Windows.RoutedEventHandler(this.OnLogoutClick);
            return;
            case 9:
            this.ImgSyncPng = ((System.Windows.Controls.Image)(target));
            this.ImgSyncPng.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnSyncImageClick);
            return;
            case 10:
            this.SyncGifImage = ((System.Windows.Controls.Image)(target));
            return;
            case 11:
            this.BtnHelp = ((System.Windows.Controls.Image)(target));
            this.BtnHelp.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnHelpMouseDown);
            return;
            case 12:
            this.CmHelp = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 13:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionOneClick);
            return;
            case 14:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionTwoClick);
            return;
            case 15:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionThreeClick);
            return;
            case 16:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnAboutClick);
            return;
            case 17:
            this.BtnShopping = ((System.Windows.Controls.Image)(target));
            this.BtnShopping.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShoppingClick);
            return;
            case 18:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShoppingClick);
            return;
            case 19:
            this.LbBookListType = ((System.Windows.Controls.ListBox)(target));
            this.LbBookListType.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnSelectionChanged);
            return;
            case 20:
            this.LbiAllBooks = ((System.Windows.Controls.ListBoxItem)(target));
            return;
            case 21:
            this.LbiDownloadedBooks = ((System.Windows.Controls.ListBoxItem)(target));
            return;
            case 22:
            this.TxtSearch = ((System.Windows.Controls.TextBox)(target));
            this.TxtSearch.KeyUp += new System.Windows.Input.KeyEventHandler(this.OnSearchKeyUp);
            return;
            case 23:
            this.BtnSearch = ((System.Windows.Controls.Button)(target));
            this.BtnSearch.Click += new System.Windows.RoutedEventHandler(this.OnSearchClick);
            return;
            case 24:
            this.LblMessege = ((System.Windows.Controls.TextBlock)(target));
            this.LblMessege.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnLinkMouseUp);
            return;
            case 25:
            this.TbMessege = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.LvBooks = ((System.Windows.Controls.ListView)(target));
            this.LvBooks.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.OnBookListMouseDoubleClick);
            return;
            case 27:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnMenuItemClick);
            return;
            case 29:
            this.ShowEpubBookGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 30:
            this.BtnCoverToc = ((System.Windows.Controls.Image)(target));
            this.BtnCoverToc.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnCoverImageClick);
            return;
            case 31:
            this.CmCoverToc = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 32:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnTocItemClick);
            return;
            case 33:
            this.CmiToc = ((System.Windows.Controls.MenuItem)(target));
            this.CmiToc.Click += new System.Windows.RoutedEventHandler(this.OnTocItemClick);
            return;
            case 34:
            this.BtnBookSettings = ((System.Windows.Controls.Image)(target));
            this.BtnBookSettings.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnBookSettingsClick);
            return;
            case 35:
            this.CmBookSettings = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 36:
            this.SmiFontSize = ((Oblatec.uc.SliderMenuItem)(target));
            return;
            case 37:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBookMenuClick);
            return;
            case 38:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBookMenuClick);
            return;
            case 39:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBookMenuClick);
            return;
            case 40:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBookMenuClick);
            return;
            case 41:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBookMenuClick);
            return;
            case 42:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPageInfoClick);
            return;
            case 43:
            this.BtnShareEpub = ((System.Windows.Controls.Image)(target));
            this.BtnShareEpub.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShareButtonClick);
            return;
            case 44:
            this.CmShareEpub = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 45:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 46:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 47:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 48:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 49:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnCloseBookClick);
            return;
            case 50:
            this.BtnHelpEpub = ((System.Windows.Controls.Image)(target));
            this.BtnHelpEpub.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnHelpMouseDown);
            return;
            case 51:
            this.CmHelpEpub = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 52:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionOneClick);
            return;
            case 53:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionTwoClick);
            return;
            case 54:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionThreeClick);
            return;
            case 55:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnAboutClick);
            return;
            case 56:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShoppingClick);
            return;
            case 57:
            this.FlowDocumentReader1 = ((System.Windows.Controls.FlowDocumentReader)(target));
            this.FlowDocumentReader1.KeyDown += new System.Windows.Input.KeyEventHandler(this.HandleKeyboardShortcuts);
            this.FlowDocumentReader1.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.DialogBox_MouseDown);
            return;
            case 58:
            this.ShowPdfBookGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 59:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPdfPanelClick);
            return;
            case 60:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPdfZoomInClick);
            return;
            case 61:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPdfZoomOutClick);
            return;
            case 62:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPdfFitPageClick);
            return;
            case 63:
            this.LblPdfTotalPage = ((System.Windows.Controls.Label)(target));
            return;
            case 64:
            this.TxtPdfCurrentPage = ((System.Windows.Controls.TextBox)(target));
            this.TxtPdfCurrentPage.KeyDown += new System.Windows.Input.KeyEventHandler(this.PageBox_KeyDown);
            this.TxtPdfCurrentPage.Loaded += new System.Windows.RoutedEventHandler(this.PageBox_Loaded);
            this.TxtPdfCurrentPage.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.PageBox_MouseDown);
            return;
            case 65:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnNextPageClick);
            return;
            case 66:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPreviousPageClick);
            return;
            case 67:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnPageInfoClick);
            return;
            case 68:
            this.BtnSharePdf = ((System.Windows.Controls.Image)(target));
            this.BtnSharePdf.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShareButtonClick);
            return;
            case 69:
            this.CmSharePdf = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 70:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 71:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 72:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 73:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnShareMenuItemClick);
            return;
            case 74:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnCloseBookClick);
            return;
            case 75:
            this.HelpPdfButton = ((System.Windows.Controls.Image)(target));
            this.HelpPdfButton.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnHelpMouseDown);
            return;
            case 76:
            this.HelpPdfMenu = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 77:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionOneClick);
            return;
            case 78:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionTwoClick);
            return;
            case 79:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnSectionThreeClick);
            return;
            case 80:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnAboutClick);
            return;
            case 81:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShoppingClick);
            return;
            case 82:
            this.MoonPdfPanel1 = ((MoonPdfLib.MoonPdfPanel)(target));
            this.MoonPdfPanel1.PdfLoaded += new System.EventHandler(this.OnPdfLoaded);
            this.MoonPdfPanel1.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnPageKeyDown);
            this.MoonPdfPanel1.MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.OnPdfMouseWheel);
            this.MoonPdfPanel1.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.OnPdfMouseMove);
            return;
            case 83:
            this.DialogBox = ((System.Windows.Controls.Grid)(target));
            return;
            case 84:
            this.BtnDialogBoxClose = ((System.Windows.Controls.Button)(target));
            this.BtnDialogBoxClose.Click += new System.Windows.RoutedEventHandler(this.CloseDialog_Click);
            return;
            case 85:
            this.BtnDialogBoxOk = ((System.Windows.Controls.Button)(target));
            this.BtnDialogBoxOk.Click += new System.Windows.RoutedEventHandler(this.DialogOk_Click);
            return;
            default:
            this.contentLoaded = true;
            return;
            }
        }
    }
}
