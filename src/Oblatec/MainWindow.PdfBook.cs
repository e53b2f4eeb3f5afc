/*
 * Shows an encrypted PDF book in the main window, together with the reader's colour themes, its
 * share and info menus and page navigation. LoadPdfBook decrypts the file into memory, opens it in
 * MoonPdfPanel1 and sets HasPdf, CurrentBookId and, for preview, lastPage. These fields are then
 * read by the share, info and navigation handlers. Every navigation path, including key presses,
 * wheel and mouse moves, goes through GoToPage. GoToPage keeps the page box in step with the panel
 * and, when TR2DmenFcN is set, stops the reader at lastPage.
 */
namespace Oblatec
{
    using MoonPdfLib;
    using MoonPdfLib.MuPdf;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using library;

    public partial class MainWindow : Window
    {
        #region LocalMethods
        private void OnBookMenuClick(object sender, RoutedEventArgs e)
        {
            string header = ((MenuItem)sender).Header.ToString();
            // A header that matches none of the cases changes nothing. Each theme passes force as
            // false, so choosing the theme already saved does nothing.
            switch (header)
            {
                case Constants.BROWN_THEME:
                    {
                        ApplyColorTheme("#F8F8FF", "#4A3014", false);
                        break;
                    }

                case Constants.PAPER_THEME:
                    {
                        ApplyColorTheme("#FFFEF3", "#000000", false);
                        break;
                    }

                case Constants.DARK_GREEN_THEME:
                    {
                        ApplyColorTheme("#004040", "#F8F8FF", false);
                        break;
                    }

                case Constants.ISFAHAN_THEME:
                    {
                        ApplyColorTheme("#001828", "#A7956E", false);
                        break;
                    }

                case Constants.PURPLE_THEME:
                    {
                        ApplyColorTheme("#200033", "#F8F8FF", false);
                        break;
                    }
            }
        }

        /// <summary>
        /// The theme is stored as "background|foreground", for example "#FFFEF3|#000000". The check
        /// returns early only when that string equals the saved one and force is false. Background
        /// goes to three elements and foreground to two. The setting is saved only after both
        /// brushes are applied.
        /// </summary>
        private void ApplyColorTheme(string background, string foreground, bool force)
        {
            string theme = background + "|" + foreground;
            if (!(Properties.Settings.Default.ColorTheme != theme | force))
            {
                return;
            }

            object backgroundColor = ColorConverter.ConvertFromString(background);
            if (backgroundColor != null)
            {
                SolidColorBrush backgroundBrush = new SolidColorBrush((Color)backgroundColor);
                ShowEpubBookGrid.Background = backgroundBrush;
                FlowDocumentReader1.Background = backgroundBrush;
                CurrentDocument.Background = backgroundBrush;
            }

            object foregroundColor = ColorConverter.ConvertFromString(foreground);
            if (foregroundColor != null)
            {
                SolidColorBrush foregroundBrush = new SolidColorBrush((Color)foregroundColor);
                FlowDocumentReader1.Foreground = foregroundBrush;
                CurrentDocument.Foreground = foregroundBrush;
            }

            Properties.Settings.Default.ColorTheme = theme;
            Properties.Settings.Default.Save();
        }

        private void OnBookSettingsClick(object sender, MouseButtonEventArgs e)
        {
            CmBookSettings.PlacementTarget = BtnBookSettings;
            CmBookSettings.IsOpen = true;
        }

        private void OnPageInfoClick(object sender, MouseButtonEventArgs e)
        {
            OpenPageInfoDialog();
        }

        private void OpenPageInfoDialog()
        {
            // The network check comes first so no dialog opens without a connection.
            if (!IsNetworkAvailable())
            {
                _ = MessageBox.Show(Constants.NeedsInternet, Constants.ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                return;
            }

            // Each int from GetSharedValue becomes one char, and the chars are joined in order
            // into the key. The page address ends with the hex form of EncryptText applied to
            // D5TDNJar7p with that key.
            string key = ((IEnumerable<int>)GetSharedValue()).Aggregate(string.Empty, (text, code) => text + (char)code);
            ShowPage pageBookCoverToc = new ShowPage("http://www.bookshop.example/Book/Ep/" + CurrentBookId + "/1/" + Sha1Hashing.Sha1HexHasher.ToHexString(EncryptText(D5TDNJar7p, key)));
            pageBookCoverToc.Width = 600d;
            pageBookCoverToc.Height = 550d;
            // The dialog is modal, so this returns only when it closes.
            _ = pageBookCoverToc.ShowDialog();
        }

        private void OnShareButtonClick(object sender, MouseButtonEventArgs e)
        {
            // An open EPUB takes precedence over a PDF. With neither open, no menu is shown.
            if (HasEpub)
            {
                CmShareEpub.PlacementTarget = BtnCoverToc;
                CmShareEpub.IsOpen = true;
            }
            else if (HasPdf)
            {
                CmSharePdf.PlacementTarget = BtnCoverToc;
                CmSharePdf.IsOpen = true;
            }
        }

        private void OnShareMenuItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            // This item opens the same address form as OpenPageInfoDialog, only 550 wide instead
            // of 600.
            if (menuItem.Header.ToString() == Constants.ADD_TO_LIST)
            {
                if (!IsNetworkAvailable())
                {
                    _ = MessageBox.Show(Constants.NeedsInternet, Constants.ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                    return;
                }

                string pageKey = ((IEnumerable<int>)GetSharedValue()).Aggregate(string.Empty, (text, code) => text + (char)code);
                ShowPage pageAddTable = new ShowPage("http://www.bookshop.example/Book/Ep/" + CurrentBookId + "/1/" + Sha1Hashing.Sha1HexHasher.ToHexString(EncryptText(D5TDNJar7p, pageKey)));
                pageAddTable.Width = 550d;
                pageAddTable.Height = 550d;
                _ = pageAddTable.ShowDialog();
                return;
            }

            string shareKey = ((IEnumerable<int>)GetSharedValue()).Aggregate(string.Empty, (text, code) => text + (char)code);
            // The share address uses PageKeyPrefix rather than D5TDNJar7p and ends in "/Ep". A
            // header suffix is appended after that.
            string sendUri = "http://www.bookshop.example/AddToc/On/" + CurrentBookId + "/1/" + Sha1Hashing.Sha1HexHasher.ToHexString(EncryptText(PageKeyPrefix, shareKey)) + "/Ep";
            // An unmatched header still falls through to Process.Start with the address as built,
            // without a suffix.
            switch (menuItem.Header.ToString())
            {
                case Constants.SHARE_FIRST:
                    {
                        sendUri += Constants.SHARE_FIRST_SUFFIX;
                        break;
                    }

                case Constants.SHARE_SECOND:
                    {
                        sendUri += Constants.SHARE_SECOND_SUFFIX;
                        break;
                    }

                case Constants.SHARE_THIRD:
                    {
                        sendUri += Constants.SHARE_THIRD_SUFFIX;
                        break;
                    }

                case Constants.SHARE_FOURTH:
                    {
                        sendUri += Constants.SHARE_FOURTH_SUFFIX;
                        break;
                    }
            }

            _ = Process.Start(sendUri);
        }

        private void LoadPdfBook(BookData book)
        {
            try
            {
                // State and grid visibility change before the file is opened, so the catch block
                // has to undo them on failure.
                HasPdf = true;
                CurrentBookId = book.EbookId;
                MainGrid.Visibility = Visibility.Hidden;
                ShowPdfBookGrid.Visibility = Visibility.Visible;
                Cursor = Cursors.Wait;
                Title = book.BookTitle;
                // This key is built the same way as in the share and info handlers and is passed
                // into CombineSharedValues below.
                string key = ((IEnumerable<int>)GetSharedValue()).Aggregate(string.Empty, (text, code) => text + (char)code);
                // The file is read and decrypted fully into memory and opened from there. The key
                // is the book's own key decrypted with its id, prefix, cache key and the shared
                // value.
                MemorySource memSource = new MemorySource((byte[])DecryptFile(ReadStream(new FileStream(AppDataPath + BoxInt(2178) + GetBookFileName(book), FileMode.Open)), CombineSharedValues(book.Description, string.Concat(new object[] { book.EbookId, PageKeyPrefix, CacheKey, key }))));
                MoonPdfPanel1.Open(memSource, null);
                // In preview, the limit is 20% of the book's pages with integer division. For
                // example, 250 pages gives 50 and 4 pages gives 0.
                if (TR2DmenFcN)
                {
                    lastPage = (book.TotalPage * 20) / 100;
                }

                // The cap applies whatever the mode, so 400 pages gives 80, then 60. Only preview
                // mode reads lastPage.
                if (lastPage > 60)
                {
                    lastPage = 60;
                }
            }
            catch (Exception ex)
            {
                // The report joins the version, the book id and the exception message. The UI then
                // returns to the main grid with the default title.
                _ = MessageBox.Show(Constants.BookNotOpened, Constants.ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);
                ReportError($"{Constants.BookOpenErrorReport}{AppVersion} - {book.EbookId} - {ex.Message}");
                HasPdf = false;
                MainGrid.Visibility = Visibility.Visible;
                ShowPdfBookGrid.Visibility = Visibility.Hidden;
                Title = Constants.BOOK;
            }
            finally
            {
                // The wait cursor is reset whether the open succeeded or failed.
                Cursor = Cursors.Arrow;
            }
        }

        private void OnPdfLoaded(object sender, EventArgs e)
        {
            // A saved position of 0 means none is stored. Any other value is restored through
            // restorePageWorker, off the UI thread.
            int savedPage = LoadReadingPosition(CurrentBookId);
            if (savedPage != 0)
            {
                restorePageWorker.RunWorkerAsync(savedPage);
            }
            else
            {
                // Going to page 1 only sets the page box; the panel is not moved here.
                GoToPage(1);
            }

            LblPdfTotalPage.Content = Constants.PageCountPrefix + MoonPdfPanel1.TotalPages;
            MoonPdfPanel1.Focus();
        }

        private void OnPdfPanelClick(object sender, MouseButtonEventArgs e)
        {
            MoonPdfPanel1.Focus();
        }

        private void OnPdfZoomInClick(object sender, MouseButtonEventArgs e)
        {
            MoonPdfPanel1.ZoomIn();
        }

        private void OnPdfZoomOutClick(object sender, MouseButtonEventArgs e)
        {
            MoonPdfPanel1.ZoomOut();
        }

        private void OnPdfFitPageClick(object sender, MouseButtonEventArgs e)
        {
            MoonPdfPanel1.ZoomToHeight();
        }

        private void OnNextPageClick(object sender, MouseButtonEventArgs e)
        {
            int pageNo;
            // On the last page nothing happens.
            if (MoonPdfPanel1.GetCurrentPageNumber() < MoonPdfPanel1.TotalPages)
            {
                // In preview, the step is allowed only while the next page stays below lastPage.
                // With lastPage 50, moving from page 48 is allowed, but on page 49 the dialog is
                // shown instead.
                if (!TR2DmenFcN || (MoonPdfPanel1.GetCurrentPageNumber() + 1 < lastPage))
                {
                    pageNo = MoonPdfPanel1.GetCurrentPageNumber();
                    // The box is updated to the target page before the panel moves. The preview
                    // check in GoToPage does not trigger here, because the target is already below
                    // lastPage.
                    GoToPage(pageNo + 1);
                    MoonPdfPanel1.GotoNextPage();
                }
                else
                {
                    DialogBox.Visibility = Visibility.Visible;
                }
            }
        }

        private void OnPreviousPageClick(object sender, MouseButtonEventArgs e)
        {
            int pageNo;
            // No preview check is needed, since moving back cannot pass lastPage.
            if (MoonPdfPanel1.GetCurrentPageNumber() > 1)
            {
                pageNo = MoonPdfPanel1.GetCurrentPageNumber();
                GoToPage(pageNo - 1);
                MoonPdfPanel1.GotoPreviousPage();
            }
        }

        private void OnPageKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses can scroll the panel, so the box is re-read from the panel's current
            // page.
            GoToPage(0);
        }

        private void GoToPage(int pageNo)
        {
            // 0 is a sentinel meaning "read the page from the panel".
            if (pageNo == 0)
            {
                pageNo = MoonPdfPanel1.GetCurrentPageNumber();
            }

            TxtPdfCurrentPage.Text = pageNo.ToString();
            // Pending window messages are processed so the new text appears before the limit check
            // may move the panel.
            System.Windows.Forms.Application.DoEvents();
            // In preview mode, reaching or passing lastPage shows the dialog and pulls the view
            // back to lastPage - 1, and the box shows the page the panel is then on.
            if (TR2DmenFcN && pageNo >= lastPage)
            {
                DialogBox.Visibility = Visibility.Visible;
                MoonPdfPanel1.GotoPage(lastPage - 1);
                TxtPdfCurrentPage.Text = MoonPdfPanel1.GetCurrentPageNumber().ToString();
            }
        }

        private void OnPdfMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolling can change the page without a navigation click, so the box and the preview
            // limit are checked again.
            GoToPage(0);
        }

        private void OnPdfMouseMove(object sender, MouseEventArgs e)
        {
            // Mouse moves re-run the same check, so a page reached any other way is still caught.
            GoToPage(0);
        }
        #endregion
    }
}
