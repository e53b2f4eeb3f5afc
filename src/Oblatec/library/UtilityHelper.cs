using System.Diagnostics;

namespace Oblatec.library
{
    internal static class UtilityHelper
    {
        /// <summary>
        /// Writes one line to the trace listeners, for failures the reader goes on after.
        /// </summary>
        internal static void NTrace(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
