/*
 * Paints the page element as the primary view, scaled so that the whole page fits the control and
 * repainted on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanterex.Vdp.Common;
using Lanterex.Vdp.Common.Element;

namespace Lanterex.Vdp.DrawingGui
{
    /// <summary>
    /// デザイン画面: ページ要素をコントロールに収まる倍率で主ビューとして描画する
    /// </summary>
    public class VdpDrawing : Control
    {
        private readonly ElementBase m_page;

        public VdpDrawing(ElementBase page)
        {
            m_page = page;
            this.ResizeRedraw = true;
        }

        public ElementBase GetPageElement()
        {
            return m_page;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SizeF page = m_page.NormalBoundRectangle.Size;
            // Example: a 640x480 client and an 8x12 in page at 96 dpi give min(640/768, 480/1152),
            // about 0.417, so the 12 in height fills 480 px.
            float zoom = Math.Min(this.ClientSize.Width / (page.Width * e.Graphics.DpiX),
                                  this.ClientSize.Height / (page.Height * e.Graphics.DpiY));
            // A client of zero width or height gives no positive zoom, so nothing is drawn.
            if (zoom > 0)
            {
                //libgdiplus は単位を変えるとクリップ領域をずらすので、全体を描く
                e.Graphics.ResetClip();
                m_page.DrawElement(e.Graphics, GraphicsType.PrimaryViewGraphics, zoom);
            }
        }
    }
}
