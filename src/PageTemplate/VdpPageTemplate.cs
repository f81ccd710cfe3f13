/*
 * Describes a press page template in inches: its size, conveyor direction, head modules and panel
 * layout. HeadModuleManager turns the head list into the strips that each head prints across the
 * template page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Lanterex.Vdp.PageTemplate
{
    /// <summary>
    /// 紙の送り方向: Vertical = ページが上から下へ、Horizontal = 左から右へ進む
    /// </summary>
    public enum ConveyorDirection
    {
        Vertical = 0,
        Horizontal,
    }

    /// <summary>
    /// ヘッドモジュール: 送り方向と直角の位置 Offset から幅 Width を印字する(インチ)
    /// </summary>
    [Serializable]
    public class HeadModule
    {
        public float Offset { get; set; }
        public float Width { get; set; }
    }

    /// <summary>
    /// テンプレートページ上のパネル(VdpPage 1枚分)の位置
    /// </summary>
    [Serializable]
    public class PagePanel
    {
        public float Y { get; set; }
    }

    /// <summary>
    /// 印刷機のページテンプレート(インチ)
    /// </summary>
    [Serializable]
    public class VdpPageTemplate
    {
        public ConveyorDirection ConveyorDirection { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public List<HeadModule> HeadModules { get; set; } = new List<HeadModule>();
        public List<PagePanel> Panels { get; set; } = new List<PagePanel>();
        public float PanelWidth { get; set; }
        public float PanelHeight { get; set; }
    }

    /// <summary>
    /// 各ヘッドモジュールがテンプレートページ上で印字する帯を求める
    /// </summary>
    public class HeadModuleManager
    {
        private readonly ConveyorDirection m_direction;
        private readonly SizeF m_pageSize;
        /// <summary>
        /// Holds the caller's list itself, so later changes to it show in the next
        /// CalcHeadCoverZones.
        /// </summary>
        private readonly List<HeadModule> m_headModules;

        /// <param name="pageScale">表示倍率。帯はインチ単位なので倍率に依らない</param>
        public HeadModuleManager(ConveyorDirection direction, SizeF pageSize, List<HeadModule> headModules, float pageScale)
        {
            m_direction = direction;
            m_pageSize = pageSize;
            m_headModules = headModules;
        }

        public List<RectangleF> CalcHeadCoverZones()
        {
            List<RectangleF> zones = new List<RectangleF>();
            foreach (HeadModule head in m_headModules)
            {
                if (m_direction == ConveyorDirection.Vertical)
                {
                    // Vertical: each strip spans the full height at x = Offset, so heads at 0.5
                    // and 4.5 with width 3 on an 8x12 page give (0.5,0,3,12) and (4.5,0,3,12).
                    zones.Add(new RectangleF(head.Offset, 0, head.Width, m_pageSize.Height));
                }
                else
                {
                    // Horizontal: Offset and Width run along y, and each strip spans the full page
                    // width.
                    zones.Add(new RectangleF(0, head.Offset, m_pageSize.Width, head.Width));
                }
            }
            return zones;
        }
    }
}
