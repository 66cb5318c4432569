/*
 * Round-trips objects through XmlSerializer as strings or files; serializing uses the object's
 * runtime type, so reading back needs that same type as T.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LorsaTra
{
    /// <summary>
    /// XML 序列化帮助类
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 对象序列化成 XML 字符串
        /// </summary>
        public static string XmlSerialize(object o)
        {
            // A null o throws at GetType.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            using (StringWriter writer = new StringWriter())
            {
                // StringWriter reports UTF-16, so the XML declaration in the returned string says
                // utf-16.
                serializer.Serialize(writer, o);
                return writer.ToString();
            }
        }

        /// <summary>
        /// XML 字符串反序列化成对象
        /// </summary>
        public static T XmlDeserialize<T>(string s)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(s))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// 对象序列化到文件
        /// </summary>
        public static void XmlSerializeToFile(object o, string path)
        {
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            // Creates or overwrites the file at path, written as UTF-8 with indentation.
            using (XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                serializer.Serialize(writer, o);
            }
        }

        /// <summary>
        /// 从文件反序列化对象
        /// </summary>
        public static T XmlDeserializeFromFile<T>(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // FileMode.Open throws if the file does not exist; the file is opened for reading
            // only.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.Deserialize(fs);
            }
        }
    }
}
