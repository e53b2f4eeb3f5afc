/*
 * A WPF binding converter that turns an image URL into a local file path and downloads the file
 * into DownloadFolder the first time it is needed. Convert hands the value to ConvertInner, which
 * returns the cached path. It returns a fixed lookup string when there is no network or any step
 * throws. ConvertBack returns null, so the binding works in one direction only.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Controls.Primitives;
using System.Web;
using System.Windows.Data;
using System.Runtime.CompilerServices;

namespace Oblatec.library
{
    public class ImageDownloader : IValueConverter
    {
        /// <summary>
        /// The folder is joined directly with the file name, so it needs a trailing separator. A
        /// folder "C:\cache\" and a URL ending in "/img/a.png" give "C:\cache\a.png".
        /// </summary>
        public static object DownloadFolder = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertInner((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ConvertInner(string path)
        {
            try
            {
                string name = Path.GetFileName(path);
                // Files are cached by file name alone, so two URLs that end in the same name share
                // one local file.
                if (!(File.Exists((string)DownloadFolder + name)))
                {
                    if ((System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() == true))
                    {
                        WebClient dl = new WebClient();
                        try
                        {
                            dl.DownloadFile(new Uri(path), (string)DownloadFolder + name);
                        }
                        finally
                        {
                            if (dl != null)
                            {
                                dl.Dispose();
                            }
                        }

                        return ((string)DownloadFolder + name);
                    }
                    else
                    {
                        return StringResources.StringLookup.n8nXKF5fEt(9504);
                    }
                }

                return ((string)DownloadFolder + name);
            }
            catch
            {
                return StringResources.StringLookup.n8nXKF5fEt(9504);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
