/*
 * Places a background image inside a page rectangle, with all values in inches. A subclass chosen
 * by StretchHelperFactory from the StretchType computes the displayed size. calcDisplayRect then
 * moves that size within the page according to a ContentAlignment.
 */
using System;
using System.Drawing;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// ページ内の背景画像の表示矩形を計算する(インチ単位)
    /// </summary>
    public abstract class StretchHelper
    {
        protected abstract SizeF calcDisplaySize(SizeF page, SizeF image);

        public RectangleF calcDisplayRect(RectangleF page, SizeF image, ContentAlignment alignment)
        {
            SizeF size = this.calcDisplaySize(page.Size, image);
            RectangleF rect = new RectangleF(page.Location, size);

            int align = (int)alignment;
            //ContentAlignment: Left=0x111, Center=0x222, Right=0x444 (Top, Middle, Bottom の順に 4bit ずつ)
            if ((align & 0x222) != 0)
            {
                rect.X += (page.Width - size.Width) / 2;
            }
            else if ((align & 0x444) != 0)
            {
                rect.X += page.Width - size.Width;
            }

            // 0x070 is the middle row and 0x700 the bottom row; the top row leaves Y at the page
            // top, just as the left column leaves X at the page left.
            if ((align & 0x070) != 0)
            {
                rect.Y += (page.Height - size.Height) / 2;
            }
            else if ((align & 0x700) != 0)
            {
                rect.Y += page.Height - size.Height;
            }
            return rect;
        }
    }

    class NoneStretchHelper : StretchHelper
    {
        protected override SizeF calcDisplaySize(SizeF page, SizeF image)
        {
            return image;
        }
    }

    class FillStretchHelper : StretchHelper
    {
        protected override SizeF calcDisplaySize(SizeF page, SizeF image)
        {
            return page;
        }
    }

    class UniformStretchHelper : StretchHelper
    {
        protected override SizeF calcDisplaySize(SizeF page, SizeF image)
        {
            // Uses the smaller ratio so the whole image fits: a 4x4 image in an 8x12 page scales
            // by 2 to 8x8.
            float scale = Math.Min(page.Width / image.Width, page.Height / image.Height);
            return new SizeF(image.Width * scale, image.Height * scale);
        }
    }

    class UniformToFillStretchHelper : StretchHelper
    {
        protected override SizeF calcDisplaySize(SizeF page, SizeF image)
        {
            // Uses the larger ratio so the page is covered: the same 4x4 image scales by 3 to
            // 12x12, overflowing the width, and centring shifts it by -2.
            float scale = Math.Max(page.Width / image.Width, page.Height / image.Height);
            return new SizeF(image.Width * scale, image.Height * scale);
        }
    }

    public static class StretchHelperFactory
    {
        public static StretchHelper create(StretchType type)
        {
            switch (type)
            {
                case StretchType.Fill:
                    return new FillStretchHelper();
                case StretchType.Uniform:
                    return new UniformStretchHelper();
                case StretchType.UniformToFill:
                    return new UniformToFillStretchHelper();
                // None, and any unlisted value, keep the image's own size.
                default:
                    return new NoneStretchHelper();
            }
        }
    }
}
