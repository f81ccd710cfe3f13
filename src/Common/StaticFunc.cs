/*
 * Shared helpers that print exceptions to standard error, fold angles into [0, 360), make GUID
 * strings, and write or read an object as an XML element that carries its type name. WriteObject
 * and ReadObject are a pair: ReadObject expects the element layout that WriteObject writes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lanterex.Vdp.Common
{
    public static class StaticFunc
    {
        public static void DumpException(Exception ex)
        {
            DumpException(ex, 0, null);
        }

        /// <param name="level">出力の字下げ</param>
        public static void DumpException(Exception ex, int level, object extra)
        {
            // The level is the number of leading spaces, and extra is printed before the
            // exception.
            Console.Error.WriteLine("{0}{1} {2}", new string(' ', level), extra, ex);
        }

        public static float CovertAngleAs_0_To_360(float angle)
        {
            // Float % keeps the sign of the dividend, so a negative angle stays negative here. For
            // example, -30 gives -30, which becomes 330, and 725 gives 5.
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        public static string MakeNewGuid()
        {
            return Guid.NewGuid().ToString();
        }
    }

    /// <summary>
    /// オブジェクトを型名付きの要素として XmlSerializer で読み書きする
    /// </summary>
    public static class StaticRWXmlFunc
    {
        const string c_TypeAttr = "Type";

        public static void WriteObject(XmlWriter writer, string name, object obj)
        {
            writer.WriteStartElement(name);
            if (obj != null)
            {
                // The assembly-qualified name lets ReadObject load types from other assemblies. A
                // null object gets no Type attribute, so ReadObject returns null for it.
                writer.WriteAttributeString(c_TypeAttr, obj.GetType().AssemblyQualifiedName);
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
            }
            writer.WriteEndElement();
        }

        /// <summary>reader は要素の開始位置。読み終えると要素の次に進む</summary>
        public static object ReadObject(XmlReader reader)
        {
            string typeName = reader.GetAttribute(c_TypeAttr);
            // Skip steps past the whole element, so the caller ends up in the same place as on
            // success.
            if (string.IsNullOrEmpty(typeName) || reader.IsEmptyElement)
            {
                reader.Skip();
                return null;
            }
            reader.ReadStartElement();
            reader.MoveToContent();
            // With throwOnError set to true, a type name that can't be resolved throws instead of
            // returning null.
            object obj = new XmlSerializer(Type.GetType(typeName, true)).Deserialize(reader);
            // Skips whitespace so that ReadEndElement lands on the closing tag.
            reader.MoveToContent();
            reader.ReadEndElement();
            return obj;
        }
    }
}
