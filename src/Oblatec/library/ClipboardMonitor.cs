using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Oblatec.library
{
    /// <summary>
    /// What the clipboard holds when it changes.
    /// </summary>
    public enum ClipboardFormat
    {
        Text,
        Image,
        Other
    }

    /// <summary>
    /// Listens to the Windows clipboard while a book is open and calls each callback when the
    /// clipboard changes. A change that the callbacks make themselves is not reported again.
    /// </summary>
    public static class ClipboardMonitor
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;

        private static readonly List<Action<ClipboardFormat, object>> Callbacks = new List<Action<ClipboardFormat, object>>();

        private static HwndSource window;

        private static uint handledSequence;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern uint GetClipboardSequenceNumber();

        public static void AddCallback(Action<ClipboardFormat, object> callback)
        {
            if (window == null)
            {
                // A message-only window receives the clipboard notices without being shown.
                window = new HwndSource(new HwndSourceParameters("ClipboardMonitor") { ParentWindow = new IntPtr(-3) });
                window.AddHook(WndProc);
                AddClipboardFormatListener(window.Handle);
            }
            Callbacks.Add(callback);
        }

        public static void Stop()
        {
            Callbacks.Clear();
            if (window != null)
            {
                RemoveClipboardFormatListener(window.Handle);
                window.Dispose();
                window = null;
            }
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE && GetClipboardSequenceNumber() != handledSequence)
            {
                ClipboardFormat format = Clipboard.ContainsText() ? ClipboardFormat.Text
                    : Clipboard.ContainsImage() ? ClipboardFormat.Image : ClipboardFormat.Other;
                foreach (var callback in Callbacks.ToArray())
                {
                    callback(format, window);
                }
                // The notices of the callbacks' own writes arrive after this, with this number.
                handledSequence = GetClipboardSequenceNumber();
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
