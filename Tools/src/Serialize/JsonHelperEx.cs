/*
 * Offers the same four JSON helpers as JsonHelper, but the lenient pair uses Newtonsoft.Json's
 * JsonConvert instead of JavaScriptSerializer; the data contract pair is identical.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using Newtonsoft.Json;

namespace Tools.Serialize
{
    public class JsonHelperEx
    {
        public static string JsonSerializer<T>(T t)
        {
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(t);
            return jsonString;
        }

        /// <summary>
        /// Any parse error gives default(T). The JSON literal null also gives null, so callers
        /// cannot tell the two apart.
        /// </summary>
        public static T JsonDeserialize<T>(string jsonString)
        {
            try
            {
                T jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonString);
                return jsonObject;
            }
            catch (System.Exception)
            {
                return default(T);
            }
        }


        /// <summary>
        /// The data contract and JsonConvert serializers follow different naming and member rules,
        /// so text should be read back by the matching method.
        /// </summary>
        public static string JsonSerializerIO<T>(T t)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {

                ser.WriteObject(stream, t);
                string jsonString = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return jsonString;
            }

        }

        /// <summary>
        /// Throws on invalid input instead of returning a default.
        /// </summary>
        public static T JsonDeserializeIO<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                T obj = (T)ser.ReadObject(stream);
                return obj;
            }

        }
    }
}
