using System.Text;
using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Improved
{
    /// <summary>
    /// How result files are written: UTF-8 without byte order mark, indented, so that CI servers and people can read them.
    /// </summary>
    public static class ResultXmlWriterSettings
    {
        public static XmlWriterSettings Create()
        {
            return new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
        }
    }
}
