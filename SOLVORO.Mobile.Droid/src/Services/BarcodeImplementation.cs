/*
 * Renders a string as a 300 by 300 pixel QR code with ZXing and returns it as a PNG image in a
 * MemoryStream owned by the caller.
 */
using System.IO;
using Android.Graphics;
using SOLVORO.Mobile.Core.Services.Interfaces;
using ZXing.Common;
using ZXing.Mobile;

namespace SOLVORO.Mobile.Droid.Services
{
    public class BarcodeImplementation : IBarcode
    {
        public Stream GenerateBarcodeStream(string code)
        {
            var writer = new BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = 300,
                    Height = 300,
                    Margin = 1
                },
                Renderer = new BitmapRenderer()
            };
            
            Bitmap renderedImage = writer.Write(code);
            MemoryStream stream = new MemoryStream();
            // PNG is lossless, so the quality value of 100 has no effect on the output.
            renderedImage.Compress(Bitmap.CompressFormat.Png, 100, stream);
            // Rewinds after writing; without this a reader would start at the end and read no
            // bytes.
            stream.Position = 0;
            return stream;
        }
    }
}
