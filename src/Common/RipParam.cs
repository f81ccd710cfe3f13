/*
 * Plain serializable containers for a page's RIP settings and for the dot values of each channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// ページのRIPパラメータ
    /// </summary>
    [Serializable]
    public class RipParam
    {
        public SizeF Resolution { get; set; }
        public DensityType Density { get; set; }
        public int ColorDepth { get; set; }
        /// <summary>
        /// Starts as an empty list, while ColorModes and OutputRecords start as null.
        /// </summary>
        public List<ChannelVariableDot> ChannelVariableDots { get; set; } = new List<ChannelVariableDot>();
        public PageAdjustment PageAdjust { get; set; }
        public OutColorMode[] ColorModes { get; set; }
        public int[] OutputRecords { get; set; }
        public string DataSourceFile { get; set; }
        public float PageRotateAngle { get; set; }
    }

    /// <summary>
    /// チャンネル(インク)ごとの可変ドット値
    /// </summary>
    [Serializable]
    public class ChannelVariableDot : ICloneable
    {
        public string Name { get; set; }
        public int[] Dots { get; set; }

        public object Clone()
        {
            // MemberwiseClone would share the Dots array, so the array is copied to keep edits on
            // the clone away from the original; a null array stays null.
            ChannelVariableDot dot = this.MemberwiseClone() as ChannelVariableDot;
            dot.Dots = this.Dots == null ? null : this.Dots.Clone() as int[];
            return dot;
        }
    }
}
