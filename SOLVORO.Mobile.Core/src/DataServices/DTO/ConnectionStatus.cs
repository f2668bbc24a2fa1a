/*
 * Tracks a connection's state; Disconnected is 0 and so is the default.
 */
namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public enum ConnectionStatus
    {
        Disconnected,
        Disconnecting,
        Connected,
        Connecting
    }
}
