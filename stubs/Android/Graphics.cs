// Stand-in for Android's graphics classes (Mono.Android: Android.Graphics, .Graphics.Drawables): bitmaps are
// SkiaSharp bitmaps; decoding, scaling, tinting and JPEG encoding are done by SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
        public Color(int argb) : this((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff) { }
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        internal SKColor ToSk() => new SKColor(R, G, B, A);

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Gray => new Color(0x88, 0x88, 0x88);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 255, 0);
        public static Color Transparent => new Color(0, 0, 0, 0);

        public override string ToString() => "#" + ToArgb().ToString("X8");
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        static int generations;
        SKBitmap sk;
        internal Bitmap(SKBitmap sk, bool mutable) { this.sk = sk; IsMutable = mutable; GenerationId = System.Threading.Interlocked.Increment(ref generations); }

        /// <summary>Changes whenever the pixels change (each bitmap starts with its own).</summary>
        public int GenerationId { get; private set; }
        internal void Modified() => GenerationId = System.Threading.Interlocked.Increment(ref generations);

        internal SKBitmap Sk => sk ?? throw new Java.Lang.RuntimeException("IllegalStateException: Can't call this on a recycled bitmap");
        public int Width => Sk.Width;
        public int Height => Sk.Height;
        public bool IsMutable { get; }
        public bool IsRecycled => sk == null;

        public void Recycle()
        {
            sk?.Dispose();
            sk = null;
        }

        public Bitmap Copy(Config config, bool isMutable) => new Bitmap(Sk.Copy(SKColorType.Rgba8888), isMutable);

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using var image = SKImage.FromBitmap(Sk);
            // Quality outside 0..100 is clamped here, whereas Android's compress throws
            // IllegalArgumentException for it.
            using var data = image.Encode(format.Sk, Math.Clamp(quality, 0, 100));
            if (data == null) return false;
            data.SaveTo(stream);
            return true;
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0) throw new Java.Lang.RuntimeException("IllegalArgumentException: width and height must be > 0");
            var info = new SKImageInfo(dstWidth, dstHeight, SKColorType.Rgba8888, SKAlphaType.Premul);
            var sampling = filter ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None) : new SKSamplingOptions(SKFilterMode.Nearest);
            // A new mutable bitmap is always made here, whereas Android may return the source
            // itself when the size is unchanged and the source is immutable.
            return new Bitmap(src.Sk.Resize(info, sampling), true);
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.RuntimeException("IllegalArgumentException: width and height must be > 0");
            var b = new SKBitmap(new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul));
            b.Erase(SKColors.Transparent);
            return new Bitmap(b, true);
        }

        public sealed class Config : Java.Lang.Object
        {
            readonly string name;
            Config(string name) { this.name = name; }
            public static readonly Config Argb8888 = new Config("ARGB_8888");
            public override string ToString() => name;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            internal readonly SKEncodedImageFormat Sk;
            CompressFormat(SKEncodedImageFormat sk) { Sk = sk; }
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
        }
    }

    /// <summary>Decoders answer null for data that is not an image, as Android's do.</summary>
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeResource(Content.Res.Resources res, int id) => DecodeResource(res, id, null);
        public static Bitmap DecodeResource(Content.Res.Resources res, int id, Options opts)
        {
            // Android scales a decoded drawable from its folder's density to the screen's density.
            // Here the file is decoded at its own pixel size.
            string path = Runtime.ResourceTable.DrawableFile(id);
            if (path == null) throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return DecodeBytes(File.ReadAllBytes(path), opts);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            var copy = new byte[length];
            Array.Copy(data, offset, copy, 0, length);
            return DecodeBytes(copy, opts);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null) return null;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return DecodeBytes(ms.ToArray(), null);
        }

        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? DecodeBytes(File.ReadAllBytes(pathName), null) : null;

        static Bitmap DecodeBytes(byte[] bytes, Options opts)
        {
            using var codec = SKCodec.Create(new SKMemoryStream(bytes));
            if (codec == null)
            {
                if (opts != null) { opts.OutWidth = opts.OutHeight = -1; }
                return null;
            }
            // Android rounds InSampleSize down to a power of two, so 3 acts as 2. Here each side
            // is divided by the value as given, so 3 turns a 300-pixel side into 100.
            int sample = opts == null ? 1 : Math.Max(1, opts.InSampleSize);
            if (opts != null)
            {
                opts.OutWidth = Math.Max(1, codec.Info.Width / sample);
                opts.OutHeight = Math.Max(1, codec.Info.Height / sample);
                if (opts.InJustDecodeBounds) return null;
            }
            var decoded = SKBitmap.Decode(bytes);
            if (decoded == null) return null;
            if (sample == 1) return new Bitmap(decoded, false);
            using (decoded)
            {
                var info = new SKImageInfo(Math.Max(1, decoded.Width / sample), Math.Max(1, decoded.Height / sample), decoded.ColorType, decoded.AlphaType);
                return new Bitmap(decoded.Resize(info, new SKSamplingOptions(SKFilterMode.Linear)), false);
            }
        }
    }

    public abstract class ColorFilter : Java.Lang.Object
    {
        internal abstract SKColorFilter ToSk();
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        readonly Color color; readonly PorterDuff.Mode mode;
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { this.color = color; this.mode = mode; }
        internal override SKColorFilter ToSk() => SKColorFilter.CreateBlendMode(color.ToSk(), mode.Sk);
    }

    public static class PorterDuff
    {
        public sealed class Mode : Java.Lang.Object
        {
            internal readonly SKBlendMode Sk;
            Mode(SKBlendMode sk) { Sk = sk; }
            public static readonly Mode SrcIn = new Mode(SKBlendMode.SrcIn);
        }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        public ColorFilter ColorFilter { get; private set; }
        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        internal SKPaint ToSk() => new SKPaint { ColorFilter = ColorFilter?.ToSk() };
    }

    /// <summary>Draws into a mutable bitmap.</summary>
    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap bitmap;
        public Canvas(Bitmap bitmap)
        {
            if (!bitmap.IsMutable) throw new Java.Lang.RuntimeException("IllegalStateException: Immutable bitmap passed to Canvas constructor");
            this.bitmap = bitmap;
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            using var canvas = new SKCanvas(this.bitmap.Sk);
            using var p = paint?.ToSk();
            using var image = SKImage.FromBitmap(bitmap.Sk);
            canvas.DrawImage(image, left, top, p);
            this.bitmap.Modified();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
    }

    public class BitmapDrawable : Drawable
    {
        /// <summary>
        /// The resources argument is ignored, so the intrinsic size is the bitmap's pixel size.
        /// Android instead scales it to the target density taken from the resources.
        /// </summary>
        public BitmapDrawable(Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap == null || Bitmap.IsRecycled ? -1 : Bitmap.Width;
        public override int IntrinsicHeight => Bitmap == null || Bitmap.IsRecycled ? -1 : Bitmap.Height;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
