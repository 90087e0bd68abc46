using System.Xml;

namespace ZenbeNex
{
    /// <summary>
    /// 公共函数
    /// </summary>
    class CommonFunction
    {
        /// <summary>
        /// The value of a web service reply, the text of its XML document's root element, e.g.
        /// "VALUE" of &lt;string&gt;VALUE&lt;/string&gt;. A reply that is not XML throws
        /// XmlException, which the callers catch.
        /// </summary>
        public static string AnalyzeXMLOfReturnOneValue(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement.InnerText;
        }
    }
}
