namespace SOLVORO.Mobile.Core.CustomPermissions.Interfaces
{
    /// <summary>
    /// The platform's permission to read shared storage (media on newer platforms).
    /// </summary>
    public interface IStorageReadPermission
    {
    }
}
