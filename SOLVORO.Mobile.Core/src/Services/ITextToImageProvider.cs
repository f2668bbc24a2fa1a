/*
 * Declares rendering text as an ImageSource in a named font, at a given size and hex colour.
 */
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Services
{
    public interface ITextToImageProvider
    {
        ImageSource ConvertTextToImage(string text, string fontName, int width, int height, string hexColor);
    }
}
