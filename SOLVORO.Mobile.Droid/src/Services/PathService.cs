/*
 * Returns file locations under the MyDocuments special folder, and the database path is the same
 * directory as the documents path.
 */
using System;
using System.IO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Droid.Services
{
    public class PathService : IPathService
    {
        public string GetDocumentsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        public string GetDatabasePath()
        {
            return GetDocumentsPath();
        }

        public string GetLocalFilePath(string filename)
        {
            // Just use whatever directory SpecialFolder.Personal returns
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // If filename is an absolute path, Path.Combine returns it unchanged and the documents
            // folder is dropped.
            return Path.Combine(path, filename);
        }
    }
}
