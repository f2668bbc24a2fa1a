// Stand-in for Xamarin.Essentials.MediaPicker and FileBase/FileResult: the gallery or camera opens on the device and waits until the user picks a file (`pick FILE`) or backs out.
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
            ContentType = ContentTypeOf(Path.GetExtension(fullPath).ToLowerInvariant());
        }

        public string FullPath { get; internal set; }

        /// <summary>The MIME type, from the file's extension (as Android's MimeTypeMap gives it).</summary>
        public string ContentType { get; set; }

        public string FileName { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));

        /// <summary>
        /// Only these eight extensions are known, and any other gives application/octet-stream.
        /// Android's MimeTypeMap knows many more types.
        /// </summary>
        static string ContentTypeOf(string extension)
        {
            switch (extension)
            {
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".pdf": return "application/pdf";
                case ".mp4": return "video/mp4";
                case ".mp3": return "audio/mpeg";
                case ".txt": return "text/plain";
                default: return "application/octet-stream";
            }
        }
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

        internal static Task<FileResult> Open(string what, MediaPickerOptions options)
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
