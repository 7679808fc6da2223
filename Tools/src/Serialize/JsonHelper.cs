/*
 * Converts objects to and from JSON in two ways. One pair uses JavaScriptSerializer, and its
 * reader turns any failure into default(T). The other pair uses DataContractJsonSerializer over a
 * UTF-8 memory stream and lets errors propagate.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Script.Serialization;

namespace Tools.Serialize
{
    class JsonHelper//为了不对原有程序逻辑产生影响，现增加该序列化类
    {
        public static string JsonSerializer<T>(T t)
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            string jsonString = jsonSerializer.Serialize(t);
            return jsonString;
        }

        /// <summary>
        /// For reference types, a null result cannot be told apart from a failed parse, since both
        /// return default(T).
        /// </summary>
        public static T JsonDeserialize<T>(string jsonString)
        {
            try
            {
                JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                T jsonObject = jsonSerializer.Deserialize<T>(jsonString);
                return jsonObject;
            }
            catch (System.Exception)
            {
                return default(T);
            }
        }


        /// <summary>
        /// T must be serializable by the data contract serializer. The stream bytes are decoded as
        /// UTF-8, the encoding that serializer writes.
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
        /// Invalid JSON or a type mismatch throws here, unlike JsonDeserialize.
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
