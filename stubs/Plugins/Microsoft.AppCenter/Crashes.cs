// Stand-in for Microsoft.AppCenter.Crashes.Crashes: errors reported to the crash service are written to standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        /// <summary>Reports a handled error with optional properties.</summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var details = properties == null || properties.Count == 0
                ? string.Empty
                : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
            Console.Error.WriteLine("Crashes.TrackError" + details + ": " + exception);
        }
    }
}
