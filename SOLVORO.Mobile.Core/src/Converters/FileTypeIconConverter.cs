/*
 * Maps a MIME type string to one of three Font Awesome glyphs, comparing case-insensitively; a
 * null or non-string value falls through to the generic file glyph.
 */
using System;
using System.Globalization;
using SOLVORO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// A document's MIME type to its Font Awesome glyph: PDF, image, or any other file.
    /// </summary>
    public class FileTypeIconConverter : IValueConverter
    {
        private const string FAFileImage = "\uf1c5";
        private const string FAFile = "\uf15b";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes "" so the checks below never see null; e.g. "Image/PNG"
            // becomes "image/png" and gives the image glyph.
            var mimeType = (value as string ?? "").ToLowerInvariant();

            if (mimeType == "application/pdf")
                return FontAwesomeIcon.FAFilePdfO;

            return mimeType.StartsWith("image/") ? FAFileImage : FAFile;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
