/*
 * Loads an image file into a Bitmap through a format-specific Load, chosen by ImageParserFactory
 * from the file extension (.prt raster, or anything GDI+ reads). Parser releases any earlier
 * result, calls Load, derives the physical size in inches from the pixel size and the resolution
 * that Load set, and optionally shrinks the bitmap by Scale. Any exception, or a null from Load,
 * leaves Result null.
 */
using System;
using System.Drawing;
using System.IO;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// 画像ファイルを読み込む。読めないファイルでは Result が null になる(例外は投げない)
    /// </summary>
    public abstract class ImageParser : IDisposable
    {
        protected readonly string m_file;
        private Image m_result;

        protected ImageParser(string file)
        {
            m_file = file;
            Scale = 1.0f;
        }

        public Image Result { get { return m_result; } }

        /// <summary>インチ単位の原寸</summary>
        public SizeF Size { get; private set; }

        /// <summary>Result の縮小率</summary>
        public float Scale { get; set; }

        /// <summary>dpi</summary>
        public SizeF Resolution { get; protected set; }

        /// <summary>bits per pixel</summary>
        public int ColorDepth { get; protected set; }

        /// <summary>ファイルを読み、Resolution と ColorDepth を設定する</summary>
        protected abstract Bitmap Load();

        public void Parser()
        {
            this.Parser(MirroType.None);
        }

        public void Parser(MirroType mirror)
        {
            // Frees the previous Result so that repeated calls do not keep old bitmaps alive.
            this.Dispose();
            try
            {
                Bitmap bmp = this.Load();
                if (bmp == null)
                {
                    return;
                }
                // Computed from the unscaled bitmap: 800x600 px at 200 dpi gives 4x3 in.
                this.Size = new SizeF(bmp.Width / Resolution.Width, bmp.Height / Resolution.Height);
                if (this.Scale != 1.0f)
                {
                    Bitmap full = bmp;
                    // With Scale 0.5 the 800x600 bitmap becomes 400x300; Math.Max keeps each side
                    // at least 1 pixel.
                    bmp = new Bitmap(full, Math.Max(1, (int)(full.Width * Scale)), Math.Max(1, (int)(full.Height * Scale)));
                    full.Dispose();
                }
                m_result = bmp;
            }
            catch (Exception)
            {
                m_result = null;
            }
        }

        public void Dispose()
        {
            if (m_result != null)
            {
                m_result.Dispose();
                m_result = null;
            }
        }
    }

    /// <summary>
    /// GDI+ が読める画像形式
    /// </summary>
    public class BitmapParser : ImageParser
    {
        public BitmapParser(string file) : base(file)
        {
        }

        protected override Bitmap Load()
        {
            using (Image img = Image.FromFile(m_file))
            {
                this.Resolution = new SizeF(img.HorizontalResolution, img.VerticalResolution);
                this.ColorDepth = Image.GetPixelFormatSize(img.PixelFormat);
                // Copying into a new Bitmap lets the using block dispose the image loaded from the
                // file, which releases that file.
                return new Bitmap(img);
            }
        }
    }

    public static class ImageParserFactory
    {
        public static ImageParser CreateInstance(string file)
        {
            // The comparison ignores case; any other extension, or none at all, goes to
            // BitmapParser.
            if (string.Equals(Path.GetExtension(file), ".prt", StringComparison.OrdinalIgnoreCase))
            {
                return new PrtParser(file);
            }
            return new BitmapParser(file);
        }
    }

    /// <summary>
    /// PRTファイルの解像度または色深度がジョブと合わない
    /// </summary>
    public class VdpVariableImage_PRTParamMistake : Exception
    {
    }
}
