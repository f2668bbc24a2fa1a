// Stand-in for Xamarin.Essentials.Launcher (and OpenFileRequest, ReadOnlyFile): opening a file in another app is recorded, and the device prints it.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class OpenFileRequest
    {
        public OpenFileRequest()
        {
        }

        public OpenFileRequest(string title, ReadOnlyFile file)
        {
            Title = title;
            File = file;
        }

        public string Title { get; set; }

        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            // Android hands the file to the app that views its type; a missing file can't be shared.
            if (!System.IO.File.Exists(request.File.FullPath))
                throw new FileNotFoundException("The file to open does not exist.", request.File.FullPath);
            SystemUi.Report($"open file: {request.File.FullPath} ({request.File.ContentType})");
            return Task.CompletedTask;
        }
    }
}
