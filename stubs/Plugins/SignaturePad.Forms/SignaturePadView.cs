// Stand-in for SignaturePad.Forms.SignaturePadView: collects strokes (the device draws them through AddStroke) and renders them to an image.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat
    {
        Png
    }

    /// <summary>
    /// A signature pad. Each stroke is a line through the touched points, in the view's coordinates.
    /// </summary>
    public class SignaturePadView : View
    {
        private const float StrokeWidth = 2f;

        private readonly List<Point[]> _strokes = new List<Point[]>();

        public event EventHandler StrokeCompleted;

        public bool IsBlank
        {
            get
            {
                lock (_strokes)
                {
                    return _strokes.Count == 0;
                }
            }
        }

        /// <summary>Adds a finished stroke (the finger went down, moved through the points, and lifted).</summary>
        public void AddStroke(IEnumerable<Point> points)
        {
            var stroke = points.ToArray();
            if (stroke.Length == 0)
            {
                return;
            }

            lock (_strokes)
            {
                _strokes.Add(stroke);
            }

            StrokeCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws the strokes in <paramref name="strokeColor"/> on <paramref name="fillColor"/>, scaled by
        /// <paramref name="scale"/>. Cropped, the image spans the strokes only; else it runs from the pad's origin.
        /// The image keeps the strokes' own proportions either way. Null when the pad is blank.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, Color strokeColor, Color fillColor, float scale, bool shouldCrop, bool keepAspectRatio)
        {
            Point[][] strokes;
            lock (_strokes)
            {
                strokes = _strokes.ToArray();
            }

            if (strokes.Length == 0)
            {
                return Task.FromResult<Stream>(null);
            }

            return Task.Run(() =>
            {
                var points = strokes.SelectMany(s => s).ToArray();
                var margin = StrokeWidth;
                var left = shouldCrop ? points.Min(p => p.X) - margin : 0;
                var top = shouldCrop ? points.Min(p => p.Y) - margin : 0;
                var width = (int)Math.Ceiling((points.Max(p => p.X) + margin - left) * scale);
                var height = (int)Math.Ceiling((points.Max(p => p.Y) + margin - top) * scale);

                using var bitmap = new SKBitmap(Math.Max(width, 1), Math.Max(height, 1));
                using (var canvas = new SKCanvas(bitmap))
                using (var paint = new SKPaint { Color = ToSkia(strokeColor), StrokeWidth = StrokeWidth * scale, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, IsAntialias = true })
                {
                    canvas.Clear(ToSkia(fillColor));
                    foreach (var stroke in strokes)
                    {
                        using var path = new SKPath();
                        path.MoveTo(ToCanvas(stroke[0], left, top, scale));
                        foreach (var point in stroke.Skip(1))
                        {
                            path.LineTo(ToCanvas(point, left, top, scale));
                        }

                        if (stroke.Length == 1)
                        {
                            // A tap leaves a dot.
                            path.LineTo(ToCanvas(stroke[0], left, top, scale));
                        }

                        canvas.DrawPath(path, paint);
                    }
                }

                var stream = new MemoryStream();
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    data.SaveTo(stream);
                }

                stream.Position = 0;
                return (Stream)stream;
            });
        }

        private static SKPoint ToCanvas(Point point, double left, double top, float scale) =>
            new SKPoint((float)((point.X - left) * scale), (float)((point.Y - top) * scale));

        private static SKColor ToSkia(Color color) =>
            new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
    }
}
