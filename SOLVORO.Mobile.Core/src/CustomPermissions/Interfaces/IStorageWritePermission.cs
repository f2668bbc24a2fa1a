namespace SOLVORO.Mobile.Core.CustomPermissions.Interfaces
{
    /// <summary>
    /// The platform's permission to write to shared storage.
    /// </summary>
    public interface IStorageWritePermission
    {
    }
}
