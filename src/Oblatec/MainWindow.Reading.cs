/*
 * Handles the reading side of the main window. It stores the flow reader's page or two-page mode
 * in application settings and routes hyperlinks inside an opened flow document. It also refreshes
 * the book list on search or selection, closes a book, and remembers where each book was left.
 * Reading positions live in one settings string of "id:place" entries joined by ';'.
 * SaveReadingState writes or clears an entry through the helper methods, and LoadReadingPosition
 * reads it back. The place is a symbol offset from the content start for a flow book, and a page
 * number for a PDF.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region -Opening-
        /// <summary>
        /// Turns the stored text back into a viewing mode. An empty, missing or unrecognised value
        /// gives Page, so Scroll is never restored from settings.
        /// </summary>
        FlowDocumentReaderViewingMode LoadViewingMode()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.FdrViewingMode))
            {
                return FlowDocumentReaderViewingMode.Page;
            }
            string mode = Properties.Settings.Default.FdrViewingMode;
            if (mode == null)
            {
                return FlowDocumentReaderViewingMode.Page;
            }
            if (mode == "ViewingModePage")
            {
                return FlowDocumentReaderViewingMode.Page;
            }
            if (mode == "ViewingModeTwoPage")
            {
                return FlowDocumentReaderViewingMode.TwoPage;
            }
            return FlowDocumentReaderViewingMode.Page;
        }
        /// <summary>
        /// Any mode other than TwoPage, Scroll included, is stored as "ViewingModePage", so only
        /// Page and TwoPage survive a save and load. The setting is written to disk at once.
        /// </summary>
        void SaveViewingMode()
        {
            string mode = "ViewingModePage";
            var viewingMode = FlowDocumentReader1.ViewingMode;
            if (viewingMode == FlowDocumentReaderViewingMode.Page)
            {
                mode = "ViewingModePage";
            }
            else if (viewingMode == FlowDocumentReaderViewingMode.TwoPage)
            {
                mode = "ViewingModeTwoPage";
            }
            Properties.Settings.Default.FdrViewingMode = mode;
            Properties.Settings.Default.Save();
        }
        void HookHyperlinks(FlowDocument document)
        {
            // Walking the whole logical tree finds hyperlinks nested at any depth, such as inside
            // a paragraph within a section. Each call adds one more subscription per link.
            var links = EnumerateDescendants(document).OfType<Hyperlink>();
            foreach (var item in links)
            {
                item.RequestNavigate += OnRequestNavigate;
            }
        }
        /// <summary>
        /// Yields descendants lazily in depth-first pre-order, each node before its own children.
        /// Logical children can include plain objects such as text strings, so only dependency
        /// objects are kept and recursed into.
        /// </summary>
        static IEnumerable<DependencyObject> EnumerateDescendants(DependencyObject root)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                yield return child;
                foreach (var descendant in EnumerateDescendants(child))
                {
                    yield return descendant;
                }
            }
        }
        /// <summary>
        /// Routes a link in one of three ways: as a web address, as the page-info dialog, or by
        /// scrolling to a named element in the current document.
        /// </summary>
        private void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e.Uri.OriginalString.StartsWith("bookmark."))
            {
                // Such a link is a web address without its scheme, and only as one is it opened.
                OpenInBrowser("http://" + e.Uri.OriginalString);
            }
            else
            {
                try
                {
                    // Removes "LinkPrefix" wherever it appears. For example, "LinkPrefixChapter3"
                    // becomes "Chapter3", and that name is then looked up.
                    string target = e.Uri.OriginalString.Replace("LinkPrefix", "");
                    if (target == "PageInfoLink")
                    {
                        OpenPageInfoDialog();
                    }
                    else
                    {
                        // A Run with the name is tried first, then a Span, and if neither exists
                        // an element named "DefaultAnchor". If nothing is found, the view stays
                        // where it is. Any exception during lookup or scrolling is swallowed.
                        var run = CurrentDocument.FindName(target) as Run;
                        if (run != null)
                        {
                            run.BringIntoView();
                        }
                        else
                        {
                            var span = CurrentDocument.FindName(target) as Span;
                            if (span != null)
                            {
                                span.BringIntoView();
                            }
                            else
                            {
                                run = CurrentDocument.FindName("DefaultAnchor") as Run;
                                if (run != null)
                                {
                                    run.BringIntoView();
                                }
                            }
                        }
                    }
                }
                catch { }
            }
            // Marks every link as handled, whether or not a target was found, so the reader does
            // not attempt its own navigation.
            e.Handled = true;

        }

        #endregion
        #region -searching-
        private void OnSearchClick(object sender, RoutedEventArgs e)
        {
            ApplySearch();
        }

        /// <summary>
        /// Runs on every key release, arrow and modifier keys included, so the list is rebuilt per
        /// keystroke.
        /// </summary>
        private void OnSearchKeyUp(object sender, KeyEventArgs e)
        {
            ApplySearch();
        }

        /// <summary>
        /// The text is stored in searchText before RefreshBookList runs.
        /// </summary>
        void ApplySearch()
        {
            searchText = TxtSearch.Text;
            RefreshBookList();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes raised while the window is still being built are ignored, so
            // initialisation triggers neither a refresh nor a login prompt.
            if (!IsLoaded)
            {
                return;
            }

            if (IsSignedIn)
            {
                RefreshBookList();
            }
            else
            {
                ShowLoginDialog();
            }
        }

        #endregion

        #region -Links-
        /// <summary>
        /// Each of these handlers passes a fixed address to Process.Start.
        /// </summary>
        private void OnSectionOneClick(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.site.example/section-one");
        }

        private void OnSectionTwoClick(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.site.example/section-two");
        }

        private void OnSectionThreeClick(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.site.example/section-three");
        }

        private void OnAboutClick(object sender, RoutedEventArgs e)
        {
            About about = new About();
            // ShowDialog blocks until the About window is closed.
            about.ShowDialog();
        }

        private void OnSiteLinkMouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("https://www.site.example/");
        }

        private void OnSyncImageClick(object sender, MouseButtonEventArgs e)
        {
            StartSync();
        }
        #endregion

        #region -Closing-
        private void OnCloseBookClick(object sender, MouseButtonEventArgs e)
        {
            // The position must be saved first, while HasEpub and HasPdf still tell which kind of
            // book is open. Clearing them earlier would make SaveReadingState do nothing.
            SaveReadingState();
            StopClipboardMonitor();
            HasEpub = false;
            HasPdf = false;
            TR2DmenFcN = false;
            MainGrid.Visibility = Visibility.Visible;
            ShowEpubBookGrid.Visibility = Visibility.Hidden;
            ShowPdfBookGrid.Visibility = Visibility.Hidden;
            this.Title = "کتابره - بازیافت کتابهای کشورهای عضو اکو";
        }

        #endregion



        #region -small saving place system-
        /// <summary>
        /// Only the open book kind is handled. With neither flag set, nothing is saved.
        /// </summary>
        void SaveReadingState()
        {
            if (HasEpub)
            {
                SaveViewingMode();
                // In Scroll mode the book's entry is removed instead of saved, so
                // LoadReadingPosition later yields 0 for it.
                if (FlowDocumentReader1.ViewingMode == FlowDocumentReaderViewingMode.Scroll)
                {
                    RemoveReadingPosition(CurrentBookId);
                    return;
                }
                try
                {
                    // PageNumber counts from 1 but GetPage counts from 0. For example, page 5 is
                    // fetched as GetPage(4), and the position is that page's first content
                    // position. Failures are swallowed and leave the old entry unchanged.
                    var paginator = ((IDocumentPaginatorSource)CurrentDocument).DocumentPaginator as DynamicDocumentPaginator;
                    if (paginator != null)
                    {
                        var curRead = paginator.GetPagePosition(paginator.GetPage(FlowDocumentReader1.PageNumber - 1)) as TextPointer;
                        if (curRead != null)
                        {
                            // The offset counts symbols from the start of the content and is the
                            // value stored for a flow book.
                            int place = FlowDocumentReader1.Document.ContentStart.GetOffsetToPosition(curRead);
                            SaveReadingPosition(CurrentBookId, place);
                        }
                    }
                }
                catch { }
            }
            else if (HasPdf)
            {
                SaveReadingPosition(CurrentBookId, MoonPdfPanel1.GetCurrentPageNumber());
            }

        }


        /// <summary>
        /// Replaces or appends one entry. For example, with history "3:120;7:45", id 7 and place
        /// 60, the entry becomes "7:60" and the result is "3:120;7:60". Id 9 would instead give
        /// "3:120;7:45;9:60". An empty history becomes a single entry. The match includes the
        /// colon, so id 7 never matches "17:5". Only the first matching entry is changed.
        /// </summary>
        void SaveReadingPosition(int BookId, int Place)
        {
            string[] s;
            try
            {
                bool found = false;
                if (string.IsNullOrEmpty(Properties.Settings.Default.BooksHistory))
                {
                    found = true;
                    s = new string[] { BookId + ":" + Place };
                }
                else
                {
                    s = Properties.Settings.Default.BooksHistory.Split(';');
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i].StartsWith(BookId + ":"))
                        {
                            found = true;
                            s[i] = BookId + ":" + Place;
                            break;
                        }
                    }
                }
                // Every entry is followed by ';', leaving a trailing separator that the Trim below
                // removes.
                string newOne = s.Aggregate("", (s1, s2) => s1 + s2 + ";");
                if (!found)
                {
                    newOne = newOne + BookId + ":" + Place;
                }

                Properties.Settings.Default.BooksHistory = newOne.Trim(';');
                Properties.Settings.Default.Save();
            }
            catch { }

        }
        /// <summary>
        /// Returns the stored place, for example 60 for id 7 in "3:120;7:60". The result is 0 when
        /// the history is empty, the id is absent, or the number fails to parse.
        /// </summary>
        int LoadReadingPosition(int BookId)
        {
            string[] s = new string[] { };
            int place = 0;
            try
            {
                if (!string.IsNullOrEmpty(Properties.Settings.Default.BooksHistory))
                {
                    s = Properties.Settings.Default.BooksHistory.Split(';');
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i].StartsWith(BookId + ":"))
                        {
                            place = int.Parse(s[i].Split(':')[1]);
                            break;
                        }
                    }
                }
            }
            catch { }

            return place;
        }

        /// <summary>
        /// Drops every entry for the id. For example, removing id 3 from "3:120;7:60" leaves
        /// "7:60". An empty history leaves settings untouched.
        /// </summary>
        void RemoveReadingPosition(int BookId)
        {
            try
            {
                string newOne = "";
                if (!string.IsNullOrEmpty(Properties.Settings.Default.BooksHistory))
                {
                    newOne = Properties.Settings.Default.BooksHistory.Split(';').Where(i => !i.StartsWith(BookId + ":")).Aggregate(newOne, (s1, s2) => s1 + s2 + ";");

                    Properties.Settings.Default.BooksHistory = newOne.Trim(';');
                    Properties.Settings.Default.Save();
                }

            }
            catch { }

        }
        #endregion

        /// <summary>
        /// Marking the press handled stops it from travelling further along its route.
        /// </summary>
        private void OnDocumentMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OnDocumentMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A selection longer than 300 characters is replaced by the range between offsets 1 and 2
        /// from the content start. Shorter selections are kept. Errors are swallowed, which leaves
        /// the selection as it was.
        /// </summary>
        private void CollapseLongSelection(object sender, MouseButtonEventArgs e)
        {
            if (FlowDocumentReader1.Selection == null)
            {
                return;
            }
            if (FlowDocumentReader1.Selection.Text.Length <= 300)
            {
                return;
            }
            try
            {
                var selection = FlowDocumentReader1.Selection;
                var start = FlowDocumentReader1.Document.ContentStart;
                TextPointer from = start.GetPositionAtOffset(1);
                TextPointer to = start.GetPositionAtOffset(2);
                selection.Select(from, to);
            }
            catch { }
        }
    }
}
