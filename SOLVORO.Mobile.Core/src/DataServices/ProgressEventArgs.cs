using System;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Progress of a sync: the item being handled out of the total.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public int TotalItems { get; set; }

        public int CurrentItem { get; set; }
    }
}
