// Stand-in for Xamarin.Essentials.MediaPicker and FileResult: the gallery or camera opens on the device and waits until the user picks a file (`pick FILE`) or backs out.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public abstract class FileBase
    {
        internal FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; internal set; }

        public string FileName { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Open("gallery", options);

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Open("camera", options);

        static Task<FileResult> Open(string what, MediaPickerOptions options)
        {
            var result = new TaskCompletionSource<FileResult>();
            SystemUi.Report($"{what} open{(options?.Title != null ? ": " + options.Title : "")} (pick FILE, or back)");
            SystemUi.PendingPick = path =>
            {
                SystemUi.PendingPick = null;
                result.TrySetResult(path == null ? null : new FileResult(Path.GetFullPath(path)));
            };
            return result.Task;
        }
    }
}
