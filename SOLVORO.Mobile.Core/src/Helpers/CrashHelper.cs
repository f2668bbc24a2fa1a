/*
 * Writes a handled exception to the debug output and trace error output instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SOLVORO.Mobile.Core.Helpers
{
    /// <summary>
    /// Reports a handled exception, with optional properties, without interrupting the caller.
    /// </summary>
    public static class CrashHelper
    {
        public static void TrackError(this Exception ex, IDictionary<string, string> properties = null)
        {
            // A null exception is ignored.
            if (ex == null)
            {
                return;
            }

            // For properties {page: Home} this gives " page=Home".
            var details = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Debug.WriteLine($"[CrashHelper] {ex.GetType().Name}: {ex.Message}{details}");
            // The trace gets the full exception text, including its stack trace.
            Trace.TraceError(ex.ToString());
        }
    }
}
