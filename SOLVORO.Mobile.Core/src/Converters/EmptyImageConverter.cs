using System;
using System.Globalization;
using System.IO;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// An image source for a picture: a web address as is, a file name from the documents folder
    /// (where the services save downloads). An empty value gives no image.
    /// </summary>
    public class EmptyImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var image = value as string;
            if (string.IsNullOrEmpty(image))
                return null;

            if (Uri.TryCreate(image, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return ImageSource.FromUri(uri);

            return ImageSource.FromFile(Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), image));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
