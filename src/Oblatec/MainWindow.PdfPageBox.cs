/*
 * Drives the page-number text box and related window events of a PDF viewer. On Return, the typed
 * number is parsed and checked against MoonPdfPanel1.TotalPages. When TR2DmenFcN is set and the
 * page is at or past lastPage, DialogBox is shown instead; otherwise the panel navigates and
 * AfterPageEntered runs. A background worker waits briefly and then restores a saved page on the
 * UI thread. The remaining handlers close or confirm the dialog, react to window activation, and
 * stop clipboard monitoring on close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Oblatec
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reacts only to Return; any parse failure (empty, non-numeric or overflowing text) lands
        /// in the catch, which resets the box to the panel's current page.
        /// </summary>
        private void PageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                try
                {
                    var newPageNo = Convert.ToInt32(this.TxtPdfCurrentPage.Text);

                    // The valid range is 1..TotalPages; with 10 pages, typing 0 or 11 restores the
                    // displayed number without navigating.
                    if (newPageNo <= 0 || newPageNo > this.MoonPdfPanel1.TotalPages)
                    {
                        this.TxtPdfCurrentPage.Text = this.MoonPdfPanel1.GetCurrentPageNumber().ToString();
                        return;
                    }

                    // In this case the box keeps the typed text and the panel stays on its current
                    // page.
                    if (TR2DmenFcN && newPageNo >= lastPage)
                    {
                        DialogBox.Visibility = Visibility.Visible;
                        return;
                    }

                    this.MoonPdfPanel1.GotoPage(newPageNo);
                    AfterPageEntered();
                }
                catch
                {
                    this.TxtPdfCurrentPage.Text = this.MoonPdfPanel1.GetCurrentPageNumber().ToString();
                }
            }
        }

        private void PageBox_Loaded(object sender, RoutedEventArgs e)
        {
            this.TxtPdfCurrentPage.SelectAll();
        }

        /// <summary>
        /// The first click only focuses the box and marks the event handled, so it is not processed
        /// further.
        /// </summary>
        private void PageBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.TxtPdfCurrentPage.IsKeyboardFocusWithin)
            {
                this.TxtPdfCurrentPage.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs off the UI thread; the 100 ms pause delays navigation, and the argument passes
        /// through unchanged as the result.
        /// </summary>
        private void RestorePageWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(100);

            e.Result = e.Argument;
        }

        private void RestorePageWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A null or non-int result makes this cast throw, which sends both navigation
                // calls to page 1.
                var pageNo = (int)e.Result;

                GoToPage(pageNo);
                this.MoonPdfPanel1.GotoPage(pageNo);
            }
            catch
            {
                GoToPage(1);
                this.MoonPdfPanel1.GotoPage(1);
            }
        }

        private void CloseDialog_Click(object sender, RoutedEventArgs e)
        {
            DialogBox.Visibility = Visibility.Collapsed;
        }

        private void DialogOk_Click(object sender, RoutedEventArgs e)
        {
            DialogBox.Visibility = Visibility.Collapsed;

            // Decodes a fixed Base64 string as UTF-8, appends CurrentBookId, and passes the
            // combined string to Process.Start.
            Process.Start(Encoding.UTF8.GetString(Convert.FromBase64String("aHR0cHM6Ly9oYWt5dWJhay5nbGl0Y2gubWUvcmVsZWFzZS8=")) + this.CurrentBookId);
        }

        private void DialogBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops clicks on the dialog from reaching elements behind
            // it.
            e.Handled = true;
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Runs on every activation while either flag is true.
            if (HasEpub || TR2DmenFcN)
            {
                OnActivatedWithOpenBook();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            StopClipboardMonitor();
        }
    }
}
