/*
 * Copies each asset in a named folder of the app package into a folder of the same name under
 * MyDocuments. Files that already exist there are skipped. A failure on one file is tracked
 * through CrashHelper and the loop moves on. An error outside the per-file copy, such as listing
 * the folder, makes the method return false.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services.Interfaces;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Droid.Services
{
    public class CopyBundleDocuments : ICopyDocument
    {
        public async Task<bool> CopyDocuments(string folder, string extension)
        {
            try
            {
                
                var sourcePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                
                var bundle = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;
                
                // Assets.List gives names relative to folder, so each name is joined with folder
                // again when the asset is opened.
                var files = bundle.Assets.List(folder);

                foreach (var item in files)
                {
                    var path = Path.Combine(sourcePath, folder);
                    
                    // The target directory is created only when at least one asset is listed, so
                    // an empty asset folder creates nothing.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    
                    string fileName = Path.Combine(path, Path.GetFileName(item));
                        
                    // Existing files are never overwritten, so a changed asset does not replace a
                    // copy made on an earlier run.
                    if (!File.Exists(fileName))
                    {
                        try
                        {
                            using (BinaryReader br = new BinaryReader(bundle.Assets.Open(Path.Combine(folder, item))))
                            using (BinaryWriter bw = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
                            {
                                // Copies in 2048-byte chunks until Read returns 0. For example, a
                                // 5000-byte asset takes reads of 2048, 2048 and 904 bytes.
                                byte[] buffer = new byte[2048];
                                int length = 0;
                                while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    bw.Write(buffer, 0, length);
                                }

                                bw.Flush();
                            }
                        }
                        catch (Exception ex1)
                        {
                            // A failure on one file does not stop the other files, and the method
                            // still returns true.
                            CrashHelper.TrackError(ex1);
                        }
                       
                    }
                }
                
                return await Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Reached when listing the assets or creating the directory throws; the method
                // then returns false.
                Console.WriteLine(ex);
            }

            return await Task.FromResult(false);
        }
    }
}
