/*
 * Declares getting the documents path and a local path for a given filename.
 */
namespace SOLVORO.Mobile.Data.Services
{
    public interface IPathService
    {
        string GetDocumentsPath();
        string GetLocalFilePath(string filename);
    }
}
