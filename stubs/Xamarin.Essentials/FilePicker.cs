// Stand-in for Xamarin.Essentials.FilePicker: the device's file chooser opens and waits until the user picks a file (`pick FILE`) or backs out.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null) => MediaPicker.Open("files", new MediaPickerOptions { Title = options?.PickerTitle });
    }
}
