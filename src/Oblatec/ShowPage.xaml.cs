using System.Windows;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for ShowPage.xaml: the page at the given address. Callers set the size.
    /// </summary>
    public partial class ShowPage : Window
    {
        public ShowPage(string url)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            Browser.Navigate(url);
        }
    }
}
