/*
 * Uses XmlSerializer to deserialize RunConfig.xml, found next to the assembly that holds this
 * class, into default RIP settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Lanterex.Vdp.Common
{
    /// <summary>
    /// 実行構成ファイル(アセンブリと同じフォルダの RunConfig.xml)
    /// </summary>
    [XmlRoot("RunConfig")]
    public class RunConfigHelp
    {
        public const string c_FileName = "RunConfig.xml";

        public class ResolutionConfig
        {
            /// <summary>
            /// The resolution is read from ResolutionX and ResolutionY attributes on the Res
            /// element, while the other members are read as child elements.
            /// </summary>
            [XmlAttribute]
            public float ResolutionX;
            [XmlAttribute]
            public float ResolutionY;
        }

        public class RipParamConfig
        {
            public ResolutionConfig Res;
            public string Density;
            public string PageAdjust;
            public int ColorDepth;
            public List<ChannelVariableDot> ChannelVariableDots = new List<ChannelVariableDot>();
        }

        public RipParamConfig DefaultRipParam;

        public static RunConfigHelp CreateInstance()
        {
            string dir = Path.GetDirectoryName(typeof(RunConfigHelp).Assembly.Location);
            // A missing file or invalid XML throws to the caller; no fallback configuration is
            // built.
            using (FileStream fs = File.OpenRead(Path.Combine(dir, c_FileName)))
            {
                return new XmlSerializer(typeof(RunConfigHelp)).Deserialize(fs) as RunConfigHelp;
            }
        }
    }
}
