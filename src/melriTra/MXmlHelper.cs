/*
 * Parses XML text or files into a doc_root, which pairs an XmlDocument with its root element. It
 * also writes nodes back as indented UTF-8 text and looks up values: the value attribute of an add
 * element with a given key, or the text of the first matching element. GetDocRoot and
 * GetDocRootFromFile catch errors, show a message box and return null. GetConfig and
 * GetValueFromXml build their doc_root through its string constructor, which throws on bad XML,
 * and handle failures themselves. Every loader sets XmlResolver to null, so no external resources
 * are resolved while loading.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace melriTra
{
    /// <summary>
    /// 설정된 XML Classe를 관리함
    /// </summary>
    public class MXmlHelper
    {


        /// <summary>
        /// 해당 Xml 문자열을 받아서 root Node를 반환
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static doc_root GetDocRoot(string xml)
        {
            try
            {
                // Strips the StartFragment marker, every ~<~ sequence and every backtick before
                // parsing.
                string StrXml = xml.Replace("<!--StartFragment--/>", "").Replace("~<~", "").Replace("`", "");

                if (xml == "")
                    return null;

                doc_root DocRoot = new doc_root();

                DocRoot.Document = new XmlDocument();
                DocRoot.Document.XmlResolver = null;

                DocRoot.Document.LoadXml(StrXml);

                DocRoot.root = DocRoot.Document.DocumentElement;

                return DocRoot;             //  Xml 정보를 반환함.
            }
            catch (Exception e)
            {
                // Any failure, including null xml or malformed text, ends here; callers must check
                // for null.
                MessageBox.Show(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 해당 파일의 xml Document를 받아서 doc_Root를 반환
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static doc_root GetDocRootFromFile(string filePath)
        {
            doc_root DocRoot = new doc_root();

            try
            {
                DocRoot.Document = new XmlDocument();
                DocRoot.Document.XmlResolver = null;

                DocRoot.Document.Load(filePath);

                DocRoot.root = DocRoot.Document.DocumentElement;
            }
            catch (Exception e)
            {
                // On failure the half-built object is dropped, so the caller receives null after
                // the message box.
                DocRoot = null;
                MessageBox.Show(e.ToString(), "getDocRootFromFile");
            }
            return DocRoot;
        }


        /// <summary>
        /// 해당 XMl Node에서 문자열 값을 추출함
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static string XmlDocToStr(System.Xml.XmlNode node, bool outXml)
        {
            // With outXml true the node is written with its own tags, so <a><b/></a> yields the a
            // element wrapping b. With false only its children are written, giving just <b />.
            MemoryStream mst = new MemoryStream();
            XmlTextWriter wtr = new XmlTextWriter(mst, System.Text.Encoding.UTF8);
            wtr.Formatting = System.Xml.Formatting.Indented;

            if (outXml == true)
                node.WriteTo(wtr);
            else
                node.WriteContentTo(wtr);

            wtr.Flush();
            // The writer leaves the stream at its end, so it is rewound before the reader copies
            // the buffered text.
            mst.Position = 0;
            StreamReader sr = new StreamReader(mst);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// 해당 Doc에에서 내용을 읽음
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static string XmlDocToStr(XmlDocument doc)
        {
            MemoryStream mst = new MemoryStream();
            XmlTextWriter wtr = new XmlTextWriter(mst, System.Text.Encoding.UTF8);
            wtr.Formatting = System.Xml.Formatting.Indented;
            doc.WriteContentTo(wtr);
            wtr.Flush();
            mst.Position = 0;
            StreamReader sr = new StreamReader(mst);

            return sr.ReadToEnd();
        }



        /// <summary>
        /// AppSettings에서 Key로 key명을 주면 Value을 return 해 줌
        /// </summary>
        /// <param name="configXml"></param>
        /// <param name="conFigKey"></param>
        /// <returns></returns>

        public static string GetConfig(string configXml, string conFigKey)
        {
            try
            {
                // An empty configuration string returns empty without parsing.
                if (configXml == string.Empty)
                    return string.Empty;

                doc_root DR = new doc_root(configXml);
                // For conFigKey "Server" this builds descendant::add[@key='Server'], matching an
                // add element at any depth under the root. A key containing a single quote makes
                // the expression invalid, and the error is reported by the catch below.
                string xPath = string.Format("{0}add[@key='{1}']", "descendant::", conFigKey);
                // SelectSingleNode returns the first match in document order, so a duplicated key
                // resolves to its first entry.
                XmlNode node = DR.root.SelectSingleNode(xPath);
                if (node != null)
                    return clsExtMXml.GetAttVal(node, "value", "");
                else
                    return string.Empty;

            }
            catch (Exception e)
            {
                clsMCommon.WMsg(e);
                return string.Empty;
            }


        }

        /// <summary>
        /// msg selects strict or lenient lookup. When true, a missing element or empty text shows a
        /// message and ends the process; when false, both return empty. A parse failure always
        /// shows a message and ends the process, whatever msg is.
        /// </summary>
        public static string GetValueFromXml(string xml, string elementName, bool msg)
        {
            string strReturn = string.Empty;

            try
            {
                doc_root DR = new doc_root(xml);
                // elementName is used as an XPath step, so "title" becomes descendant::title and
                // returns the first such element under the root.
                string xPath = "descendant::" + elementName;
                XmlNode node = DR.root.SelectSingleNode(xPath);
                if (node != null)
                {
                    // InnerText joins all descendant text, so an element whose text sits only in
                    // child elements still counts as filled.
                    if (node.InnerText == string.Empty)
                    {
                        if (msg)
                        {
                            clsMCommon.WMsg(string.Format("MetatXml에 ({0}) 값이 없습니다.{1}{2}", elementName, "\r\n\r\n", xml), "GetValueFromXml");

                            Environment.Exit(0);
                        }
                        return string.Empty;
                    }
                    return node.InnerText;
                }
                else
                {
                    if (msg)
                    {
                        clsMCommon.WMsg(string.Format("MetatXml에 ({0}) 엘리먼트가 없습니다.{1}", elementName, xml), "getValueFromXml");
                        Environment.Exit(0);
                    }
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                clsMCommon.WMsg("Xml 파일이 잘못 되었습니다.\r\r" + xml + "\r\r" + e.ToString(), "getValueFromXml");
                Environment.Exit(0);
                // Unreachable after Environment.Exit, but the compiler still requires every path
                // to return a value.
                return string.Empty;
            }

        }

        /// <summary>
        /// Holds a parsed document and its root element; both stay null until filled.
        /// </summary>
        public class doc_root
        {
            public XmlDocument Document = null;
            public XmlElement root = null;
            public doc_root()
            {

            }
            /// <summary>
            /// An empty string leaves both fields null without throwing. Parse errors propagate to
            /// the caller, unlike in GetDocRoot.
            /// </summary>
            public doc_root(string xml)
            {
                string strXml = xml.Replace("<!--StartFragment--/>", "");

                if (xml == "")
                    return;

                Document = new XmlDocument();
                Document.XmlResolver = null;

                Document.LoadXml(strXml);

                root = Document.DocumentElement;
            }
            /// <summary>
            /// 해당 정보를 문자열로 Xml 파일에서 읽음
            /// </summary>
            /// <returns></returns>
            public string XmlStr()
            {
                // Returns empty when no document was loaded; otherwise the output matches
                // XmlDocToStr(XmlDocument).
                try
                {
                    if (Document == null)
                        return string.Empty;

                    MemoryStream mst = new MemoryStream();
                    XmlTextWriter wtr = new XmlTextWriter(mst, System.Text.Encoding.UTF8);
                    wtr.Formatting = Formatting.Indented;
                    Document.WriteContentTo(wtr);
                    wtr.Flush();
                    mst.Position = 0;
                    StreamReader sr = new StreamReader(mst);
                    return sr.ReadToEnd();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString(), e.TargetSite.ToString());
                    return string.Empty;
                }
            }
        }
    }
}
