using System;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;
using System.Collections.Generic;

using Lanterex.Vdp.PageOutput;
using Lanterex.Vdp.Common.Element.NS_VdpPage;
namespace Lanterex.Vdp.Common.Element
{
    /// <summary>
    /// Besides the rectangle element behavior, the page exposes its background image through
    /// IImageEx (Image, ImageFile, NeedRip) and lets callers switch background drawing on or off
    /// through IBackgroupOutput.
    /// </summary>
    [Serializable]
    public class VdpPage : RectangleElementBase, IBackgroupOutput, IImageEx, IXmlSerializable
    {
        //---------------------------------------------------
        #region properties

        /// <summary>
        /// 用于支持一些对齐操作功能
        /// </summary>
        public override List<Point> GraphicsPath_PixelPoints
        {
            // The outline follows the background image rather than the page when an image has been
            // parsed; m_imgparser is only created when drawing or reading Image, so before the
            // first draw the base outline is returned.
            get
            {
                // Any of the three missing conditions falls back to the page's own outline, so a
                // file path that failed to decode still aligns to the page bounds.
                if (string.IsNullOrEmpty(background_img_file) || m_imgparser == null  || m_imgparser.Result == null)
                {
                    return base.GraphicsPath_PixelPoints;
                }

                // Uses the same stretch helper, bounds and alignment as finallyDrawImage, so the
                // outline matches the rectangle the image is actually drawn into.
                RectangleF stretchRect = StretchHelper.calcDisplayRect(NormalBoundRectangle, this.m_imgparser.Size, this.BKAlignment);
                PointF p = stretchRect.Location;
                SizeF size = stretchRect.Size;

                // Corners go top-left, bottom-left, bottom-right, top-right.
                PointF[] pts = new PointF[]
                {
                            new PointF(p.X,p.Y),
                            new PointF(p.X,p.Y + size.Height),
                            new PointF(p.X + size.Width,p.Y + size.Height),
                            new PointF(p.X + size.Width,p.Y)
                };

                var graphicsPath_PixelPoints = new List<Point>();
                foreach (var p2 in pts)
                {
                    // Page units are scaled to pixels by the global DPI and truncated toward zero;
                    // for example X = 1.5 at DpiX = 96 gives 144.
                    graphicsPath_PixelPoints.Add(new Point((int)(p2.X * GlobalVar.DpiX), (int)(p2.Y * GlobalVar.DpiY)));
                }

                return graphicsPath_PixelPoints;
            }
        }

        /// <summary>
        /// The single element type this class answers for when elements are created by type.
        /// </summary>
        public static VdpElementType[] GetVdpElementTypes()
        {
            return new VdpElementType[] { VdpElementType.eVdpPage };
        }

        /// <summary>
        /// Factory entry point: starts from the constructor's defaults, then overrides the back
        /// color with Tomato; any failure is dumped and null is returned, so callers must check for
        /// null.
        /// </summary>
        public static ElementBase CreateInstance(ParamForElementCreation param)
        {
            try
            {
                VdpPage page = new VdpPage();
                page.Fill = true;
                page.BackColor = Color.Tomato;
                page.Visible = true;
                // Same 10000 by 10000 bounds the constructor already sets.
                page.BoundRectangle = new RectangleF(0, 0, 10000, 10000);
                return page;
            }
            catch (Exception ex)
            {
                Lanterex.Vdp.Common.StaticFunc.DumpException(ex, 2, null);
            }
            return null;
        }

        /// <summary>
        /// Starts as Singlefile, but both the constructor and ReadXml assign through TextMode, so
        /// the global helper is updated on creation.
        /// </summary>
        private TextRenderMode _textMode = TextRenderMode.Singlefile;

        public Common.TextRenderMode TextMode
        {
            get
            {
                return _textMode;
            }
            set
            {
                // The global GdiTextRenderHelper mode is pushed only when this page's value
                // changes; assigning the value a page already holds does not re-push it, so the
                // helper keeps whatever mode any page pushed last.
                if (_textMode != value)
                {
                    _textMode = value;
                    LanterexGdiTextRender.GdiTextRenderHelper.TextMode = value;
                }
            }
        }

        public DisplayUnit DesignUnit { get; set; }

        /// <summary>
        /// A page is never transparent, whatever the base class would report.
        /// </summary>
        public override bool Transparent
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Built from dpi_x and dpi_y, which only the binary stream restores; pages loaded from XML
        /// keep the 600 by 600 defaults.
        /// </summary>
        public SizeF Resolution
        {
            get
            {
                return new SizeF(dpi_x, dpi_y);
            }
        }
        /// <summary>
        /// Filled only by binary deserialization; nothing in this class sets it otherwise.
        /// </summary>
        public string Comment
        {
            get
            {
                return job_comment;
            }
        }
        /// <summary>
        /// Anchor passed to the stretch helper for placing the background image; persisted in both
        /// formats and reset to MiddleCenter when the binary stream lacks it.
        /// </summary>
        internal ContentAlignment BKAlignment = ContentAlignment.MiddleCenter;

        /// <summary>
        /// Default taken from the component configuration once, when the page object is built.
        /// </summary>
        private bool m_bNotAllowRepeatPrint = VdpConstants.TheComponentConfig.DefaultNotAllowReprint;

        /// <summary>
        /// One key shared by the binary stream and GetAttribute, so both agree on the name.
        /// </summary>
        const string c_Forbid_Repeat_Print = "Forbid_Repeat_Print";
        /// <summary>
        /// Order matters: TextMode goes through the property so the global text helper switches to
        /// Tokened, and rip parameters are seeded from the run configuration's defaults before any
        /// stored values are loaded.
        /// </summary>
        public VdpPage()
        {
            base.VdpElementType = VdpElementType.eVdpPage;
            this.TextMode = TextRenderMode.Tokened;
            base.Fill = true;
            base.BackColor = Color.White;
            base.Visible = true;
            this.BoundRectangle = new RectangleF(0, 0, 10000, 10000);
            m_ripparam = new RipParam();
            this.DesignUnit = DisplayUnit.EN_Unit_Mil;
            RunConfigHelp rch = RunConfigHelp.CreateInstance();
            var drp = rch.DefaultRipParam;
            m_ripparam.Resolution = new SizeF(drp.Res.ResolutionX, drp.Res.ResolutionY);
            // Enum.Parse throws if the configured density string is not a DensityType name, which
            // aborts construction.
            m_ripparam.Density = (DensityType)Enum.Parse(typeof(DensityType), drp.Density);

            m_ripparam.ColorDepth = drp.ColorDepth;

            // The page's own dot list is replaced only when the defaults have entries; with an
            // empty default list RipParam keeps whatever list it starts with.
            if (drp.ChannelVariableDots.Count > 0)
            {
                m_ripparam.ChannelVariableDots.Clear();
                for (int i = 0; i < drp.ChannelVariableDots.Count; i++)
                {
                    // Each entry is copied through Clone, so editing this page's channel dots does
                    // not go through the shared default objects.
                    m_ripparam.ChannelVariableDots.Add(drp.ChannelVariableDots[i].Clone() as ChannelVariableDot);
                }
            }
            
            // The configured page adjustment applies only when the global job type is
            // ThirdParty_Spectra; every other job type gets PageAdjustment.None.
            if (VdpConstants.g_jobtype == JobType.ThirdParty_Spectra)
            {
                m_ripparam.PageAdjust = (PageAdjustment)Enum.Parse(typeof(PageAdjustment), drp.PageAdjust);
            }
            else
            {
                m_ripparam.PageAdjust = PageAdjustment.None;
            }
        }
        public bool NotAllowRepeatPrint
        {
            get
            {
                return m_bNotAllowRepeatPrint;
            }
            set
            {
                m_bNotAllowRepeatPrint = value;
            }
        }
        /// <summary>
        /// MemberwiseClone copies every reference, so the parser is cleared to make the copy build
        /// its own; sharing it would let one page dispose the other's parser when the draw scale
        /// changes. InitializeFromOther then copies state from this page into the clone.
        /// </summary>
        public override object Clone()
        {
            VdpPage v2 = base.MemberwiseClone() as VdpPage;
            v2.m_imgparser = null;
            v2.InitializeFromOther(this);
            return v2;

        }
        #endregion
        //----------------------------------------------

        #region class members

        internal static readonly int max_page_number = int.MaxValue;	//page
        /// <summary>
        /// Both limits can be replaced per AppDomain by the static constructor below.
        /// </summary>
        internal static readonly float max_page_size_in_inch = 100;


        /// <summary>
        /// Reads optional overrides from AppDomain data before any page is used; readonly statics
        /// can only be assigned here.
        /// </summary>
        static VdpPage()
        {
            AppDomain domain = AppDomain.CurrentDomain;

            object os = domain.GetData("VDP.MAX_PAGE_NUMBER_int");
            if (os != null)
            {
                // The unboxing cast must match exactly, so a value stored as long instead of int
                // throws, is swallowed, and leaves the default.
                try { max_page_number = (int)os; }
                catch (Exception) { }
            }

            os = domain.GetData("VDP.MAX_PAGE_SIZE_IN_INCH_float");
            if (os != null)
            {
                // Same rule: a double 100.0 stored under the float key fails the cast and
                // max_page_size_in_inch stays 100.
                try { max_page_size_in_inch = (float)os; }
                catch (Exception) { }
            }
        }
        #endregion
        //-------------------------------------
 

        #region override methods
        protected override void DrawMySelf(Graphics g, Pen pen, float pageScale)
        {
            // With output type Both, the primary view always draws the background, while other
            // targets draw it only when OutputBackground is true; VariableOnly never draws it, and
            // any other type always does.
            if (this.m_backgroundOutputType == BackgroupOutputType.Both)
            {
                if (this.TheGraphicsType != GraphicsType.PrimaryViewGraphics && this.OutputBackground == false)
                {
                    return;
                }
            }
            else if (this.m_backgroundOutputType == BackgroupOutputType.VariableOnly)
            {
                return;
            }

            bool bUseOldVersionMethod = false;

            if (bUseOldVersionMethod)
            {
                this.DrawMySelf_OldVersion(g, pen, pageScale);
            }
            else
            {
                // Saving and restoring the graphics state keeps Draw's changes from reaching later
                // elements; Draw catches its own exceptions, so Restore is always reached.
                GraphicsState savedState = g.Save();
                {
                    this.Draw(g, pen, pageScale);
                }
                g.Restore(savedState);
            }
        }

        /// <summary>
        /// Paints in layers, later ones on top: fill color, printhead bands (primary view with a
        /// template only), background image, grid. Any exception is shown in a message box instead
        /// of propagating to the caller.
        /// </summary>
        private void Draw(Graphics g, Pen pen, float pageScale)
        {
            try
            {
                Color backColor = this.BackColor;
                // An unset back color is painted as white rather than skipped.
                if (backColor == Color.Empty)
                {
                    backColor = Color.White;
                }

                // 绘制背景
                using (Brush page_bkcolor_brush = new SolidBrush(backColor))
                {
                    g.FillRectangle(page_bkcolor_brush, this.NormalBoundRectangle);

                    if (this.TheGraphicsType == GraphicsType.PrimaryViewGraphics && this.m_pagetpl != null)
                    {
                        // Coverage zones come from the template's conveyor direction, page width
                        // and height, head modules and the current scale.
                        var headManager = new Lanterex.Vdp.PageTemplate.HeadModuleManager(this.m_pagetpl.ConveyorDirection, new SizeF(this.m_pagetpl.PageWidth, m_pagetpl.PageHeight), m_pagetpl.HeadModules, pageScale);
                        var headCoverZones = headManager.CalcHeadCoverZones();

                        int headIndex = 0;

                        // Zones alternate between two configured colors: zone 0 gets color 1, zone
                        // 1 color 2, zone 2 color 1 again.
                        var partitionColors = new Color[] { VdpConstants.TheComponentConfig.PrintheadColor1, VdpConstants.TheComponentConfig.PrintheadColor2 };

                        foreach (var rc in headCoverZones)
                        {

                            RectangleF rcNew = rc;
                            // Zones are shifted up by the first panel's Y so they line up with the
                            // page; for example a zone at Y = 5 with the first panel at Y = 2
                            // lands at 3. The template must have at least one panel, otherwise the
                            // exception ends here in the message box.
                            rcNew.Y -= m_pagetpl.Panels[0].Y;
                            // Clips the band to the page; a zone outside the page becomes empty
                            // and paints nothing.
                            rcNew.Intersect(this.NormalBoundRectangle);

                            using (Brush brush = new SolidBrush(partitionColors[headIndex % 2]))
                            {
                                g.FillRectangle(brush, rcNew);
                                // The index advances even for clipped zones, so colors stay tied
                                // to zone order rather than to visible bands.
                                ++headIndex;
                            }
                        }
                    }
                }


                // Only null skips the image step; a path whose image fails to decode still gets
                // the red placeholder text from DrawBackgroundImage.
                if (this.background_img_file != null)
                {
                    this.DrawBackgroundImage(g, pen, pageScale);
                }
            
                // Draw Grid
                this.DrawGrid(g, pen, pageScale);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion


        #region Image Background

        #region properties

        /// <summary>
        /// Holds the decoded background image with its size, resolution and color depth; built
        /// lazily by UpdateImageParser and shared by drawing, Image, GetImageFactRectangle and the
        /// rip checks.
        /// </summary>
        internal ImageParser m_imgparser;
        /// <summary>
        /// Value reported through the IImageEx Tag property.
        /// </summary>
        const string c_strTag = "Background";
        const string c_strBkgIdentity = "Background";
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the parser only when the requested scale differs from the current one; the file
        /// name is not compared, so an existing parser is kept for a different strImage as long as
        /// the scale matches. A newly created parser keeps the factory's default Scale, so the next
        /// call with a different scale rebuilds it. Drawing at 0.5 and then reading Image at 1.0
        /// disposes and reparses each time the scale switches.
        /// </summary>
        private void UpdateImageParser(string strImage, float scale)
        {
            if (m_imgparser != null)
            {
                if (scale != m_imgparser.Scale)
                {
                    m_imgparser.Dispose();
                    m_imgparser = ImageParserFactory.CreateInstance(strImage);
                    m_imgparser.Scale = scale;
                    m_imgparser.Parser(MirroType.None);
                }
            }
            else
            {
                m_imgparser = ImageParserFactory.CreateInstance(strImage);
                m_imgparser.Parser(MirroType.None);
            }
        }
        /// <summary>
        /// Starts at the enum's default value; only the setter below replaces the helper.
        /// </summary>
        private Lanterex.Vdp.Common.StretchType _stretch;
        public StretchType Stretch
        {
            get
            {
                return this._stretch;
            }
            set
            {
                // The helper is recreated only when the stretch type actually changes.
                if (value != this._stretch)
                {
                    this._stretch = value;
                    this.StretchHelper = StretchHelperFactory.create(value);
                }
            }
        }
        StretchHelper _stretchHelper;
        /// <summary>
        /// Created on first use from the current Stretch, so it is never null when read.
        /// </summary>
        StretchHelper StretchHelper
        {
            get
            {
                if (_stretchHelper == null)
                {
                    _stretchHelper = StretchHelperFactory.create(this.Stretch);
                }
                return _stretchHelper;
            }
            set
            {
                _stretchHelper = value;
            }
        }
        /// <summary>
        /// Only the location of the display rectangle is returned; GetImageFactRectangle pairs it
        /// with the image's own size.
        /// </summary>
        PointF CalcImagePostion(SizeF szImage)
        {
            RectangleF imageRect = this.StretchHelper.calcDisplayRect(this.NormalBoundRectangle, szImage, this.BKAlignment);

            return imageRect.Location;
        }
        /// <summary>
        /// Parses at the current page scale. An image that cannot be decoded is shown as the red
        /// text "&lt;&lt;path&gt;&gt;" centered on the page, and any exception drops the parser so
        /// the next call starts from a fresh one.
        /// </summary>
        void DrawBackgroundImage(Graphics g, Pen pen, float pageScale)
        {
            try
            {
                UpdateImageParser(this.background_img_file, pageScale);
                if (this.m_imgparser.Result != null)
                {
                    this.finallyDrawImage(g);
                }
                else
                {
                    string text = string.Format("<<{0}>>", this.background_img_file);
                    using (Font font = new Font("Arial", 12))
                    {
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(text, font, Brushes.Red, this.NormalBoundRectangle, sf);
                    }
                }
            }
            catch (Exception)
            {
                m_imgparser = null;
            }
        }
        /// <summary>
        /// Draws the decoded image into the rectangle the stretch helper computes for the page
        /// bounds, image size and BKAlignment.
        /// </summary>
        void finallyDrawImage(Graphics g)
        {
            RectangleF imageRect = this.StretchHelper.calcDisplayRect(this.NormalBoundRectangle, this.m_imgparser.Size, this.BKAlignment);

            g.DrawImage(this.m_imgparser.Result, imageRect); //实际输出区域
        }
        void DrawBackgroundImage_Stretch(Graphics g, System.Drawing.Image bitmap)
        {


            g.DrawImage(bitmap, this.NormalBoundRectangle);
        }
        void DrawBackgroundImage_Center(Graphics g, System.Drawing.Image bitmap)
        {
            RectangleF pageRect = this.NormalBoundRectangle;

            float fImgW = (float)bitmap.Width / GlobalVar.DpiX;
            float fImgH = (float)bitmap.Height / GlobalVar.DpiY;

            float fImgX = (pageRect.Width - fImgW) / 2.0f;
            float fImgY = (pageRect.Height - fImgH) / 2.0f;

            RectangleF rcSrc = new RectangleF(new PointF(0, 0), bitmap.Size); //图片的原始大小
            RectangleF rcDest = new RectangleF(fImgX, fImgY, fImgW, fImgH); //实际输出区域

            g.DrawImage(bitmap, rcDest, rcSrc, GraphicsUnit.Pixel);
        }
        void DrawBackgroundImage_Titled(Graphics g, System.Drawing.Image bitmap)
        {
            RectangleF pageRect = this.NormalBoundRectangle;

            float fImgW = (float)bitmap.Width / GlobalVar.DpiX;
            float fImgH = (float)bitmap.Height / GlobalVar.DpiY;

            RectangleF rcSrc = new RectangleF(new PointF(0, 0), bitmap.Size); //图片的原始大小
            RectangleF rcDest = new RectangleF(0, 0, fImgW, fImgH);

            for (float x = 0; x < pageRect.Width; x += fImgW)
            {
                for (float y = 0; y < pageRect.Height; y += fImgH)
                {
                    rcDest.Location = new PointF(x, y);
                    g.DrawImage(bitmap, rcDest, rcSrc, GraphicsUnit.Pixel);
                }
            }
        }
        void DrawBackgroundImage(Graphics g, System.Drawing.Image bitmap, int tiled0_stretch1_center2)
        {

            if (g == null || bitmap == null)
            {
                return;
            }

            if (tiled0_stretch1_center2 == 1)
            {
                this.DrawBackgroundImage_Stretch(g, bitmap);
            }
            else if (tiled0_stretch1_center2 == 2)
            {
                this.DrawBackgroundImage_Center(g, bitmap);
            }
            else if (tiled0_stretch1_center2 == 0)
            {
                this.DrawBackgroundImage_Titled(g, bitmap);
            }
        }
        /// <summary>
        /// Draws only in the primary view with ShowGrid on. Lines start one grid step from the edge
        /// and stop before the far edge, so a 2.5 high page with a 1 inch step gets horizontal
        /// lines at 1 and 2. Both grid sizes must be positive, otherwise a loop never reaches its
        /// limit.
        /// </summary>
        void DrawGrid(Graphics g, Pen pen, float pageScale)
        {
            if (this.TheGraphicsType != GraphicsType.PrimaryViewGraphics)
            {
                return;
            }

            if (!VdpConstants.TheComponentConfig.ShowGrid)
            {
                return;
            }

            SmoothingMode oldMode = g.SmoothingMode;
            // Antialiasing is turned off so one-pixel grid lines stay crisp; if an exception skips
            // the reset below, DrawMySelf's state restore still puts it back.
            g.SmoothingMode = SmoothingMode.None;

            //线宽1
            using (Pen grid_pen = new Pen(VdpConstants.TheComponentConfig.GridColor, 0))
            {
                float interval;
                interval = VdpConstants.TheComponentConfig.GridSizeInch.Height;
                for (; interval < NormalBoundRectangle.Height; interval += VdpConstants.TheComponentConfig.GridSizeInch.Height)
                {
                    g.DrawLine(grid_pen, 0, interval, this.NormalBoundRectangle.Width, interval);
                }
                interval = VdpConstants.TheComponentConfig.GridSizeInch.Width;
                for (; interval < this.NormalBoundRectangle.Width; interval += VdpConstants.TheComponentConfig.GridSizeInch.Width)
                {
                    g.DrawLine(grid_pen, interval, 0, interval, this.NormalBoundRectangle.Height);
                }

                using (Pen pen2 = new Pen(Color.Black, -1))
                {
                    g.DrawRectangle(pen2, 0, 0, this.NormalBoundRectangle.Width, this.NormalBoundRectangle.Height);
                }
            }

            g.SmoothingMode = oldMode;
        }

        private SolidBrush page_bkcolor_brush;
        private Pen page_bkcolor_pen;

        static Pen grid_pen = null;
        void DrawMySelf_OldVersion(Graphics g, Pen pen, float pageScale)
        {
            System.Drawing.GraphicsUnit oldUnit = g.PageUnit;

            g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            try
            {
                Color backColor = this.BackColor;
                if (backColor == Color.Empty)
                {
                    backColor = Color.White;
                }
                if (this.page_bkcolor_brush == null)
                {
                    this.page_bkcolor_brush = new SolidBrush(backColor);
                    this.page_bkcolor_pen = new Pen(backColor);
                }
                else if (this.page_bkcolor_brush.Color != backColor)
                {
                    this.page_bkcolor_brush.Color = backColor;
                    this.page_bkcolor_pen.Color = backColor;
                }

                RectangleF bound_rect = this.BoundRectangle;

                Rectangle bound_rect_pixel = new Rectangle((int)(bound_rect.X * g.DpiX),
                                                (int)(bound_rect.Y * g.DpiY),
                                                (int)(bound_rect.Width * g.DpiX),
                                                (int)(bound_rect.Height * g.DpiY));

                g.DrawRectangle(this.page_bkcolor_pen, bound_rect_pixel);
                g.FillRectangle(this.page_bkcolor_brush, bound_rect_pixel);

                if (background_img_file == null)
                {
                    return;
                }

                if (!File.Exists(background_img_file))
                {
                    string nstrdefault = "Page Background Image will be clear because the file {0} does not exist.";
                    string msg = VdpPageStringResource.GetString(VdpPageStringID.VarImageWillDeleted_ss, nstrdefault, background_img_file);
                    MessageBox.Show(VdpConstants.MainForm, msg, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    background_img_file = null;
                    return;
                }
                try
                {

                    Image bitmap = get_background_img();
                    if (bitmap != null)
                    {
                        draw_bk_img(g, bound_rect_pixel, bitmap, this.bk_img_mode_tiled0_stretch1_center2);
                    }
                }
                catch (Exception )
                {
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                g.PageUnit = oldUnit;

                SmoothingMode oldmode = g.SmoothingMode;
                try
                {
                    g.SmoothingMode = SmoothingMode.None;
                    if (this.TheGraphicsType == GraphicsType.PrimaryViewGraphics)
                    {
                        if (VdpConstants.TheComponentConfig.ShowGrid)
                        {
                            if (grid_pen == null || grid_pen.Color != VdpConstants.TheComponentConfig.GridColor)
                            {
                                grid_pen = new Pen(VdpConstants.TheComponentConfig.GridColor);
                                grid_pen.Width = -1;//像素笔
                            }

                            float interval;
                            interval = VdpConstants.TheComponentConfig.GridSizeInch.Height;
                            for (; interval < this.NormalBoundRectangle.Height; interval += VdpConstants.TheComponentConfig.GridSizeInch.Height)
                            {
                                g.DrawLine(grid_pen, 0, interval, this.NormalBoundRectangle.Width, interval);
                            }
                            interval = VdpConstants.TheComponentConfig.GridSizeInch.Width;
                            for (; interval < this.NormalBoundRectangle.Width; interval += VdpConstants.TheComponentConfig.GridSizeInch.Width)
                            {
                                g.DrawLine(grid_pen, interval, 0, interval, this.NormalBoundRectangle.Height);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    g.SmoothingMode = oldmode;
                }
            }
        }

        /// <summary>
        /// Draws in pixel units: mode 1 stretches the whole image to dest_rect_pixel, mode 2
        /// centers it, mode 0 tiles it; any other value draws nothing. Positions are relative to
        /// the graphics origin, not to dest_rect_pixel's X and Y.
        /// </summary>
        internal static void draw_bk_img(Graphics g, Rectangle dest_rect_pixel, Image bitmap, int tiled0_stretch1_center2)
        {
            if (tiled0_stretch1_center2 == 1)
            {
                g.DrawImage(bitmap, dest_rect_pixel);
                return;
            }
            else if (tiled0_stretch1_center2 == 2)
            {
                int x_pos = -1;
                int width = -1;
                int y_pos = -1;
                int height = -1;

                // Centering per axis: an 800 pixel wide target with a 500 pixel image gives x_pos
                // 150 and width 500. When the image is wider than the target, the full source is
                // scaled into the target width instead of being cropped.
                if (bitmap.Width > dest_rect_pixel.Width)
                {
                    x_pos = 0;
                    width = dest_rect_pixel.Width;
                }
                else
                {
                    x_pos = (dest_rect_pixel.Width - bitmap.Width) / 2;
                    width = bitmap.Width;
                }

                if (bitmap.Height > dest_rect_pixel.Height)
                {
                    y_pos = 0;
                    height = dest_rect_pixel.Height;
                }
                else
                {
                    y_pos = (dest_rect_pixel.Height - bitmap.Height) / 2;
                    height = bitmap.Height;
                }

                g.DrawImage(bitmap, new Rectangle(x_pos, y_pos, width, height),
                            new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                            GraphicsUnit.Pixel);
                return;
            }
            if (tiled0_stretch1_center2 == 0)
            {
                for (int y_cnt = 0; y_cnt < dest_rect_pixel.Height / bitmap.Height + 1; y_cnt++)
                {
                    int y_pos = -1;
                    int y_crop = -1;
                    int height = -1;

                    if (dest_rect_pixel.Height % bitmap.Height == 0 && y_cnt == dest_rect_pixel.Height / bitmap.Height - 1)
                    {
                        break;
                    }

                    if (bitmap.Height >= dest_rect_pixel.Height)
                    {
                        y_pos = 0;
                        y_crop = bitmap.Height;
                        height = dest_rect_pixel.Height;
                    }
                    else
                    {
                        y_pos = y_cnt * bitmap.Height;
                        y_crop = Math.Min(dest_rect_pixel.Height - y_pos, bitmap.Height);
                        height = y_crop;
                    }

                    for (int x_cnt = 0; x_cnt < dest_rect_pixel.Width / bitmap.Width + 1; x_cnt++)
                    {
                        int x_pos = -1;
                        int x_crop = -1;
                        int width = -1;

                        if (dest_rect_pixel.Width % bitmap.Width == 0 && y_cnt == dest_rect_pixel.Width / bitmap.Width - 1)
                        {
                            break;
                        }

                        if (bitmap.Width >= dest_rect_pixel.Width)
                        {
                            x_pos = 0;
                            x_crop = bitmap.Width;
                            width = dest_rect_pixel.Width;
                        }
                        else
                        {
                            x_pos = x_cnt * bitmap.Width;
                            x_crop = Math.Min(dest_rect_pixel.Width - x_pos, bitmap.Width);
                            width = x_crop;
                        }

                        g.DrawImage(bitmap, new Rectangle(x_pos, y_pos, width, height),
                                    new Rectangle(0, 0, x_crop, y_crop),
                                    GraphicsUnit.Pixel);
                    }
                }
            }
        }

        string last_background_abs_file;
        Image back_ground_image = null;
        Image get_background_img()
        {
            if (null == background_img_file)
            {
                return null;
            }

            if (!File.Exists(background_img_file))
            {
                string nstrdefault = "Page Background Image will be clear because the file {0} does not exist.";
                string msg = VdpPageStringResource.GetString(VdpPageStringID.VarImageWillDeleted_ss, nstrdefault, background_img_file);

                return null;
            }

            if (this.back_ground_image != null
                && this.last_background_abs_file != background_img_file.ToLower())
            {
                this.back_ground_image.Dispose();
                this.back_ground_image = null;
            }

            if (this.back_ground_image == null)
            {
                try
                {
                    using (Image bitmap = Image.FromFile(background_img_file))
                    {
                        this.back_ground_image = bitmap.Clone() as Image;
                        this.last_background_abs_file = background_img_file.ToLower();
                    }
                }
                catch (Exception )
                {
                    string msg = StringResource.GetString(StringID.VDP_OPTION_OPENING_BITMAP_FILE_FAIL_s, "Fail to load background image file {0}", background_img_file);
                    MessageBox.Show(VdpConstants.MainForm, msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    background_img_file = null;
                    last_background_abs_file = null;
                }
            }

            return this.back_ground_image;
        }
        #endregion
        #endregion

        #region additional_method
        /// <summary>
        /// Localized title for the property window, with the resource key itself as fallback text.
        /// </summary>
        public override string GetPropertyFormTitle()
        {
            return VdpPageStringResource.GetString(VdpPageStringID.PropertyWinTitle, "PropertyWinTitle");
        }

        /// <summary>
        /// Always returns a new form bound to this page, whether or not the element is new.
        /// </summary>
        public override IPropertyForm GetPropertyForm(bool bNewElement)
        {
            PageProFormEx prf = new PageProFormEx(this);
            return prf;
        }

        #endregion

 

        /// <summary>
        /// Persisted in both the binary stream and XML (as PageNum).
        /// </summary>
        internal int num_of_page = 1;

        public int NumOfPage
        {
            set
            {
                num_of_page = value;
            }
            get
            {
                return num_of_page;
            }
        }



        /// <summary>
        /// Set only by binary deserialization; since WriteObjectData stores
        /// PrimaryDataSource.DataPath under this key, a round trip yields the data path, not a
        /// table name.
        /// </summary>
        public string Data_Source_Table_Name
        {
            get
            {
                return data_source_table_name;
            }
        }


        /// <summary>
        /// Empty until set or loaded; binary streams that lack it get a new GUID on load.
        /// </summary>
        private string m_unique_guid = string.Empty;

        /// <summary>
        /// Stored in the binary stream only; they back the Resolution property.
        /// </summary>
        internal float dpi_x = 600;
        internal float dpi_y = 600;

        internal string data_source_table_name;

        private string jobname;

        public string JobName
        {
            set
            {
                jobname = value;
            }
            get
            {
                return jobname;
            }
        }


        public string Unique_Guid
        {
            get
            {
                return m_unique_guid;
            }
            set
            {
                m_unique_guid = value;
            }
        }


        internal string job_comment;
        /// <summary>
        /// Null means no background image; XML loads turn an empty element into null, and both
        /// loaders may rewrite a missing path through Adjust_background_img_file.
        /// </summary>
        internal string background_img_file;

        /// <summary>
        /// Kept in the binary stream only; 1 is the stretch mode in draw_bk_img's numbering.
        /// </summary>
        internal int bk_img_mode_tiled0_stretch1_center2 = 1;

        /// <summary>
        /// Consulted only in DrawMySelf, when the output type is Both and the target is not the
        /// primary view.
        /// </summary>
        private bool m_outputBackground = true;
        public bool OutputBackground
        {
            get
            {
                return m_outputBackground;
            }
            set
            {
                m_outputBackground = value;
            }
        }

        /// <summary>
        /// Key names here must match those read in the protected constructor exactly. A
        /// SerializationException is swallowed silently and other exceptions are dumped; either way
        /// values after the failing call are absent from the stream, and the reader's fallbacks
        /// cover them.
        /// </summary>
        protected override void WriteObjectData(SerializationInfo inf, StreamingContext cxt)
        {
            try
            {
                base.WriteObjectData(inf, cxt);

                inf.AddValue("jobname", this.jobname);
                inf.AddValue("num_of_page", this.num_of_page);
                // Stored under the table-name key but holds the primary data source path.
                inf.AddValue("data_source_table_name", this.PrimaryDataSource.DataPath);
                inf.AddValue("job_comment", this.job_comment);
                inf.AddValue("dpi_x", this.dpi_x);
                inf.AddValue("dpi_y", this.dpi_y);
                inf.AddValue("background_img_file", this.background_img_file);
                inf.AddValue("bk_img_mode_tiled0_stretch1_center2", this.bk_img_mode_tiled0_stretch1_center2);

                inf.AddValue("output_background", this.m_outputBackground);

                // Stored with the declared template type so the reader can ask for that type by
                // key.
                inf.AddValue("m_pagetpl", this.m_pagetpl, typeof(PageTemplate.VdpPageTemplate));

                inf.AddValue("m_jobtype", this.m_jobtype, this.m_jobtype.GetType());

                inf.AddValue(c_Forbid_Repeat_Print, this.NotAllowRepeatPrint);

                // Guarantees a RipParam exists before it is stamped and written, so this call can
                // create one on the live page.
                if (this.m_ripparam == null)
                {
                    this.m_ripparam = new RipParam();
                }

                // Writing also updates the live RipParam; the reader's fallback uses this
                // DataSourceFile to reattach the data source when the multi-source handler is
                // missing.
                this.m_ripparam.DataSourceFile = this.PrimaryDataSource.DataPath;

                inf.AddValue("m_ripparam", this.m_ripparam, typeof(RipParam));

                // The modify version is written under "VersionFlag" and read back from the same
                // key.
                inf.AddValue("VersionFlag", this.m_modifyVersion);

                inf.AddValue("CreateVersion", this.m_createVersion);


                inf.AddValue("BKAlignment", this.BKAlignment, this.BKAlignment.GetType());

                inf.AddValue("m_multiDataHandler", this.m_multiDataHandler, typeof(DataSource.MultiDataSourceHandler));

                inf.AddValue("m_unique_guid", this.m_unique_guid);

            }
            catch (System.Runtime.Serialization.SerializationException )
            {
            }
            catch (System.Exception ex)
            {
                Lanterex.Vdp.Common.StaticFunc.DumpException(ex, 2, null);
            }
        }

        /// <summary>
        /// Repairs a stored background path that no longer exists, using the current job file
        /// location. For a stored C:\old\bg.png and job D:\jobs\a.vdp it tries D:\jobs\bg.png, then
        /// D:\jobs\a.png; if neither exists the path is left as it was. VdpConstants.JobFullName
        /// must already point at the job being loaded.
        /// </summary>
        private void Adjust_background_img_file()
        {
            if (!string.IsNullOrEmpty(this.background_img_file))
            {
                if (!File.Exists(background_img_file))
                {
                    //相对路径
                    var jobDir = Path.GetDirectoryName(VdpConstants.JobFullName);
                    var fileName = new System.IO.FileInfo(background_img_file).Name;
                    string concatPath = Path.Combine(jobDir,fileName);

                    if (System.IO.File.Exists(concatPath))
                    {
                        background_img_file = concatPath;
                    }

                    if (!File.Exists(background_img_file))
                    {
                        string jobNameNoExt = Path.GetFileNameWithoutExtension(VdpConstants.JobFullName);
                        string jobDirName = Path.GetDirectoryName(VdpConstants.JobFullName);
                        string bkExt = Path.GetExtension(background_img_file);
                        string short_pathAutoAdjust = Path.Combine(
                                                                    jobDirName,
                                                                    jobNameNoExt + bkExt);
                        if (System.IO.File.Exists(short_pathAutoAdjust))
                        {
                            background_img_file = short_pathAutoAdjust;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Deserializing constructor: field initializers still run but the parameterless
        /// constructor does not, so m_ripparam stays null unless it is read or its fallback runs.
        /// Keys up to bk_img_mode are required; a missing one jumps to the outer catch and leaves
        /// every later field at its initializer value. Each later key has its own try so older
        /// streams without it still load.
        /// </summary>
        protected VdpPage(SerializationInfo inf, StreamingContext cxt)
            : base(inf, cxt)
        {
            try
            {
                this.m_pagetpl = (PageTemplate.VdpPageTemplate)inf.GetValue("m_pagetpl", typeof(PageTemplate.VdpPageTemplate));
                // Publishes the loaded template globally as soon as it is read.
                VdpConstants._PageTemplate = m_pagetpl;

                this.jobname = inf.GetString("jobname");

                this.data_source_table_name = inf.GetString("data_source_table_name");

                this.num_of_page = (int)inf.GetValue("num_of_page", typeof(int));

                this.job_comment = inf.GetString("job_comment");

                this.dpi_x = (float)inf.GetValue("dpi_x", typeof(float));
                this.dpi_y = (float)inf.GetValue("dpi_y", typeof(float));
                this.background_img_file = inf.GetString("background_img_file");

                // Keeps the path exactly as stored, before Adjust_background_img_file rewrites it.
                this.m_background_img_file_Original = background_img_file;

                this.Adjust_background_img_file();

                this.bk_img_mode_tiled0_stretch1_center2 = (int)inf.GetValue("bk_img_mode_tiled0_stretch1_center2", typeof(int));
                try
                {
                    // A stream without this key throws SerializationException, which turns into
                    // the default true.
                    object os = inf.GetValue("output_background", typeof(bool));
                    if (os != null)
                    {
                        this.m_outputBackground = (bool)os;
                    }
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                    this.m_outputBackground = true;
                }

                try
                {
                    this.m_ripparam = inf.GetValue("m_ripparam", typeof(RipParam)) as RipParam;
                }
                catch
                {
                    this.m_ripparam = new RipParam();
                }

                try
                {
                    this.m_jobtype = (JobType)inf.GetValue("m_jobtype", typeof(JobType));
                    // Loading a page also sets the global job type; streams without one force the
                    // global value to ThirdParty_Spectra.
                    VdpConstants.g_jobtype = this.m_jobtype;
                }
                catch
                {
                    this.m_jobtype = VdpConstants.g_jobtype = JobType.ThirdParty_Spectra;
                }

                try
                {
                    this.BKAlignment = (ContentAlignment)inf.GetValue("BKAlignment", this.BKAlignment.GetType());
                }
                catch
                {
                    this.BKAlignment = ContentAlignment.MiddleCenter;
                }

                try
                {
                    this.m_createVersion = inf.GetString("CreateVersion");
                }
                catch (Exception)
                {
                    this.m_createVersion = "Unknown";
                }


                try
                {
                    this.m_modifyVersion = inf.GetString("VersionFlag");
                }
                catch (Exception)
                {
                    this.m_modifyVersion = "Unknown";
                }

                try
                {
                    NotAllowRepeatPrint = inf.GetBoolean(c_Forbid_Repeat_Print);
                }
                catch
                {
                    NotAllowRepeatPrint = VdpConstants.TheComponentConfig.DefaultNotAllowReprint;
                }

                try
                {
                    m_unique_guid = inf.GetString("m_unique_guid");
                }
                catch (Exception)
                {
                    // Streams from before the GUID was stored get a fresh one.
                    m_unique_guid = StaticFunc.MakeNewGuid();
                }

                try
                {
                    m_multiDataHandler =
                                    inf.GetValue("m_multiDataHandler",
                                                typeof(DataSource.MultiDataSourceHandler)) as DataSource.MultiDataSourceHandler;
                }
                catch
                {
                    // Without a stored handler, a new one is built for the current job file and
                    // the primary source is reattached from the path WriteObjectData stamped into
                    // RipParam.DataSourceFile.
                    m_multiDataHandler = new DataSource.MultiDataSourceHandler(VdpConstants.JobFullName);
                    this.PrimaryDataSource.AssignDataSource(this.m_ripparam.DataSourceFile, false);
                }
            }
            catch (System.Runtime.Serialization.SerializationException )
            {
                // A SerializationException from a required key still leaves background output on.
                this.m_outputBackground = true;
            }
            catch (System.Exception ex)
            {
                Lanterex.Vdp.Common.StaticFunc.DumpException(ex, 2, null);
            }
        }

        public event Lanterex.Vdp.Data.DataSource_Table.NotifyDataTableChanged_T NotifyDataTableChanged;

        /// <summary>
        /// Forwards a table change from a panel to page subscribers; with none attached nothing
        /// happens.
        /// </summary>
        public void notify_table_change_by_panel(Lanterex.Vdp.Data.DataSource_Table table, int max_rec, bool table_name_changed)
        {
            if (NotifyDataTableChanged != null)
            {
                NotifyDataTableChanged(table, max_rec, table_name_changed);
            }
        }

        /// <summary>
        /// Reloads this page's localized strings before refreshing the data table, so the refresh
        /// sees the new language.
        /// </summary>
        public override void Notify_UI_Language_Changed(CultureInfo culture_info)
        {
            VdpPageStringResource.ReloadResourceByUILocalize();
            this.Update_DataTable();
        }

        /// <summary>
        /// Both means the background follows OutputBackground for non-primary targets, as decided
        /// in DrawMySelf.
        /// </summary>
        private BackgroupOutputType m_backgroundOutputType = BackgroupOutputType.Both;

        void IBackgroupOutput.SetBackgroundOutputType(BackgroupOutputType whichType)
        {
            this.m_backgroundOutputType = whichType;
        }

        BackgroupOutputType IBackgroupOutput.GetBackgroundOutputType()
        {
            return this.m_backgroundOutputType;
        }

        private JobType m_jobtype;

        private string m_modifyVersion = "Unknown";

        private string m_createVersion = "Unknown";

        private string m_background_img_file_Original = "";

        private PageTemplate.VdpPageTemplate m_pagetpl;

        private RipParam m_ripparam;


        public PageTemplate.VdpPageTemplate VdpPageTemplate
        {
            get
            {
                return m_pagetpl;
            }
            set
            {
                m_pagetpl = value;
            }
        }


        public RipParam RipParam
        {
            get
            {
                return m_ripparam;
            }

            set
            {
                m_ripparam = value;
            }
        }


        /// <summary>
        /// String-keyed access used alongside the typed properties; names not handled here fall
        /// through to the base element.
        /// </summary>
        public override object GetAttribute(string attributeName)
        {
            switch (attributeName)
            {
                // The background image path is what this page reports as its bound data.
                case "BIND_DATA":
                    return background_img_file;
                case c_VdpPageTemplate_AttrName:
                    return m_pagetpl;
                case c_RipParam_AttrName:
                    {
                        // RipParam is created on demand so this key never returns null.
                        if (this.m_ripparam == null)
                        {
                            this.m_ripparam = new RipParam();
                        }
                        return this.m_ripparam;
                    }

                case "JobType":
                    return this.m_jobtype;

                case c_Forbid_Repeat_Print:
                    return this.m_bNotAllowRepeatPrint;

                case "RipParam_OutputRecords":
                    return this.RipParam.OutputRecords;

                case "DesignUnit":
                    // Returned as the enum name, not the enum value.
                    return this.DesignUnit.ToString();

                case "Guid":
                    return this.Unique_Guid;

                default:
                    return base.GetAttribute(attributeName);
            }
        }
        public const string c_VdpPageTemplate_AttrName = "VdpPageTemplate";
        public const string c_Size = "Size";
        public const string c_RipParam_AttrName = "RipParam";


        /// <summary>
        /// Unknown names are ignored here and, unlike GetAttribute, never reach the base element.
        /// </summary>
        public override void SetAttribute(string attributeName, object attributeValue)
        {
            switch (attributeName)
            {
                case c_VdpPageTemplate_AttrName:
                    // A value of any other type is ignored; a template also resizes the page to
                    // its panel width and height while keeping the page's X and Y.
                    if (attributeValue is PageTemplate.VdpPageTemplate)
                    {
                        m_pagetpl = (PageTemplate.VdpPageTemplate)attributeValue;

                        this.SetAttribute(c_Size, new SizeF(m_pagetpl.PanelWidth, m_pagetpl.PanelHeight));
                    }
                    break;

                case c_RipParam_AttrName:
                    {
                        // The "as" cast stores null when the value is not a RipParam.
                        this.m_ripparam = attributeValue as RipParam;
                    }
                    break;

                case c_Size:
                    {
                        // The value must be a SizeF, otherwise the unboxing cast throws; only
                        // width and height change.
                        SizeF size = (SizeF)attributeValue;
                        RectangleF rcNew = new RectangleF();
                        rcNew.X = this.BoundRectangle.X;
                        rcNew.Y = this.BoundRectangle.Y;
                        rcNew.Width = size.Width;
                        rcNew.Height = size.Height;

                        this.BoundRectangle = rcNew;
                    }
                    break;

                case "JobType":
                    this.m_jobtype = (JobType)attributeValue;

                    // For ThirdParty_Other_CMYK the color modes are replaced by the four CMYK
                    // variants; RipParam must already exist.
                    if (this.m_jobtype == Lanterex.Vdp.Common.JobType.ThirdParty_Other_CMYK)
                    {
                        this.m_ripparam.ColorModes = new OutColorMode[] { OutColorMode.CMYK, OutColorMode.CMYK_X2, OutColorMode.CMYK_X4, OutColorMode.CMYK_X8 };
                    }
                    break;

                case "ModifyVersion":
                    this.m_modifyVersion = (string)attributeValue;
                    break;

                case "CreateVersion":
                    this.m_createVersion = (string)attributeValue;
                    break;

                case "RipParam_OutputRecords":
                    this.RipParam.OutputRecords = (int[])attributeValue;
                    break;
            }
        }
        /// <summary>
        /// Reads the rip rotation from the active drawing's page element, which may be a different
        /// page from this one, adds this page's RotateAngle and passes the sum to
        /// CovertAngleAs_0_To_360. The active drawing object must be a VdpDrawing, or the "as" cast
        /// yields null and the next call throws.
        /// </summary>
        public float CalcFinalAngle()
        {

            var drawingPage = VdpConstants.ActiveVdpDrawingObj as DrawingGui.VdpDrawing;
            var pageElement = drawingPage.GetPageElement();
            
            RipParam ripParam = pageElement.GetAttribute(c_RipParam_AttrName) as RipParam;
            var finalPageRotateAngle = StaticFunc.CovertAngleAs_0_To_360(ripParam.PageRotateAngle + this.RotateAngle);
            return finalPageRotateAngle;
        }
        #region IImageEx Members

        /// <summary>
        /// The tag is fixed; assignments are accepted and discarded.
        /// </summary>
        public string Tag { get { return c_strTag; } set { /*no change*/ } }

        /// <summary>
        /// The background image always reports itself as halftone.
        /// </summary>
        public bool Halftone { get { return true; } }

        /// <summary>
        /// Parses at scale 1.0, which rebuilds the parser if it was last built at the draw scale,
        /// and returns null only when no parser exists.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                this.UpdateImageParser(this.background_img_file, 1.0f);
                if (this.m_imgparser != null)
                {
                    return this.m_imgparser.Result;
                }
                return null;
            }
        }

        public string ImageFile { get { return this.background_img_file; } }

        /// <summary>
        /// Only a page with a non-empty background path needs ripping.
        /// </summary>
        public override bool NeedRip
        {
            get
            {
                if (this.background_img_file == null ||
                    this.background_img_file.Equals(""))
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Starts from the page bounds. If the file exists, position comes from the stretch helper
        /// but size is the image's own size, so in stretch modes the result can differ from the
        /// drawn rectangle. Any exception is swallowed and whatever fields were already set are
        /// returned. Per UpdateImageParser's rule, an existing parser at scale 1.0 is reused even
        /// when strImage names another file.
        /// </summary>
        public RectangleF GetImageFactRectangle(string strImage)
        {
            RectangleF rcImage = this.NormalBoundRectangle;

            RectangleF rf = new RectangleF(rcImage.Location, this.NormalBoundRectangle.Size);

            try
            {
                if (System.IO.File.Exists(strImage))
                {
                    this.UpdateImageParser(strImage, 1.0f);
                    if (m_imgparser != null)
                    {
                        SizeF size = m_imgparser.Size;
                        PointF point = this.CalcImagePostion(size);
                        rf.X = point.X;
                        rf.Y = point.Y;
                        rf.Width = size.Width;
                        rf.Height = size.Height;
                    }
                }
            }
            catch (Exception)
            {
            }

            return rf;
        }

        /// <summary>
        /// Throws when the background image cannot be decoded, when a PRT image's resolution
        /// differs from szRes, or when its color depth differs from nColorDepth; a page without a
        /// background passes silently.
        /// </summary>
        public void VerifyBeforeRip(SizeF szRes, int nColorDepth, int[] outputrecords)
        {
            if (background_img_file != null && !background_img_file.Equals(""))
            {
                UpdateImageParser(background_img_file, 1.0f);
                if (this.m_imgparser.Result == null)
                {
                    string strid = StringResource.GetString(StringID.VDP_BACKGROUND_IMAGE_CHECK_FAIL_s);
                    string msg = string.Format(strid, background_img_file);
                    throw new Exception(msg);
                }

                SizeF res = this.m_imgparser.Resolution;

                // Resolution is compared only for images read by PrtParser; other formats are
                // checked for color depth alone.
                if (m_imgparser is PrtParser)
                {
                    if (res != szRes)
                    {
                        throw new VdpVariableImage_PRTParamMistake();
                    }
                }

                if (m_imgparser.ColorDepth != nColorDepth)
                {
                    throw new VdpVariableImage_PRTParamMistake();
                }
            }


        }

        /// <summary>
        /// Same checks as VerifyBeforeRip, but each failure throws with a localized message naming
        /// the file; a 300 by 300 PRT against a 600 by 600 rip reports "300*300".
        /// </summary>
        public void RippingCheck(System.Drawing.SizeF res, int color_depth)
        {
            if (background_img_file != null
                && !background_img_file.Equals(""))
            {
                UpdateImageParser(background_img_file, 1.0f);
                if (this.m_imgparser.Result == null)
                {
                    string strid = StringResource.GetString(StringID.VDP_BACKGROUND_IMAGE_CHECK_FAIL_s);
                    string msg = string.Format(strid, background_img_file);
                    throw new Exception(msg);
                }

                SizeF img_res = this.m_imgparser.Resolution;
                if (m_imgparser is PrtParser && img_res != res)
                {
                    string strDpi = string.Format("{0}*{1}", img_res.Width, img_res.Height);
                    string nederr = Common.StringResource.GetString(StringID.VDP_NEDERROR_BACKGROUND_IMAGE_RESOLUTION_MISTAKE_ssss);
                    string msg = string.Format(nederr, background_img_file, strDpi);

                    throw new Exception(msg);
                }

                if (m_imgparser.ColorDepth != color_depth)
                {
                    string nederr = Common.StringResource.GetString(StringID.VDP_NEDERROR_BACKGROUND_IMAGE_COLORDEPTH_MISTAKE_ssys);

                    string msg = string.Format(nederr, background_img_file, this.m_imgparser.ColorDepth);
                    throw new Exception(msg);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true when the current element was recognized and consumed; the
        /// ReadElementContentAs calls move the reader past the element. Unrecognized names return
        /// false and leave the reader where it was. Enum values are parsed ignoring case, and an
        /// unknown name throws.
        /// </summary>
        protected bool ReadOtherProperty(XmlReader reader)
        {
            bool nResult = false;
            if (reader.Name == "JobName")
            {
                this.jobname = reader.ReadElementContentAsString();
                nResult = true;
            }
            else if (reader.Name == "Guid")
            {
                this.m_unique_guid = reader.ReadElementContentAsString();
                nResult = true;
            }
            else if (reader.Name == "PageNum")
            {
                this.num_of_page = reader.ReadElementContentAsInt();
                nResult = true;
            }
            else if (reader.Name == "IsNotAllowRepeatPrint")
            {
                this.m_bNotAllowRepeatPrint = reader.ReadElementContentAsBoolean();
                nResult = true;
            }
            else if (reader.Name == "IsOutputBackground")
            {
                this.m_outputBackground = reader.ReadElementContentAsBoolean();
                nResult = true;
            }

            else if (reader.Name == c_RipParam_AttrName)
            {
                this.m_ripparam = StaticRWXmlFunc.ReadObject(reader) as RipParam;
                nResult = true;
            }
            else if (reader.Name == "BackgroundImage")
            {
                this.background_img_file = reader.ReadElementContentAsString();
                // Empty content means no image and is stored as null, matching how
                // WriteOtherProperty writes a null path.
                if (background_img_file == string.Empty)
                {
                    background_img_file = null;
                }
                else
                {
                    this.Adjust_background_img_file();
                }
                nResult = true;
            }
            else if (reader.Name == "BKAlignment")
            {
                string strAlignment = reader.ReadElementContentAsString();
                this.BKAlignment = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), strAlignment, true);
                nResult = true;
            }

            else if (reader.Name == "DesignUnit")
            {
                string str = reader.ReadElementContentAsString();
                this.DesignUnit = (DisplayUnit)Enum.Parse(typeof(DisplayUnit), str, true);
                nResult = true;
            }
            else if (reader.Name == "TextMode")
            {
                string str = reader.ReadElementContentAsString();
                // Goes through the property so the global text render helper follows the loaded
                // mode.
                this.TextMode = (Lanterex.Vdp.Common.TextRenderMode)Enum.Parse(typeof(Lanterex.Vdp.Common.TextRenderMode), str, true);
                nResult = true;
            }
            else if (reader.Name == "Stretch")
            {
                string str = reader.ReadElementContentAsString();
                // Goes through the property so the stretch helper is rebuilt for the loaded type.
                this.Stretch = (StretchType)Enum.Parse(typeof(StretchType), str, true);
                nResult = true;
            }




            return nResult;
        }
        /// <summary>
        /// Writes the simple fields that ReadOtherProperty reads back, with two differences:
        /// JobName is not written, and DesignUnit comes from the global Last_Used_Unit rather than
        /// this page's value.
        /// </summary>
        protected void WriteOtherProperty(XmlWriter writer)
        {
            writer.WriteElementString("Guid",this.m_unique_guid );

            writer.WriteElementString("PageNum", this.num_of_page.ToString());

            // Booleans are lowercased because XML boolean content accepts "true" and "false" but
            // not "True" or "False", which ReadElementContentAsBoolean would reject.
            writer.WriteElementString("IsNotAllowRepeatPrint", this.m_bNotAllowRepeatPrint.ToString().ToLower());
            writer.WriteElementString("IsOutputBackground", this.m_outputBackground.ToString().ToLower());

            // A null path is written as an empty element, which the reader turns back into null.
            writer.WriteElementString("BackgroundImage", this.background_img_file);

            writer.WriteElementString("BKAlignment", this.BKAlignment.ToString());

            writer.WriteElementString("DesignUnit", VdpConstants.TheComponentConfig.Last_Used_Unit.ToString());
            writer.WriteElementString("Stretch", this.Stretch.ToString());
            writer.WriteElementString("TextMode", this.TextMode.ToString());

            Lanterex.Vdp.Common.StaticRWXmlFunc.WriteObject(writer, c_RipParam_AttrName, this.m_ripparam);

        }

        /// <summary>
        /// Resets the multi-source handler, takes the job type from the global setting and sets
        /// TextMode to Singlefile before reading, so files without a TextMode element load as
        /// Singlefile rather than the constructor's Tokened. Elements are handled by name, so their
        /// order in the file does not matter.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            base.m_multiDataHandler = new DataSource.MultiDataSourceHandler();
            m_jobtype = VdpConstants.g_jobtype;
            this.TextMode = Common.TextRenderMode.Singlefile; //2013-02-06 设置元素默认值

            while (reader.Read())
            {

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Rect")
                    {
                        // Rect and DataSourceSet are read from a subtree, then Skip moves the
                        // reader past the whole element so its children are not read again at this
                        // level.
                        base.ReadRetangle(reader.ReadSubtree());
                        reader.Skip();
                    }
                    else if (reader.Name == "DataSourceSet")
                    {
                        this.m_multiDataHandler.ReadXml(reader.ReadSubtree());
                        reader.Skip();
                    }
                    else if (reader.Name == "Template")
                    {
                        this.m_pagetpl = StaticRWXmlFunc.ReadObject(reader) as PageTemplate.VdpPageTemplate;
                        // As in the binary path, the loaded template is also published globally.
                        VdpConstants._PageTemplate = m_pagetpl;
                    }
                    else
                    {
                        ReadOtherProperty(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Writes rectangle, simple fields, data sources and then the template; ReadXml dispatches
        /// by element name, so this order is a convention rather than a requirement.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            base.WriteRetangle(writer);

            this.WriteOtherProperty(writer);

            this.m_multiDataHandler.WriteXml(writer);


            Lanterex.Vdp.Common.StaticRWXmlFunc.WriteObject(writer, "Template", this.m_pagetpl);
        }
    }
}




// End of file
