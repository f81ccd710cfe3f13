/*
 * Defines the shared base of page elements: common display state (type, fill, colour, visibility,
 * rotation and bounds in inches), a primary data source held by a MultiDataSourceHandler, and the
 * drawing entry point. DrawElement prepares the Graphics with inch units, a scale transform and a
 * hairline pen, then hands off to the abstract DrawMySelf. Binary serialization goes through the
 * explicit ISerializable method to the virtual WriteObjectData, and the protected serialization
 * constructor reads the same keys back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace Lanterex.Vdp.Common.Element
{
    /// <summary>
    /// ページに置かれる要素の基底クラス(座標はインチ単位)
    /// </summary>
    [Serializable]
    public abstract class ElementBase : ISerializable
    {
        /// <summary>
        /// Created by both constructors; the serialization constructor gets one by chaining to
        /// this().
        /// </summary>
        protected DataSource.MultiDataSourceHandler m_multiDataHandler;

        public VdpElementType VdpElementType { get; set; }
        public bool Fill { get; set; }
        public Color BackColor { get; set; }
        public bool Visible { get; set; }
        public float RotateAngle { get; set; }
        public RectangleF BoundRectangle { get; set; }

        /// <summary>描画中のグラフィックスの種類</summary>
        public GraphicsType TheGraphicsType { get; private set; }

        protected ElementBase()
        {
            m_multiDataHandler = new DataSource.MultiDataSourceHandler();
        }

        /// <summary>幅と高さを正にした BoundRectangle</summary>
        public RectangleF NormalBoundRectangle
        {
            get
            {
                RectangleF rc = this.BoundRectangle;
                // Example: a rectangle at X=5 with Width=-3 has Left 5 and Right 2, which gives
                // X=2 and Width=3.
                return RectangleF.FromLTRB(Math.Min(rc.Left, rc.Right), Math.Min(rc.Top, rc.Bottom),
                                           Math.Max(rc.Left, rc.Right), Math.Max(rc.Top, rc.Bottom));
            }
        }

        /// <summary>四隅のピクセル座標</summary>
        public virtual List<Point> GraphicsPath_PixelPoints
        {
            get
            {
                RectangleF rc = this.NormalBoundRectangle;
                List<Point> points = new List<Point>();
                // Corners come in the order top-left, bottom-left, bottom-right, top-right; inches
                // are multiplied by the screen DPI and truncated, so 1.5 in at 96 dpi becomes 144.
                foreach (PointF p in new PointF[] { rc.Location, new PointF(rc.Left, rc.Bottom), new PointF(rc.Right, rc.Bottom), new PointF(rc.Right, rc.Top) })
                {
                    points.Add(new Point((int)(p.X * GlobalVar.DpiX), (int)(p.Y * GlobalVar.DpiY)));
                }
                return points;
            }
        }

        public abstract bool Transparent { get; }

        public abstract bool NeedRip { get; }

        public DataSource.DataSourceItem PrimaryDataSource
        {
            get { return m_multiDataHandler.PrimaryDataSource; }
        }

        public abstract object Clone();

        /// <summary>MemberwiseClone した複製に自分用のデータソースを持たせる</summary>
        protected void InitializeFromOther(ElementBase other)
        {
            // A MemberwiseClone copy would otherwise share the original's handler; only the data
            // path is carried over, with no search for moved files.
            this.m_multiDataHandler = new DataSource.MultiDataSourceHandler();
            this.PrimaryDataSource.AssignDataSource(other.PrimaryDataSource.DataPath, false);
        }

        /// <summary>
        /// 描画の入口: インチ単位、pageScale 倍で DrawMySelf を呼ぶ
        /// </summary>
        public void DrawElement(Graphics g, GraphicsType graphicsType, float pageScale)
        {
            // Stored first so DrawMySelf, and anything it calls, can tell the screen view from
            // output.
            this.TheGraphicsType = graphicsType;
            g.PageUnit = GraphicsUnit.Inch;
            //倍率は PageScale ではなくワールド変換で掛ける(libgdiplus の DrawImage は PageScale を無視する)
            g.ScaleTransform(pageScale, pageScale);
            // A pen width of 0 draws the thinnest line the device can show, whatever the scale
            // transform.
            using (Pen pen = new Pen(Color.Black, 0))
            {
                this.DrawMySelf(g, pen, pageScale);
            }
        }

        protected abstract void DrawMySelf(Graphics g, Pen pen, float pageScale);

        public virtual object GetAttribute(string attributeName)
        {
            // The base knows only "Size", the bounds' width and height; any other name gives null
            // unless a subclass overrides this.
            if (attributeName == "Size")
            {
                return this.BoundRectangle.Size;
            }
            return null;
        }

        public abstract void SetAttribute(string attributeName, object attributeValue);

        public abstract string GetPropertyFormTitle();

        public abstract IPropertyForm GetPropertyForm(bool bNewElement);

        public abstract void Notify_UI_Language_Changed(CultureInfo culture_info);

        /// <summary>データソースを割り当て直し、消えたファイルをジョブのフォルダから探す</summary>
        public void Update_DataTable()
        {
            // Re-assigns the current path with the existence check on, so a missing data.csv is
            // replaced by data.csv in the job's folder when that file exists there.
            this.PrimaryDataSource.AssignDataSource(this.PrimaryDataSource.DataPath, true);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.WriteObjectData(info, context);
        }

        protected virtual void WriteObjectData(SerializationInfo inf, StreamingContext cxt)
        {
            // These key names must match those read by the serialization constructor; the data
            // source path and TheGraphicsType are not stored.
            inf.AddValue("VdpElementType", this.VdpElementType);
            inf.AddValue("Fill", this.Fill);
            inf.AddValue("BackColor", this.BackColor);
            inf.AddValue("Visible", this.Visible);
            inf.AddValue("RotateAngle", this.RotateAngle);
            inf.AddValue("BoundRectangle", this.BoundRectangle);
        }

        protected ElementBase(SerializationInfo inf, StreamingContext cxt)
            : this()
        {
            this.VdpElementType = (VdpElementType)inf.GetValue("VdpElementType", typeof(VdpElementType));
            this.Fill = inf.GetBoolean("Fill");
            this.BackColor = (Color)inf.GetValue("BackColor", typeof(Color));
            this.Visible = inf.GetBoolean("Visible");
            this.RotateAngle = inf.GetSingle("RotateAngle");
            this.BoundRectangle = (RectangleF)inf.GetValue("BoundRectangle", typeof(RectangleF));
        }
    }
}
