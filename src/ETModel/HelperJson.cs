/*
 * Converts objects to and from JSON text with Newtonsoft.Json and stores that text in files,
 * either plain or encrypted with a fixed key. Open reads a file and passes its text to
 * ToObject<T>. SaveJson and SaveEncyptJson serialize through ToJson or EncyptToJson, replace any
 * existing file and write the text. Conversion failures are logged and come back as an empty
 * string, null or a default value rather than an exception, and the save methods take an empty
 * string to mean write nothing. JSONObjectToString is a separate string helper that drops
 * everything up to the first comma and one closing bracket.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>
    /// 帮助JSON格式化
    /// </summary>
    public static class HelperJson
    {
        /// <summary>
        /// EncyptToJson and DecyptToObject both use this value, so text produced by one can only be
        /// read back by the other while they share it.
        /// </summary>
        private const string mRijndaelKey = "PLACEHOLDER_RIJNDAEL_KEY_32CHARS";
        /// <summary>
        /// 打开
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T Open<T>(string path) where T : class
        {
            // A missing file gives null instead of an exception; the class constraint on T is what
            // allows null to be returned here.
            if (!File.Exists(path))
            {
                return null;
            }
            var sb = new StringBuilder();
            // Each line is rejoined with AppendLine, which also adds a newline after the last
            // line; JSON ignores that whitespace, so the parse result is the same as reading the
            // whole file at once.
            String[] str = File.ReadAllLines(path);
            for (int i = 0; i < str.Length; i++)
            {
                sb.AppendLine(str[i]);
            }
            return HelperJson.ToObject<T>(sb.ToString());
        }
        /// <summary>
        /// 方法名，对象转换为JSON字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToJson(object obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {
                // The empty string on failure is the signal that SaveJson and EncyptToJson test
                // for. A null obj never reaches here, because the serializer writes it as the text
                // "null".
                Log.Exp(string.Format("JsonMapper.ToJson Fail({0}):", obj), ex);
                return "";
            }
        } 

        /// <summary> 
        /// JSON文本转对象,泛型方法 
        /// </summary> 
        /// <typeparam name="T">类型</typeparam> 
        /// <param name="json">JSON文本</param> 
        /// <returns>指定类型的对象</returns>
        public static T ToObject<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                Log.Exp("JsonMapper.ToObject Fail(" + ex.Message + "):\n" + json, ex);
            }
            // On failure the caller gets default(T): null for reference types, and zero or false
            // for value types. For example, ToObject<int>("abc") logs the error and returns 0.
            return default(T);
        }

        /// <summary>
        /// JSON文本转对象
        /// </summary>
        /// <param name="objectType">类型</param>
        /// <param name="json">JSON文本</param>
        /// <returns>指定类型的对象</returns>
        public static object ToObject(Type objectType, string json)
        {
            try
            {
                // The null check is inside the try, so a missing type and a parse failure both end
                // in null, but only the parse failure logs the JSON text.
                if (objectType == null)
                {
                    Log.Error("objectType is invalid.");

                    return null;
                }

                return JsonConvert.DeserializeObject(json, objectType);
            }
            catch (Exception ex)
            {
                Log.Exp("JsonMapper.ToObject Fail(" + ex.Message + "):\n" + json, ex);
            }

            return null;
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Struct"></param>
        /// <param name="path"></param>
        public static void SaveJson<T>(T Struct, string path) where T : class
        {
            string json = HelperJson.ToJson(Struct);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            // The delete comes first because FileMode.OpenOrCreate does not truncate: a
            // 10-character text written over a 40-character file would leave the last 30 old
            // characters in place.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // For a bare file name GetDirectoryName returns an empty string, so no folder is
            // created and the file is written in the working directory.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            Stream s = new FileStream(path, FileMode.OpenOrCreate);
            StreamWriter w = new StreamWriter(s);
            w.Write(json);
            w.Flush();
            w.Close();
            s.Close();
        }

        public static T DecyptToObject<T>(string json)
        {
            json = Eldeto.Util.UtilFile.RijndaelDecypt(json, mRijndaelKey);
            return ToObject<T>(json);
        }

        public static string EncyptToJson(object jsonObj)
        {
            string json = ToJson(jsonObj);
            if (string.IsNullOrEmpty(json))
            {
                return "";
            }
            return Eldeto.Util.UtilFile.RijndaelEncypt(json, mRijndaelKey);
        }

        public static string JSONObjectToString(string data)
        {
            // With no comma IndexOf returns -1, so Substring(0) keeps the whole string; for
            // "[1,{...}]" the result is "{...}" after the trailing ']' is removed; any inside
            // the object are kept.
            int index = data.IndexOf(',');

            var ret = data.Substring(index + 1);
            // Trimming first means a ']' followed by spaces or a newline is still found; only one
            // ']' is removed. A null data fails earlier, at IndexOf.
            ret = ret.TrimEnd();
            if (ret.EndsWith("]"))
            {
                ret = ret.Substring(0, ret.Length - 1);
            }
            return ret;
        }

        /// <summary>
        /// 保存加密的json-objet'
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Struct"></param>
        /// <param name="path"></param>
        public static void SaveEncyptJson<T>(T Struct, string path) where T : class
        {
            string json = HelperJson.EncyptToJson(Struct);
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Same order as SaveJson: encrypt, delete, ensure the folder exists, then write.
            Stream s = new FileStream(path, FileMode.OpenOrCreate);
            StreamWriter w = new StreamWriter(s);
            w.Write(json);
            w.Flush();
            w.Close();
            s.Close();
        }
    }
}
