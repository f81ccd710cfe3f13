/*
 * Holds the enumerations shared by the job, rendering, RIP and background-placement code; each one
 * starts at 0, which is also its default value.
 */
namespace Lanterex.Vdp.Common
{
    public enum JobType
    {
        Design = 0,
        VDP,
        ThirdParty_Spectra,
        ThirdParty_Other_CMYK,
    }

    public enum TextRenderMode
    {
        Singlefile = 0,
        Tokened,
    }

    public enum DisplayUnit
    {
        EN_Unit_Mil = 0,
    }

    /// <summary>
    /// PrimaryViewGraphics is the value the on-screen VdpDrawing passes, and ElementBase stores it
    /// for DrawMySelf to read.
    /// </summary>
    public enum GraphicsType
    {
        PrimaryViewGraphics = 0,
        OutputGraphics,
    }

    public enum MirroType
    {
        None = 0,
    }

    public enum DensityType
    {
        Normal = 0,
        High,
    }

    public enum PageAdjustment
    {
        None = 0,
        Center,
    }

    public enum OutColorMode
    {
        CMYK = 0,
        CMYK_X2,
        CMYK_X4,
        CMYK_X8,
    }

    /// <summary>
    /// 背景画像の配置: None=原寸, Fill=ページ全体に引き伸ばし, Uniform=比率を保ってページ内に収める, UniformToFill=比率を保ってページを覆う(はみ出しは切り取り)
    /// </summary>
    public enum StretchType
    {
        None = 0,
        Fill,
        Uniform,
        UniformToFill,
    }
}
