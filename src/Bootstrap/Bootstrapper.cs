namespace Bootstrap
{
    /// <summary>
    /// The obfuscator's start-up hook, which MainWindow.RunStartupTask calls first. The program
    /// has nothing to set up before its window, so the hook does nothing.
    /// </summary>
    internal static class Bootstrapper
    {
        internal static void NoOp()
        {
        }
    }
}
