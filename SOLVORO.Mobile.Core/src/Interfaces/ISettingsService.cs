namespace SOLVORO.Mobile.Core.Interfaces
{
    /// <summary>
    /// The settings HostCheckinPage keeps a field of. The app's settings are the static
    /// Helpers.Settings, so nothing is called on it.
    /// </summary>
    public interface ISettingsService
    {
    }
}
