/*
 * Declares the element type enum, the empty parameter object passed when elements are created, and
 * the interfaces for modal property forms and for images that need RIP.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanterex.Vdp.Common.Element
{
    public enum VdpElementType
    {
        eVdpPage = 0,
    }

    /// <summary>
    /// 要素作成時にホストが渡すパラメータ
    /// </summary>
    public class ParamForElementCreation
    {
    }

    /// <summary>
    /// 要素のプロパティ画面(ホストがモーダルで表示する)
    /// </summary>
    public interface IPropertyForm : IDisposable
    {
        DialogResult ShowDialog(IWin32Window owner);
    }

    /// <summary>
    /// RIPされる画像を持つ要素
    /// </summary>
    public interface IImageEx
    {
        string Tag { get; set; }
        bool Halftone { get; }
        Image Image { get; }
        string ImageFile { get; }
        bool NeedRip { get; }
    }
}
