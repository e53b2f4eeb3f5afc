using System.Windows;

namespace Oblatec
{
    /// <summary>
    /// App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
