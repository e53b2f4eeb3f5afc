using System.Reflection;
using System.Windows;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for About.xaml: the program's name and version.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            LblProductName.Content = name.Name;
            LblVersion.Content = "نسخه " + name.Version;
        }
    }
}
