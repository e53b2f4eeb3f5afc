// Stand-in for the outside PDF renderer (its WPF panel and its in-memory source), which no
// registry here serves. It renders nothing: it counts the pages in the PDF bytes it is given,
// keeps the current page within them, shows which page it is on and raises PdfLoaded once Open
// has returned. It takes focus and the mouse over its whole area.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Media;

namespace MoonPdfLib
{
    public interface IPdfSource
    {
    }

    public class MoonPdfPanel : UserControl
    {
        private readonly TextBlock pageText = new TextBlock();
        private readonly ScaleTransform scale = new ScaleTransform();
        private int currentPage = 1;

        public MoonPdfPanel()
        {
            pageText.LayoutTransform = scale;
            Content = pageText;
            Focusable = true;
            Background = Brushes.Transparent;
        }

        public event EventHandler PdfLoaded;

        public int TotalPages { get; private set; }

        // Only in-memory sources are used, and no password.
        public void Open(IPdfSource source, string password)
        {
            string text = Encoding.GetEncoding("iso-8859-1").GetString(((MuPdf.MemorySource)source).Bytes);
            // Every page object carries /Type /Page; the \b leaves out the /Pages tree nodes.
            TotalPages = Regex.Matches(text, @"/Type\s*/Page\b").Count;
            GotoPage(1);
            // The caller finishes its own setup after Open, so the load is reported after it.
            Dispatcher.BeginInvoke(new Action(() => PdfLoaded?.Invoke(this, EventArgs.Empty)));
        }

        public int GetCurrentPageNumber()
        {
            return currentPage;
        }

        public void GotoPage(int page)
        {
            currentPage = Math.Max(1, Math.Min(page, TotalPages));
            pageText.Text = "صفحه " + currentPage + " از " + TotalPages;
        }

        public void GotoNextPage() => GotoPage(currentPage + 1);

        public void GotoPreviousPage() => GotoPage(currentPage - 1);

        public void ZoomIn() => SetScale(scale.ScaleX * 1.25);

        public void ZoomOut() => SetScale(scale.ScaleX / 1.25);

        public void ZoomToHeight() => SetScale(1);

        private void SetScale(double value)
        {
            scale.ScaleX = value;
            scale.ScaleY = value;
        }
    }
}

namespace MoonPdfLib.MuPdf
{
    public class MemorySource : IPdfSource
    {
        public MemorySource(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }
    }
}
