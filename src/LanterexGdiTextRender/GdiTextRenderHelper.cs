/*
 * Holds the text rendering mode as a settable global, which defaults to Singlefile.
 */
using Lanterex.Vdp.Common;

namespace LanterexGdiTextRender
{
    /// <summary>
    /// テキスト描画の設定
    /// </summary>
    public static class GdiTextRenderHelper
    {
        public static TextRenderMode TextMode { get; set; }
    }
}
