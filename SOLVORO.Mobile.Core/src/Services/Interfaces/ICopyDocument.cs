using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Provides interface to copy documents
    /// </summary>
    public interface ICopyDocument
    {
        /// <summary>
        /// Takes a folder and a file extension and reports the outcome as a bool.
        /// </summary>
        Task<bool> CopyDocuments(string folder, string extension);
    }
}
