/*
 * Lets the user choose between automatic, system, no-proxy and manual proxy connection modes, and
 * keeps the choice as one string in the application's Connection setting. Window_Loaded reads that
 * string, checks the matching radio button and fills the manual fields from it. Radio_Checked
 * enables the manual fields and darkens their labels only while the manual button is checked. The
 * OK button and the Return key both run SaveSettings, which saves and closes only when its checks
 * pass; Escape and Cancel just close.
 */
namespace Oblatec {
    using Oblatec.Properties;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    #region " > تنظیمات"
    public partial class ConnectionSettings : Window
    {
        public ConnectionSettings() => InitializeComponent();

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The three preset modes are found by exact string comparison against looked-up
            // resource values, so a stored value that differs in any way is treated as manual.
            var connection = Settings.Default.Connection;
            // A missing or empty setting is saved as the no-proxy value at once, so the default
            // holds even if the dialog is cancelled.
            if (string.IsNullOrEmpty(connection))
            {
                Settings.Default.Connection = (string)StringResources.StringLookup.n8nXKF5fEt(2008);
                Settings.Default.Save();
                RadioNoProxy.IsChecked = true;
            }
            else if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2002))
                RadioAutomatic.IsChecked = true;
            else if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2014))
                RadioSystem.IsChecked = true;
            else if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2008))
                RadioNoProxy.IsChecked = true;
            else
            {
                // Any stored value other than the automatic, system or no-proxy value is read as a
                // manual proxy in the form address;port;user;password, the same order SaveSettings
                // writes. The password is last, so any ';' in it stays in it.
                RadioManual.IsChecked = true;
                var parts = connection.Split(new char[] { ';' }, 4);
                TxtProxyIp.Text = parts[0];
                if (parts.Length > 1)
                    TxtPort.Text = parts[1];
                if (parts.Length > 2)
                    TxtUsername.Text = parts[2];
                if (parts.Length > 3)
                    TxtPassword.Password = parts[3];
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            var key = e.Key;
            // KeyUp on Return saves whichever control has focus, including the text boxes; Escape
            // takes the same path as the Cancel button.
            if (key == Key.Return)
                SaveSettings();
            else if (key == Key.Escape)
                BtnCancel_Click(sender, e);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e) => Close();

        private void BtnOk_Click(object sender, RoutedEventArgs e) => SaveSettings();

        /// <summary>
        /// When a manual-mode check fails, isValid stays false, focus moves to the offending box
        /// and the window stays open. Connection is not assigned in that case, so the stored
        /// setting keeps its previous value.
        /// </summary>
        private void SaveSettings()
        {
            var isValid = true;
            if (RadioAutomatic.IsChecked == true)
                Settings.Default.Connection = (string)StringResources.StringLookup.n8nXKF5fEt(2002);
            else if (RadioSystem.IsChecked == true)
                Settings.Default.Connection = (string)StringResources.StringLookup.n8nXKF5fEt(2014);
            else if (RadioNoProxy.IsChecked == true)
                Settings.Default.Connection = (string)StringResources.StringLookup.n8nXKF5fEt(2008);
            else
                if (string.IsNullOrEmpty(TxtProxyIp.Text))
                {
                    isValid = false;
                    TxtProxyIp.Focus();
                }
                else if (string.IsNullOrEmpty(TxtPort.Text))
                {
                    isValid = false;
                    TxtPort.Focus();
                }
                else if (!int.TryParse(TxtPort.Text, out _))
                {
                    isValid = false;
                    TxtPort.Focus();
                }
                else Settings.Default.Connection =
                        TxtProxyIp.Text + ';' +
                        TxtPort.Text + ';' +
                        TxtUsername.Text + ';' +
                        TxtPassword.Password;
            // The preset choices never clear isValid, so only the manual branch can stop the save
            // and close.
            if (isValid)
            {
                Settings.Default.Save();
                Close();
            }
        }

        private void Radio_Checked(object sender, RoutedEventArgs e)
        {
            // Comparing with "!= true" treats a null IsChecked as unchecked, which disables the
            // manual fields.
            if (RadioManual.IsChecked != true)
            {
                TxtProxyIp.IsEnabled = false;
                TxtPort.IsEnabled = false;
                TxtUsername.IsEnabled = false;
                TxtPassword.IsEnabled = false;

                LblProxyIp.Foreground = Brushes.Gray;
                LblPort.Foreground = Brushes.Gray;
                LblUserName.Foreground = Brushes.Gray;
                LblPassword.Foreground = Brushes.Gray;
            }
            else
            {
                TxtProxyIp.IsEnabled = true;
                TxtPort.IsEnabled = true;
                TxtUsername.IsEnabled = true;
                TxtPassword.IsEnabled = true;

                LblProxyIp.Foreground = Brushes.Black;
                LblPort.Foreground = Brushes.Black;
                LblUserName.Foreground = Brushes.Black;
                LblPassword.Foreground = Brushes.Black;
            }
        }
    }
    #endregion
}
