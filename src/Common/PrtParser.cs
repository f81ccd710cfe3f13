/*
 * Reads the .prt raster described below into a 32-bit ARGB bitmap of greys. The header is checked,
 * and the remaining stream length is compared with the size of the pixel data before anything is
 * decoded. A bad header or a short file returns null, and a header shorter than five integers
 * throws, which ImageParser.Parser turns into a null Result.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// RIP済みラスタ(.prt)。
    /// ヘッダ: Int32 リトルエンディアンで Width, Height, ResolutionX, ResolutionY, ColorDepth(1,2,4,8 bit)。
    /// 続いて Height 行、各行 (Width * ColorDepth + 7) / 8 バイト、上位ビットから詰めた画素値(0=白, 最大値=黒)。
    /// </summary>
    public class PrtParser : ImageParser
    {
        public PrtParser(string file) : base(file)
        {
        }

        protected override Bitmap Load()
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(m_file)))
            {
                int width = br.ReadInt32();
                int height = br.ReadInt32();
                int resX = br.ReadInt32();
                int resY = br.ReadInt32();
                int depth = br.ReadInt32();
                if (width <= 0 || height <= 0 || resX <= 0 || resY <= 0 || (depth != 1 && depth != 2 && depth != 4 && depth != 8))
                {
                    return null;
                }
                // Rows are padded to whole bytes: width 10 at 2 bits gives (20 + 7) / 8 = 3 bytes.
                int stride = (width * depth + 7) / 8;
                if (br.BaseStream.Length - br.BaseStream.Position < (long)stride * height)
                {
                    return null;
                }

                int maxValue = (1 << depth) - 1;
                int[] pixels = new int[width * height];
                for (int y = 0; y < height; y++)
                {
                    byte[] row = br.ReadBytes(stride);
                    for (int x = 0; x < width; x++)
                    {
                        int bit = x * depth;
                        // Continuing that example, pixel 5 starts at bit 10: it is in byte 1,
                        // shifted right by 8 - 2 - 2 = 4 and masked with 3.
                        int value = (row[bit / 8] >> (8 - depth - bit % 8)) & maxValue;
                        // Maps 0 to white (255) and the maximum value to black (0); at 2 bits,
                        // value 1 gives 255 - 85 = 170.
                        int grey = 255 - value * 255 / maxValue;
                        pixels[y * width + x] = unchecked((int)0xFF000000) | (grey << 16) | (grey << 8) | grey;
                    }
                }

                Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                {
                    // Copied one row at a time at data.Stride offsets, so any row padding in the
                    // locked bitmap is respected.
                    Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
                }
                bmp.UnlockBits(data);

                this.Resolution = new SizeF(resX, resY);
                this.ColorDepth = depth;
                return bmp;
            }
        }
    }
}
