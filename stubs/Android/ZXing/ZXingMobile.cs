// Stand-in for ZXing.Net.Mobile's Android writer: ZXing.Net encodes the code, BitmapRenderer draws its modules into an Android Bitmap.
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    /// <summary>
    /// Leaves Renderer unset, unlike ZXing.Net.Mobile, which sets a BitmapRenderer.
    /// </summary>
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
    }

    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Color Foreground { get; set; } = Color.Black;

        public Color Background { get; set; } = Color.White;

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var bitmap = Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
            for (var y = 0; y < matrix.Height; y++)
            {
                for (var x = 0; x < matrix.Width; x++)
                {
                    bitmap.SetPixel(x, y, matrix[x, y] ? Foreground : Background);
                }
            }
            return bitmap;
        }
    }
}
