/*
 * Keeps an element's primary data source path, and writes and reads it as a DataSourceSet element
 * that holds one DataSource with a Path attribute. When asked to check existence, DataSourceItem
 * replaces a path whose file is gone with a file of the same name in the job's folder.
 */
using System;
using System.IO;
using System.Xml;
using Lanterex.Vdp.Common;

namespace Lanterex.Vdp.DataSource
{
    /// <summary>
    /// 要素のデータソースの集合(&lt;DataSourceSet&gt;)
    /// </summary>
    [Serializable]
    public class MultiDataSourceHandler
    {
        private readonly DataSourceItem m_primary;

        public MultiDataSourceHandler()
            : this(null)
        {
        }

        public MultiDataSourceHandler(string jobFullName)
        {
            m_primary = new DataSourceItem(jobFullName);
        }

        public DataSourceItem PrimaryDataSource
        {
            get { return m_primary; }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("DataSourceSet");
            writer.WriteStartElement("DataSource");
            writer.WriteAttributeString("Path", m_primary.DataPath);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads until the reader has no more nodes, not just to the end of DataSourceSet; each
            // DataSource found overwrites the path, so the last one wins.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "DataSource")
                {
                    m_primary.AssignDataSource(reader.GetAttribute("Path"), true);
                }
            }
        }
    }

    [Serializable]
    public class DataSourceItem
    {
        private readonly string m_jobFullName;
        private string m_dataPath;

        internal DataSourceItem(string jobFullName)
        {
            m_jobFullName = jobFullName;
        }

        public string DataPath
        {
            get { return m_dataPath; }
        }

        /// <param name="bCheckExist">true: ファイルが無ければ同じ名前のファイルをジョブのフォルダから探す</param>
        public void AssignDataSource(string path, bool bCheckExist)
        {
            m_dataPath = path;
            string jobFullName = m_jobFullName ?? VdpConstants.JobFullName;
            if (bCheckExist && !string.IsNullOrEmpty(path) && !File.Exists(path) && !string.IsNullOrEmpty(jobFullName))
            {
                // Example: a missing old/data.csv with the job at jobs/a.job.xml tries
                // jobs/data.csv, and keeps the original path if that file is missing too.
                string moved = Path.Combine(Path.GetDirectoryName(jobFullName), Path.GetFileName(path));
                if (File.Exists(moved))
                {
                    m_dataPath = moved;
                }
            }
        }
    }
}
