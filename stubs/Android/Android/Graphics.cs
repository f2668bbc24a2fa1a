// Stand-in for Android.Graphics: Color, Typeface from an asset, paint flags, drawables, and a Bitmap whose Compress(Png) writes a real PNG (SkiaSharp).
using System;
using System.IO;
using Android.Content.Res;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            _argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public int ToArgb() => _argb;

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public static Color Argb(int a, int r, int g, int b) => new Color((byte)r, (byte)g, (byte)b, (byte)a);

        public static implicit operator int(Color color) => color._argb;

        public static Color Black => new Color(0, 0, 0, 255);
        public static Color White => new Color(255, 255, 255, 255);
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string path)
        {
            Path = path;
        }

        /// <summary>The asset the font was read from.</summary>
        public string Path { get; }

        /// <summary>Loads a font file from the app's assets; throws when the asset is missing, as Android does.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using (mgr.Open(path))
            {
            }
            return new Typeface(path);
        }
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            SrcAtop = 9
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        private readonly SKBitmap _pixels;

        private Bitmap(int width, int height)
        {
            _pixels = new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
        }

        public int Width => _pixels.Width;
        public int Height => _pixels.Height;

        /// <summary>
        /// The config argument is ignored; every bitmap is 32-bit with premultiplied alpha, which
        /// is also what Android gives for Argb8888.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void SetPixel(int x, int y, Color color)
        {
            _pixels.SetPixel(x, y, new SKColor((uint)color.ToArgb()));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var skFormat = format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg;
            using (var data = _pixels.Encode(skFormat, quality))
            {
                data.SaveTo(stream);
            }
            return true;
        }

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1
        }

        public enum Config
        {
            Argb8888 = 5
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Color? ColorFilter { get; private set; }
        public PorterDuff.Mode ColorFilterMode { get; private set; }

        /// <summary>
        /// In this stub the filter and its mode are only recorded for reading back; on Android the
        /// filter tints what the drawable draws.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            ColorFilter = color;
            ColorFilterMode = mode;
        }
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable(Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            Colors = colors;
        }

        public Orientation GradientOrientation { get; }
        public int[] Colors { get; }

        public enum Orientation
        {
            TopBottom = 0
        }
    }
}
