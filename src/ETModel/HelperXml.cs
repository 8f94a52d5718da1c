/*
 * Reads and writes objects as XML files with XmlSerializer. Open loads a file and hands its text
 * to Deserialize<T>, which logs and returns null on empty input or any parse failure. Save
 * serializes first and only then replaces the file. Readers are built with DTD processing
 * prohibited and no resolver, so documents containing a DOCTYPE fail to load.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ETModel
{
    public class HelperXml : Eldeto.Singleton<HelperXml>
    {
        public T Open<T>(string path) where T : class
        {
            // A missing file gives null without logging.
            if (!File.Exists(path))
            {
                return default(T);
            }
            StringBuilder newText = new StringBuilder();
            // Rejoining with AppendLine turns every line ending into Environment.NewLine and adds
            // one at the end, which does not change the parsed result.
            var alllins = File.ReadAllLines(path);
            for (int i = 0; i < alllins.Length; i++)
            {
                newText.AppendLine(alllins[i]);
            }
            return Deserialize<T>(newText.ToString());

        }
        /// <summary>    
        /// 反序列化  
        /// </summary>  
        /// <param name="xml"></param>  
        /// <returns></returns>  
        public T Deserialize<T>(string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
            {
                Log.Error("Deserialize xml:The xml content is null");
                return default(T);
            }
            // The non-generic overload already catches and logs parse errors, so null here means
            // failure.
            System.Object r = Deserialize(typeof(T), xml);
            if (r == null)
            {
                Log.Error("Deserialize xml failed:" + xml);
                return default(T);
            }
            return r as T;
        }

        public void Save<T>(T Struct, string path) where T : class
        {
            // FileMode.OpenOrCreate does not truncate, so the old file is removed first; otherwise
            // a shorter text would leave the tail of the old one behind. Serialization runs first,
            // so a failed serialization returns before the old file is touched.
            string text = Serializer(typeof(T), Struct);
            if (text == null)
            {
                return;
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // Creates missing parent folders; a bare file name has an empty directory and is
            // written relative to the current directory.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            var fStream = new FileStream(path, FileMode.OpenOrCreate);
            // StreamWriter defaults to UTF-8 without a byte order mark.
            var sr = new StreamWriter(fStream);
            sr.Write(text);
            sr.Flush();
            sr.Close();
            fStream.Close();
        }

        static XmlReaderSettings CreateSafeSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }

        public Object Deserialize(Type type, string xml)
        {
            try
            {
                using (StringReader sr = new StringReader(xml))
                using (XmlReader reader = XmlReader.Create(sr, CreateSafeSettings()))
                {
                    XmlSerializer xmldes = new XmlSerializer(type);
                    return xmldes.Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                Log.Error("Deserialize xml failed:" + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Unlike the string overload, this one does not catch exceptions, and the reader leaves
        /// the stream open, so the caller keeps ownership of it.
        /// </summary>
        public Object Deserialize(Type type, Stream stream)
        {
            using (XmlReader reader = XmlReader.Create(stream, CreateSafeSettings()))
            {
                XmlSerializer xmldes = new XmlSerializer(type);
                return xmldes.Deserialize(reader);
            }
        }

        public string Serializer(Type type, System.Object obj)
        {
            MemoryStream Stream = new MemoryStream();
            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            // An empty prefix and namespace stop XmlSerializer from writing the xsi and xsd
            // declarations on the root element.
            xsn.Add(string.Empty, string.Empty);
            XmlSerializer xml = new XmlSerializer(type);
            try
            {
                //序列化对象
                xml.Serialize(Stream, obj, xsn);
            }
            catch (Exception ex)
            {
                // Only logs and returns null, so a partial text is never handed on.
                Log.Exp("xml.Serialize fail", ex);
                Stream.Dispose();
                return null;
            }
            // The stream is rewound, since serializing left its position at the end.
            Stream.Position = 0;
            StreamReader sr = new StreamReader(Stream);
            string str = sr.ReadToEnd();

            sr.Dispose();
            Stream.Dispose();

            return str;
        }

    }
}
