/*
 * Holds process-wide static state shared by the host and by elements: display configuration, the
 * job type and full path, the main form, the active drawing and a page template, plus the screen
 * DPI read once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// ホストプログラムと各要素が共有する設定と状態
    /// </summary>
    public static class VdpConstants
    {
        public class ComponentConfig
        {
            public bool DefaultNotAllowReprint = false;
            public Color PrintheadColor1 = Color.FromArgb(255, 230, 230);
            public Color PrintheadColor2 = Color.FromArgb(230, 230, 255);
            public bool ShowGrid = true;
            public Color GridColor = Color.LightGray;
            /// <summary>
            /// Grid cells are half an inch in both directions.
            /// </summary>
            public SizeF GridSizeInch = new SizeF(0.5f, 0.5f);
            public DisplayUnit Last_Used_Unit = DisplayUnit.EN_Unit_Mil;
        }

        public static ComponentConfig TheComponentConfig = new ComponentConfig();

        public static JobType g_jobtype = JobType.Design;

        public static string dotnet_img_filter_string = "Image Files|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All Files|*.*";

        public static Form MainForm;

        public static object ActiveVdpDrawingObj;

        public static string JobFullName;

        public static PageTemplate.VdpPageTemplate _PageTemplate;
    }

    public static class GlobalVar
    {
        public static readonly float DpiX;
        public static readonly float DpiY;

        /// <summary>
        /// Runs once, on first use of GlobalVar; the DPI of the screen device context from a zero
        /// window handle then stays fixed for the rest of the process.
        /// </summary>
        static GlobalVar()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                DpiX = g.DpiX;
                DpiY = g.DpiY;
            }
        }
    }
}
