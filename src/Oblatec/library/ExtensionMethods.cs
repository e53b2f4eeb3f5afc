/*
 * Runs an action on a WPF element once it is loaded: at once if it already is, otherwise from a
 * Loaded handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Oblatec.library
{
    public static class ExtensionMethods
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoWhenLoaded<T>(this T element, Action<T> action) where T : FrameworkElement
        {
            if (element.IsLoaded)
            {
                action(element);
            }
            else
            {
                RoutedEventHandler handler = null;

                handler = (sender, e) =>
                {
                    // The handler unhooks itself first, so a later Loaded event never runs the
                    // action a second time.
                    element.Loaded -= handler;
                    action(element);
                };

                element.Loaded += handler;
            }
        }
    }
}
