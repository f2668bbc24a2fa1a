using System;
using SOLVORO.Mobile.Core.DataServices.DTO;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Asks listeners to reset the HTTP connection, giving the connection's status.
    /// </summary>
    public class ResetConnectionEventArgs : EventArgs
    {
        public ConnectionStatus Status { get; set; }
    }
}
