/*
 * Runs the reader window's update check, error reporting, input blocking, cover and contents
 * navigation, and font size changes. FetchUpdateInfo and OnCheckForUpdateCompleted have the
 * signatures of a BackgroundWorker's work and completion handlers: the first stores the fetched
 * text in e.Result, and the second parses it into dialogs and a clickable label. The label's link
 * is kept in PendingUrl until OnLinkMouseUp opens it. Failures go to ReportError, which hands an
 * encrypted message to ReportWorker; SendErrorReport sends it as part of a request URL. Accepted
 * announcement ids and the font size are kept in the settings object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32.SafeHandles;
using MoonPdfLib;
using HtmlAgilityPack;
using Http;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Timers.Timer;

namespace Oblatec
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Moves forward from the given TextPointer until i positions have been counted
        /// </summary>
        static TextPointer FindTextPointer(object start, int count)
        {
            // A step is counted only when the symbol behind the pointer is text or nothing, so
            // element tags are passed without counting. A count of 0 returns start unchanged.
            var hyperlinkStart = (TextPointer)start;
            var j = 0;
            while (j < count && hyperlinkStart != null)
            {
                if (hyperlinkStart.GetPointerContext(LogicalDirection.Backward) == TextPointerContext.Text
                    || hyperlinkStart.GetPointerContext(LogicalDirection.Backward) == TextPointerContext.None)
                    j++;
                // At the end of the content, the last valid pointer is returned instead of
                // stepping past it to null.
                if (hyperlinkStart.GetPositionAtOffset(1, LogicalDirection.Forward) == null)
                    return hyperlinkStart;
                hyperlinkStart = hyperlinkStart.GetPositionAtOffset(1, LogicalDirection.Forward);
            }
            return hyperlinkStart;
        }

        void ReleaseMouseButton(object sender, MouseEventArgs e)
        {
            // Acts only while the left button is held, so a move with the button up sends nothing.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                MouseEvent(0x0004, 0, 0, 0, 0);
        }
        /// <summary>
        /// Deactive any default shortcut of keyboard for FlowDocumentReader
        /// </summary>
        void HandleKeyboardShortcuts(object sender, KeyEventArgs e)
        {
            // Reads the live keyboard state instead of e.Key. Print alone, or either Ctrl key with
            // C, X, P or A, is swallowed whichever key raised the event.
            if (Keyboard.IsKeyDown(Key.Print)
                || ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    && (Keyboard.IsKeyDown(Key.C) || Keyboard.IsKeyDown(Key.X) || Keyboard.IsKeyDown(Key.P) || Keyboard.IsKeyDown(Key.A))))
                e.Handled = true;
        }
        /// <summary>
        /// When Oblatec started for check new update,we call this BackgroundWorker
        /// </summary>
        void FetchUpdateInfo(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The request has two form fields, the second carrying AppVersion. The fetched
                // text becomes e.Result for the completion handler.
                var fetcher = new WebResourceFetcher((string)BoxInt(2714));
                AddFormField(fetcher, BoxInt(2766), BoxInt(7802));
                AddFormField(fetcher, BoxInt(2818), (string)BoxInt(2824) + AppVersion);
                e.Result = FetchContent(fetcher);
            }
            catch (Exception ex) { ReportError((string)BoxInt(7812) + AppVersion + (string)BoxInt(3658) + ex.Message); }
        }
        /// <summary>
        /// When Oblatec started for check new update,this method deserializing BackgroundWorker result
        /// </summary>
        void OnCheckForUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A failed fetch leaves the result null, so nothing is shown.
                if (e.Result != null)
                {
                    var s = new DataContractJsonSerializer(typeof(CheckForUpdateResult));
                    // The JSON text is read as UTF-8 bytes into CheckForUpdateResult.
                    var ms = new MemoryStream(Encoding.UTF8.GetBytes(e.Result.ToString()));
                    var t = (CheckForUpdateResult)s.ReadObject(ms);
                    if (t.sm == (string)BoxInt(2008) && !GetMessagesList(GetSettings()).Split(new[] { (string)BoxInt(3658) }, StringSplitOptions.None).Contains(t.mi))
                    {
                        // The server supplies text and title. Button and icon names that aren't
                        // recognised fall back to OK and None.
                        var x = MessageBox.Show(t.mc, t.mt, ParseMessageButtons(t.mbb), ParseMessageIcon(t.mbi), MessageBoxResult.None, MessageBoxOptions.RightAlign);
                        // Only Yes or OK records the id. No, Cancel or closing the dialog leaves
                        // it unrecorded, so it appears again on the next check.
                        if (x == MessageBoxResult.Yes || x == MessageBoxResult.OK)
                        {
                            var settings = GetSettings();
                            // Ids are appended with a separator, so the list grows with every
                            // accepted announcement and is split on it to match whole ids.
                            SetMessagesList(settings, GetMessagesList(settings) + t.mi + (string)BoxInt(3658));
                            // A null mu passes this test, but OpenInBrowser rejects it.
                            if (t.mu != "")
                                OpenInBrowser(t.mu);
                        }
                    }
                    else if (t.savm == (string)BoxInt(2008) && t.av != AppVersion)
                    {
                        var avmc = MessageBox.Show(t.avmc, t.avmt,
                            MessageBoxButton.YesNo, MessageBoxImage.Exclamation,
                            MessageBoxResult.None, MessageBoxOptions.RightAlign);
                        // The version dialog is reached only when the announcement branch was not
                        // taken, including when its id was already seen.
                        if (avmc == MessageBoxResult.Yes && t.avmu != "")
                            OpenInBrowser(t.avmu);
                    }
                    // The label is set independently of the dialogs, so a dialog and a label can
                    // both appear. The link saved in PendingUrl is opened later by OnLinkMouseUp.
                    if (t.sml == (string)BoxInt(2008))
                    {
                        LblMessege.Visibility = Visibility.Visible;
                        TbMessege.Text = t.mlt;
                        PendingUrl = t.mlu;
                    }
                    else if (t.savml == (string)BoxInt(2008) && t.av != AppVersion)
                    {
                        LblMessege.Visibility = Visibility.Visible;
                        TbMessege.Text = t.avmlt;
                        PendingUrl = t.avmlu;
                    }
                }
            }
            catch (Exception ex) { ReportError((string)BoxInt(7838) + AppVersion + (string)BoxInt(3658) + ex.Message); }
        }
        /// <summary>
        /// Null or unrecognised names give OK.
        /// </summary>
        MessageBoxButton ParseMessageButtons(string messageBoxButton)
        {
            if (messageBoxButton == null)
                return MessageBoxButton.OK;
            if (messageBoxButton == (string)BoxInt(7864))
                return MessageBoxButton.OK;
            if (messageBoxButton == (string)BoxInt(7872))
                return MessageBoxButton.OKCancel;
            if (messageBoxButton == (string)BoxInt(7892))
                return MessageBoxButton.YesNo;
            if (messageBoxButton == (string)BoxInt(7906))
                return MessageBoxButton.YesNoCancel;
            return MessageBoxButton.OK;
        }

        /// <summary>
        /// Null or unrecognised names give None.
        /// </summary>
        MessageBoxImage ParseMessageIcon(string messageBoxImage)
        {
            if (messageBoxImage == null)
                return MessageBoxImage.None;
            if (messageBoxImage == (string)BoxInt(7932))
                return MessageBoxImage.None;
            if (messageBoxImage == (string)BoxInt(7944))
                return MessageBoxImage.Hand;
            if (messageBoxImage == (string)BoxInt(7958))
                return MessageBoxImage.Asterisk;
            if (messageBoxImage == (string)BoxInt(7984))
                return MessageBoxImage.Exclamation;
            if (messageBoxImage == (string)BoxInt(8002))
                return MessageBoxImage.Question;
            return MessageBoxImage.None;
        }
        /// <summary>
        /// Run DefaultBrowser if somone have clicked button in Oblatec
        /// </summary>
        void OnLinkMouseUp(object sender, MouseButtonEventArgs e)
        {
            // PendingUrl stays null until the label is filled, and OpenInBrowser ignores that.
            OpenInBrowser(PendingUrl);
        }

        static void OpenInBrowser(string url)
        {
            Uri uri;
            // Only absolute http or https addresses are opened; anything else is ignored without
            // notice.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(uri.AbsoluteUri);
        }
        /// <summary>
        /// Send Oblatec error message
        /// </summary>
        /// <param name="message">The error message </param>
        void ReportError(string message)
        {
            // Reports are dropped, not queued, when offline or when a report is still being sent.
            if (!IsNetworkAvailable())
                return;
            if (!ReportWorker.IsBusy)
                ReportWorker.RunWorkerAsync(EncryptText(message, Enumerable.Aggregate((IEnumerable<int>)GetSharedValue(), "", FuncCache.Appender.AppendLetter)));
        }
        /// <summary>
        /// Check for Oblatec Version
        /// </summary>
        void CheckForUpdate()
        {
            // Skipped when offline or when a check is already running.
            if (!IsNetworkAvailable())
                return;
            if (!UpdateWorker.IsBusy)
                UpdateWorker.RunWorkerAsync((string)BoxInt(2824) + AppVersion);
        }

        void SendErrorReport(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The encrypted text is URL-encoded and appended to the base address. The response
                // is read in a fixed encoding.
                var request = (HttpWebRequest)WebRequest.Create((string)BoxInt(8022) + EncodeForUrl(e.Argument.ToString()));
                SetUserAgent(request, BoxInt(3880));
                ReadResponse(new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.GetEncoding((string)BoxInt(5068))));
            }
            catch { }
        }
        /// <summary>
        /// Open the menu of coverpage and tocpage
        /// </summary>
        void OnCoverImageClick(object sender, MouseButtonEventArgs e)
        {
            // The contents entry is enabled only when the document has the named contents element.
            CmiToc.IsEnabled = CurrentDocument.FindName((string)BoxInt(8088)) != null;
            CmCoverToc.PlacementTarget = BtnCoverToc;
            CmCoverToc.IsOpen = true;
        }
        /// <summary>
        /// Go to coverpage or tocpage In FlowDocumentReader
        /// </summary>
        void OnTocItemClick(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag chooses the target. Tags that match neither name do nothing.
            var hyperlink = ((MenuItem)sender).Tag.ToString();
            if (hyperlink == null)
                return;
            if (hyperlink == (string)BoxInt(8132))
            {
                // The cover is taken to be the document's first block.
                CurrentDocument.Blocks.FirstBlock.BringIntoView();
                return;
            }
            if (hyperlink == (string)BoxInt(8146))
            {
                try
                {
                    // A named element that is not a Hyperlink is ignored, and any error while
                    // scrolling is swallowed.
                    var o = CurrentDocument.FindName((string)BoxInt(8088)) as Hyperlink;
                    if (o != null)
                        o.BringIntoView();
                }
                catch { }
            }
        }
        /// <summary>
        /// Change the Fontsize and save it in Settings class
        /// </summary>
        void ChangeFlowDocumentFontSize(object sender, EventArgs e)
        {
            var fontSize = GetFontSizeValue(sender);
            FlowDocumentReader1.Document.FontSize = fontSize;
            // Settings are written only when the size actually changes, so repeating the same size
            // does not save again.
            if (!GetFontSizeSetting(GetSettings()).Equals(fontSize))
            {
                SetFontSizeSetting(GetSettings(), fontSize);
                SaveSettings(GetSettings());
            }
        }
    }
}
