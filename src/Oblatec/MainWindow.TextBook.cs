/*
 * Opens a stored book for reading. The book file is decompressed, XOR-decoded in memory and read
 * as a zip archive. The first .xml or .html entry becomes HTML, is converted to XAML and loaded as
 * a FlowDocument, and image entries are then decoded and attached to named images in that
 * document. The document is laid out with the saved viewing mode, font size and color theme,
 * scrolled to the saved reading position, and wired to mouse and selection handlers. On any
 * failure the reader grid is hidden, the main grid is shown again and the error is reported.
 */
using Oblatec.library;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Oblatec.uc;

namespace Oblatec
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Locals are declared before the try so the catch blocks can reach them; any of them may
        /// still be null when an early step throws.
        /// </summary>
        private void LoadBook(library.BookData bookData)
        {
            Stream fs = null;
            Stream memoryStream = null;
            ZipStorer zs = null;
            StreamReader stream1 = null;
            string xaml = null;
            Image placeholder = null;
            Paragraph para = null;

            try
            {
                // The clipboard callback is registered first, and the outer catch stops the
                // monitor again if loading fails.
                ClipboardMonitor.AddCallback(HandleClipboardFormat);

                // HasEpub is reset to false in the outer catch, so it stays true only when the
                // whole load succeeds.
                HasEpub = true;

                // CurrentBookId is set before the file is read because it is part of the XOR key
                // and of the error report.
                CurrentBookId = bookData.EbookId;
                // make visible stackpanel for dispaly book
                MainGrid.Visibility = System.Windows.Visibility.Hidden;
                ShowEpubBookGrid.Visibility = System.Windows.Visibility.Visible;

                // The busy cursor is put back to Arrow in the finally block on every path.
                this.Cursor = System.Windows.Input.Cursors.AppStarting;
                this.Title = bookData.BookTitle;

                // open book file
                fs = new FileStream(AppDataPath + BoxInt(2178) + GetBookFileName(bookData), FileMode.Open);

                // convert file stream to memory stream
                memoryStream = new MemoryStream(library.GZipHelper.StreamToByteArray(library.GZipHelper.Decompress(fs)));
                // The XOR key is the book's key decrypted with the numeric book id, the prefix, the
                // cache key and the shared integers joined without separators. Changing any of these, or
                // the order they are joined in, makes the zip unreadable.
                XorHelper.Run(memoryStream, (string)CombineSharedValues(bookData.Description, string.Concat(new object[] { CurrentBookId, PageKeyPrefix, CacheKey, ((IEnumerable<int>)GetSharedValue()).Aggregate("", (current, t) => current + t) })));

                // open zip stream
                zs = ZipStorer.Open(memoryStream, FileAccess.Read);

                // All archive reading runs in this inner try, so the file, memory stream and zip
                // are closed before an error reaches the outer catch.
                try
                {
                    // read zip file
                    List<ZipStorer.ZipFileEntry> dir = zs.ReadCentralDir();

                    // Look for the text file
                    List<string> imageNames = new List<string>();
                    // The break stops at the first .xml or .html entry in directory order. If
                    // there is none, CurrentDocument keeps its earlier value and imageNames stays
                    // empty.
                    foreach (ZipStorer.ZipFileEntry entry in dir)
                    {
                        var extension = Path.GetExtension(entry.FilenameInZip).ToLower();

                        if (extension == ".xml" || extension == ".html")
                        {
                            var extractedStream = new MemoryStream();

                            // Write out file to 
                            zs.ExtractFile(entry, extractedStream);
                            // The stream is rewound so the reader starts at the first extracted
                            // byte.
                            extractedStream.Seek(0, System.IO.SeekOrigin.Begin);

                            // load text from xml file
                            stream1 = new StreamReader(extractedStream, System.Text.Encoding.GetEncoding("utf-8"));

                            string html;
                            if (TR2DmenFcN)
                                html = ExtractPageText(stream1.ReadToEnd(), bookData.TotalPage, CurrentBookId);
                            else
                                html = WrapHtmlBody(stream1.ReadToEnd());

                            // convert text to xaml
                            xaml = HtmlConverter.HtmlToXamlConverter.ConvertHtmlToXaml(html, true);

                            // ImageNames is read right after the conversion, so it holds the names
                            // that call produced; the image pass uses them to find extra
                            // placeholders.
                            imageNames = HtmlConverter.HtmlToXamlConverter.ImageNames;

                            xaml = NormalizeHtmlSpacing(xaml, bookData.Language);

                            // The XAML text is parsed from UTF-8 bytes, and its root must be a
                            // FlowDocument or the cast throws.
                            CurrentDocument = (System.Windows.Documents.FlowDocument)XamlReader.Load(new MemoryStream(Encoding.UTF8.GetBytes(xaml)));

                            HookHyperlinks(CurrentDocument);
                            break;
                        }
                    }

                    // A second pass over the same directory, made after the document exists, so
                    // images can be matched to named elements in it.
                    foreach (ZipStorer.ZipFileEntry entry in dir)
                    {
                        var extension = Path.GetExtension(entry.FilenameInZip).ToLower();
                        if (extension == null)
                            continue;

                        // The extension was lower-cased, so .JPG and .Png entries match too.
                        if (extension == ".jpg" || extension == ".png" || extension == ".gif")
                        {
                            var extractedStream = new MemoryStream();
                            zs.ExtractFile(entry, extractedStream);
                            extractedStream.Seek(0, System.IO.SeekOrigin.Begin);
                            var bitmap = new BitmapImage();
                            bitmap.BeginInit();
                            bitmap.StreamSource = extractedStream;
                            // OnLoad decodes the whole image during EndInit, so the bitmap no
                            // longer needs the extracted stream once the archive is closed.
                            bitmap.CacheOption = BitmapCacheOption.OnLoad;
                            bitmap.EndInit();

                            // The entry's base name goes through the converter's naming rule so it
                            // matches the element names it gave images in the XAML. A null result
                            // skips the entry.
                            var fileName = HtmlConverter.HtmlToXamlConverter.ToXamlName(Path.GetFileNameWithoutExtension(entry.FilenameInZip));
                            if (fileName == null)
                                continue;

                            var image = (Image)CurrentDocument.FindName(fileName);

                            if (image == null)
                            {
                                // A cover image with no matching element goes at the very start.
                                // The page-break paragraph is inserted first and the cover
                                // container before it, giving cover, break, then the original
                                // first block.
                                if (fileName == "cover")
                                {
                                    var pageBreak = new Paragraph();
                                    pageBreak.BreakPageBefore = true;
                                    CurrentDocument.Blocks.InsertBefore(CurrentDocument.Blocks.FirstBlock, pageBreak);
                                    var coverImage = new Image();
                                    coverImage.Stretch = Stretch.Uniform;
                                    coverImage.Source = bitmap;
                                    BlockUIContainer coverContainer = new BlockUIContainer(coverImage);
                                    CurrentDocument.Blocks.InsertBefore(CurrentDocument.Blocks.FirstBlock, coverContainer);
                                }
                            }
                            else
                            {
                                image.Source = bitmap;
                            }

                            if (imageNames.Count <= 0) continue;

                            // Matching uses containment, not equality, so one bitmap can fill
                            // several placeholders whose names include the file name.
                            foreach (var imageName in imageNames)
                            {
                                if (!imageName.Contains(fileName))
                                    continue;

                                placeholder = (Image)CurrentDocument.FindName(imageName);

                                if (placeholder != null)
                                    placeholder.Source = bitmap;
                            }
                        }
                    }

                    FlowDocumentReader1.ViewingMode = LoadViewingMode();

                    // A book language of fa gives right-to-left flow, and every other language
                    // gives left-to-right.
                    if (bookData.Language == "fa")
                    {
                        FlowDocumentReader1.FlowDirection = FlowDirection.RightToLeft;
                        CurrentDocument.FlowDirection = FlowDirection.RightToLeft;
                    }
                    else
                    {
                        FlowDocumentReader1.FlowDirection = FlowDirection.LeftToRight;
                        CurrentDocument.FlowDirection = FlowDirection.LeftToRight;
                    }

                    // Column width is the reader's current width minus the 20 gap and the two 50
                    // side paddings. For an 800-wide reader that gives 680.
                    CurrentDocument.ColumnWidth = FlowDocumentReader1.ActualWidth - 20 - 100;
                    CurrentDocument.ColumnGap = 20;
                    CurrentDocument.PagePadding = new Thickness(50, 30, 50, 30);
                    CurrentDocument.FontFamily = new System.Windows.Media.FontFamily("b titr,b nazanin");
                    CurrentDocument.FontSize = Properties.Settings.Default.FontSize;
                    // The font-size slider is set to the same saved value so the menu shows the
                    // size in use.
                    SmiFontSize.sldMenu.Value = Properties.Settings.Default.FontSize;
                    // ColorTheme holds the chosen theme as "background|foreground", as
                    // ApplyColorTheme saves it.
                    var theme = (Properties.Settings.Default.ColorTheme).Split('|');
                    // The setting must contain a '|', otherwise theme[1] throws and the load fails
                    // through the catches.
                    ApplyColorTheme(theme[0], theme[1], true);
                    CurrentDocument.LineHeight = 40;
                    CurrentDocument.Cursor = Cursors.Arrow;

                    // The document is handed to the reader only after all its layout properties
                    // are set.
                    FlowDocumentReader1.Document = CurrentDocument;

                    // The saved position is a symbol offset from the content start. Zero means
                    // none is stored, and the book opens at its beginning.
                    var startSearch = LoadReadingPosition(CurrentBookId);
                    // Restoring the position is best-effort, and any exception is swallowed so the
                    // book still opens.
                    try
                    {
                        if (startSearch != 0)
                        {
                            // GetPositionAtOffset returns null for an offset past the content,
                            // which leaves the view at the start.
                            TextPointer start = FlowDocumentReader1.Document.ContentStart.GetPositionAtOffset(startSearch);

                            if (start != null)
                            {
                                // The position's enclosing paragraph is scrolled into view. It is
                                // null when the position is not inside a paragraph.
                                para = (Paragraph)start.Paragraph;

                                if (para != null)
                                    para.BringIntoView();
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Handlers are attached only after the document is fully built and shown.
                    CurrentDocument.MouseLeftButtonDown += new MouseButtonEventHandler(OnDocumentMouseLeftButtonDown);
                    CurrentDocument.MouseRightButtonDown += new MouseButtonEventHandler(OnDocumentMouseRightButtonDown);
                    CurrentDocument.MouseLeftButtonUp += new MouseButtonEventHandler(CollapseLongSelection);
                    CurrentDocument.MouseMove += new MouseEventHandler(ReleaseMouseButton);
                    FlowDocumentReader1.Selection.Changed += new EventHandler(OnReaderSelectionChanged);
                }
                catch (Exception)
                {
                    fs.Flush();
                    fs.Close();
                    memoryStream.Flush();
                    memoryStream.Close();
                    zs.Flush();
                    zs.Close();
                    // The outer catch reports the failure once and hides the reader; the Close
                    // calls below are not reached.
                    throw;
                }

                // On success the archive and streams are closed; the document and OnLoad bitmaps
                // no longer need them.
                fs.Flush();
                fs.Close();
                memoryStream.Flush();
                memoryStream.Close();
                zs.Flush();
                zs.Close();
            }
            catch (Exception ex)
            {
                // The book file is released whatever failed after it was opened.
                fs?.Close();
                // report error
                MessageBox.Show(Constants.BookNotOpened, Constants.ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None, MessageBoxOptions.RightAlign);

                // The report carries AppVersion, the book id and the exception message.
                ReportError(string.Concat(new object[] { "Date = ", AppVersion, " Book Name = ", CurrentBookId, " ERROR = ", ex.Message }));

                HasEpub = false;
                ClipboardMonitor.Stop();

                // back to front
                MainGrid.Visibility = System.Windows.Visibility.Visible;
                ShowEpubBookGrid.Visibility = System.Windows.Visibility.Hidden;
                this.Title = "oblatec book reader";
            }
            finally
            {
                // Runs after success and after the outer catch alike.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Used for books opened whole, not as a preview. It appends a viewport meta tag and a
        /// marker div to the existing body and keeps all of its content. When there is no body
        /// element, the parsed input is returned as it was.
        /// </summary>
        private string WrapHtmlBody(string input)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(input);

            // Only the first body gets the extra markup. Appending after its InnerHtml keeps the
            // book's content ahead of the marker div.
            var bodies = doc.DocumentNode.SelectNodes("//body");
            if (bodies != null)
            {
                input = "";
                input += "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0, maximum-scale=2.0, user-scalable=no\" />";
                input += "<text>";
                input += "<div id=\"#fof\"></div>";
                input += "</text>";

                var body = bodies[0];
                body.InnerHtml = body.InnerHtml + input;
            }

            // Returns the whole parsed document's HTML, not just the body.
            return (doc.DocumentNode.OuterHtml);
        }

        /// <summary>
        /// Caps selections at 500 characters of plain text: 501 characters collapse to an empty
        /// selection at the start, while 500 are kept.
        /// </summary>
        private void OnReaderSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (FlowDocumentReader1.Selection != null)
                {
                    TextPointer start = FlowDocumentReader1.Selection.Start;
                    TextPointer end = FlowDocumentReader1.Selection.End;

                    if (new TextRange(start, end).Text.Length > 500)
                    {
                        FlowDocumentReader1.Selection.Select(start, start);
                    }
                }
            }
            catch
            {
                // A failure while checking the selection is only traced, so the selection is left
                // as it is.
                UtilityHelper.NTrace("FlowDocumentReader1_SelectionChanged");
            }
        }

        /// <summary>
        /// Builds a shortened body. Top-level body children are copied in order until their counted
        /// text reaches a limit derived from page. Then fixed marker markup and a styled div are
        /// appended, and the result replaces the body's content. The chars argument only sets that
        /// div's px font-size.
        /// </summary>
        string ExtractPageText(string input, int page, int chars)
        {
            int min = page;

            // Integer division gives 800 characters per full ten pages, capped at 15000. For
            // example, 95 pages give 9*800 = 7200, and 190 pages give 15200, cut to 15000. Fewer
            // than 10 pages give 0, so the loop stops before copying anything.
            int divsize = min / 10 * 800;
            if (divsize > 15000)
                divsize = 15000;

            int textcharnum = 0;

            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(input);

            // input is reused as the output buffer from here on.
            input = "";

            var images = doc.DocumentNode.SelectNodes("//body");

            if (images != null)
            {
                foreach (var item in images[0].ChildNodes)
                {
                    if (item == null)
                        continue;

                    // The limit is checked before each child, so the child that crosses it is
                    // still copied whole.
                    if (textcharnum >= divsize)
                        break;

                    // An img without children is counted but not copied. When it has children,
                    // they are copied one by one under the same limit instead of the img itself.
                    if (item.Name == "img")
                    {
                        if (item.ChildNodes.Count > 0)
                        {
                            foreach (var ch in item.ChildNodes)
                            {
                                if (textcharnum >= divsize)
                                    break;

                                // The counted length leaves out &nbsp; entities, newlines and
                                // tabs, so spacing does not use up the limit.
                                textcharnum += ch.WriteContentTo().Replace("&nbsp;", "").Replace("\n", "").Replace("\t", "").Length;
                                input += ch.OuterHtml;
                            }
                            continue;
                        }

                        textcharnum += item.WriteContentTo().Replace("&nbsp;", "").Replace("\n", "").Replace("\t", "").Length;
                    }
                    else
                    {
                        textcharnum += item.WriteContentTo().Replace("&nbsp;", "").Replace("\n", "").Replace("\t", "").Length;
                        input += item.OuterHtml;
                    }
                }

                input += "<div id=\"#welrerexpostext\" />";
                input += "<div id=\"#fof\" />";
                input += "]]></text></div>";
                input = input + "<div style=\"font-size:" + chars + "px\">";

                // The body's content is replaced; without a body element, the parsed input is
                // returned unchanged.
                images[0].InnerHtml = input;
            }

            return (doc.DocumentNode.OuterHtml);
        }
    }
}
