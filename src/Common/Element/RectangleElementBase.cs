/*
 * Adds to ElementBase the writing and reading of the bounds as a single Rect XML element with X,
 * Y, Width and Height attributes; the serialization constructor only passes through to the base.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;

namespace Lanterex.Vdp.Common.Element
{
    /// <summary>
    /// 矩形の要素: BoundRectangle を &lt;Rect X Y Width Height /&gt; として読み書きする
    /// </summary>
    [Serializable]
    public abstract class RectangleElementBase : ElementBase
    {
        protected RectangleElementBase()
        {
        }

        protected RectangleElementBase(SerializationInfo inf, StreamingContext cxt)
            : base(inf, cxt)
        {
        }

        protected void WriteRetangle(XmlWriter writer)
        {
            RectangleF rc = this.BoundRectangle;
            writer.WriteStartElement("Rect");
            // Invariant culture keeps '.' as the decimal separator in every locale, so 0.5 is
            // never written as 0,5 and the file reads back on any machine.
            writer.WriteAttributeString("X", rc.X.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Y", rc.Y.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Width", rc.Width.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Height", rc.Height.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        protected void ReadRetangle(XmlReader reader)
        {
            // Skips whitespace and comments to the Rect element and leaves the reader positioned
            // there; a missing attribute makes float.Parse throw.
            reader.MoveToContent();
            this.BoundRectangle = new RectangleF(
                float.Parse(reader.GetAttribute("X"), CultureInfo.InvariantCulture),
                float.Parse(reader.GetAttribute("Y"), CultureInfo.InvariantCulture),
                float.Parse(reader.GetAttribute("Width"), CultureInfo.InvariantCulture),
                float.Parse(reader.GetAttribute("Height"), CultureInfo.InvariantCulture));
        }
    }
}
