using System;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Provides Event Handler code for Data Services
    /// </summary>
    public interface IBaseDataService
    {
        /// <summary>
        /// Provides an Event to register progress
        /// </summary>
        event EventHandler<ProgressEventArgs> ProgressEvent;

        /// <summary>
        /// Provides an Event to reset the HTTP Client connection
        /// </summary>
        event EventHandler<ResetConnectionEventArgs> ResetConnectionEvent;
    }
}
