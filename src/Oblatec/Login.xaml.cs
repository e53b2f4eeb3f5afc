/*
 * Runs a login dialog that checks the email and password fields, sends the credentials on a
 * background worker, and interprets the server's reply on the UI thread. TryLogin stops when there
 * is no network or the worker is busy, disables the inputs and passes a two-element array to
 * Worker_DoWork. The worker sends an encrypted email, a SHA-1 hex of the password, an encrypted
 * machine fingerprint and the assembly version, then reads the Result field of the JSON reply.
 * Worker_RunWorkerCompleted maps known result strings to error messages and treats any other value
 * as a token, which SaveLastUser stores in settings before the window closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Oblatec.Properties;
using Http;
using CipherHelpers;
using Sha1Hashing;
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;

namespace Oblatec
{
    /// <summary>
    /// Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        /// <summary>
        /// Runs the request off the UI thread. It is created before InitializeComponent and wired
        /// to its handlers in the constructor.
        /// </summary>
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Set by Worker_DoWork on the worker thread and later read by SaveLastUser on the UI
        /// thread, so it holds a value only after a request has started.
        /// </summary>
        private string _fingerPrint;
        private readonly string _version;

        public Login()
        {
            _worker = new BackgroundWorker();

            InitializeComponent();

            Owner = Application.Current.MainWindow;

            _version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            _worker.WorkerReportsProgress = true;
            // Login_Closing calls CancelAsync, which throws InvalidOperationException unless
            // cancellation support is enabled here.
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += Worker_DoWork;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        private void Login_Loaded(object sender, RoutedEventArgs e)
        {
            TxtEmail.Focus();
        }

        private void Login_KeyUp(object sender, KeyEventArgs e)
        {
            var key = e.Key;

            // Return submits and Escape closes the window. All other keys are ignored, and each
            // action fires when the key is released.
            switch (key)
            {
                case Key.Return:
                    TryLogin();
                    break;
                case Key.Escape:
                    Close();
                    break;
            }
        }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            TryLogin();
        }

        private void TryLogin()
        {
            // This check runs before the busy check, so the network message appears even while a
            // request is running.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                LblError.Visibility = Visibility.Visible;
                LblErrorMessege.Text = Properties.Resources.ErrorNetworkConnection;

                return;
            }

            // A second RunWorkerAsync call while the worker is busy would throw.
            if (_worker.IsBusy)
            {
                return;
            }

            LblError.Visibility = Visibility.Hidden;

            // Whitespace-only input counts as empty, so both fields need visible text.
            if (!string.IsNullOrWhiteSpace(TxtEmail.Text) && !string.IsNullOrWhiteSpace(TxtPassword.Password))
            {
                Cursor = Cursors.Wait;

                ActiveFields(false);

                LblEmailError.Visibility = Visibility.Hidden;
                LblPasswordError.Visibility = Visibility.Hidden;

                // The worker thread cannot read WPF controls, so the values are copied here. Index
                // 0 holds the email and index 1 the password.
                var credentials = new[] {TxtEmail.Text, TxtPassword.Password};

                _worker.RunWorkerAsync(credentials);

                return;
            }

            // Each blank field shows its own marker. Focus moves to the email box only when the
            // email is missing.
            if (string.IsNullOrWhiteSpace(TxtEmail.Text))
            {
                LblEmailError.Visibility = Visibility.Visible;
                TxtEmail.Focus();
            }
            else
                LblEmailError.Visibility = Visibility.Hidden;

            LblPasswordError.Visibility = string.IsNullOrWhiteSpace(TxtPassword.Password) ? Visibility.Visible : Visibility.Hidden;
        }

        private static string BuildKey()
        {
            // Casts each integer from the helper to a char and appends it in order; for example,
            // 65 then 66 gives "AB". The cast throws if the helper's result is not an
            // IEnumerable<int>.
            return ((IEnumerable<int>) CryptoHelper.uZRcdV0rn3()).Aggregate("", (current, c) => current + (char) c);
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Kept in a field so that SaveLastUser reuses this fingerprint after a successful
                // login.
                _fingerPrint = (string) CryptoHelper.GetFingerPrint();

                var credentials = (string[]) e.Argument;

                var webRequest = new WebResourceFetcher(Properties.Resources.UrlLogin);

                webRequest.AddFormField("Protocol", "B3X");

                webRequest.AddFormField("FelhasználóNév", CryptoHelper.EncryptText(credentials[0], BuildKey()));

                webRequest.AddFormField("Jelszó", Sha1HexHasher.ToHexString(credentials[1]));

                // The fingerprint key is the email followed by the built key, so the email field
                // and this field use different keys.
                webRequest.AddFormField("Processor", (string) CryptoHelper.EncryptText(_fingerPrint, credentials[0] + BuildKey()));

                webRequest.AddFormField("Version", "" + _version);

                var str = webRequest.FetchContent();

                var dataContractJsonSerializer = new DataContractJsonSerializer(typeof (LoginResult));

                var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(str));

                var loginResult = (LoginResult) dataContractJsonSerializer.ReadObject(memoryStream);

                // Only the Result member of the reply is passed on. It is either a known status
                // string or a token.
                e.Result = loginResult.Result;
            }

            catch (Exception exception)
            {
                // Failures become a result string with this prefix instead of an error, and the
                // completion handler recognises them by that prefix.
                e.Result = "Error: " + exception.Message;
            }
            
            // Cancellation is checked only after the request returns, so closing the window does
            // not abort a request. It marks the run as cancelled, and the completion handler then
            // skips all result handling.
            if (_worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Arrow;

            if (!e.Cancelled && e.Result != null)
            {
                // Failed requests show the exception text, clear and re-enable the fields, and
                // then open the connection settings dialog modally.
                if (e.Result.ToString().StartsWith("Error: "))
                {
                    MessageBox.Show(e.Result.ToString());
                    ResetFields();
                    ActiveFields(true);

                    LblError.Visibility = Visibility.Visible;

                    LblErrorMessege.Text = Properties.Resources.ProxySettings;

                    var connectionSettings = new ConnectionSettings();
                    connectionSettings.ShowDialog();
                }
                else
                {
                    var result = e.Result.ToString();

                    // Each known status clears both fields and re-enables them before showing its
                    // own message. Only the disabled-account case returns focus to the email box.
                    if (result == Properties.Resources.DisabledAccount)
                    {
                        ResetFields();
                        ActiveFields(true);

                        LblError.Visibility = Visibility.Visible;

                        LblErrorMessege.Text = Properties.Resources.ErrorLoginIncorrect;

                        TxtEmail.Focus();
                    }
                    else if (result == Properties.Resources.ErrorIncorrectLicence)
                    {
                        ResetFields();
                        ActiveFields(true);

                        LblError.Visibility = Visibility.Visible;

                        LblErrorMessege.Text = Properties.Resources.ErrorReplaceLicenseFile;
                    }
                    else if (result == Properties.Resources.NoRings)
                    {
                        ResetFields();
                        ActiveFields(true);

                        LblError.Visibility = Visibility.Visible;

                        LblErrorMessege.Text = Properties.Resources.ErrorLogin;
                    }
                    else if (result == Properties.Resources.NotLoggedIn)
                    {
                        ResetFields();
                        ActiveFields(true);

                        LblError.Visibility = Visibility.Visible;

                        LblErrorMessege.Text = Properties.Resources.ErrorLoginFailed;
                    }
                    else if (result == Properties.Resources.MissingRingHandle)
                    {
                        ResetFields();
                        ActiveFields(true);

                        LblError.Visibility = Visibility.Visible;

                        LblErrorMessege.Text = Properties.Resources.ProxySettings;

                        // As with an exception, a missing handle sends the user to the connection
                        // settings dialog.
                        var connectionSettings = new ConnectionSettings();
                        connectionSettings.ShowDialog();
                    }
                    else
                    {
                        // Any result not matched above counts as success and is saved as the
                        // token. The fields are not cleared on this path, so SaveLastUser can
                        // still read the email.
                        SaveLastUser(e.Result.ToString());

                        Close();
                    }
                }
            }
            
            // Runs after every completion, including cancelled and failed runs.
            _worker.Dispose();
        }

        private void Login_Closing(object sender, CancelEventArgs e)
        {
            // Only requests cancellation. The worker checks the flag after its request returns.
            _worker.CancelAsync();
        }

        /// <summary>
        /// Called with false while a request runs and with true whenever a failure lets the user
        /// retry.
        /// </summary>
        private void ActiveFields(bool enabled)
        {
            TxtPassword.IsEnabled = enabled;

            TxtEmail.IsEnabled = enabled;

            BtnLogin.IsEnabled = enabled;
        }

        private void ResetFields()
        {
            TxtEmail.Text = string.Empty;

            TxtPassword.Password = string.Empty;
        }

        private void SaveLastUser(string token)
        {
            var encryptedEmail = CryptoHelper.EncryptText(TxtEmail.Text, BuildKey());

            // The key is the email, then the fingerprint itself, then the built key, joined in
            // that order.
            var encryptedFingerPrint = (string) CryptoHelper.EncryptText(_fingerPrint, string.Concat(TxtEmail.Text, _fingerPrint, BuildKey()));

            // Stored as three parts separated by a comma and a space: encrypted email, token,
            // encrypted fingerprint.
            var lastUser = string.Concat(new[] {encryptedEmail, ", ", token, ", ", encryptedFingerPrint});

            Settings.Default.LastUser = lastUser;

            // Saving is needed for the value to be available on the next run.
            Settings.Default.Save();
        }

        private void LnkWebsite_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.oblatec.com");
        }

        private void LnkPrivacy_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.privacy-terms.example/");
        }
    }
}
