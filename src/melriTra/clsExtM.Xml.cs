using System.Xml;

namespace melriTra
{
    /// <summary>
    /// Xml extension 메소드
    /// </summary>
    public static class clsExtMXml
    {
        /// <summary>
        /// Node의 속성값을 반환, 속성이 없으면 기본값을 반환
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetAttVal(this XmlNode node, string name, string defaultValue)
        {
            XmlAttribute att = node.Attributes[name];
            if (att == null)
                return defaultValue;
            return att.Value;
        }
    }
}
