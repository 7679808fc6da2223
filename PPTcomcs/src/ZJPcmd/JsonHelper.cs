/*
 * Offers two JSON routes. JsonSerializer and JsonDeserialize use JavaScriptSerializer, while the
 * IO variants use DataContractJsonSerializer over a UTF-8 MemoryStream. They differ on failure:
 * JsonDeserialize returns default(T), which is null for class types, on any exception, whereas
 * JsonDeserializeIO lets the exception reach the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;

namespace PPTcomcs.ZJPcmd
{
    public class JsonHelper
    {
        #region     Json序列化和反序列化

        /// <summary>   
        /// JSON序列化   
        /// </summary>   
        public static string JsonSerializer<T>(T t)
        {
            JavaScriptSerializer jsonSerialize = new JavaScriptSerializer();
            return jsonSerialize.Serialize(t);
        }

        /// <summary>  
        /// JSON反序列化  
        /// </summary>  
        public static T JsonDeserialize<T>(string jsonString)
        {
            try
            {
                JavaScriptSerializer jsonSerialize = new JavaScriptSerializer();
                return jsonSerialize.Deserialize<T>(jsonString);
            }
            catch (Exception)
            {
                // Malformed text and type mismatches both end here, so a caller cannot tell bad
                // input from a JSON null.
                return default(T);
            }
        }


        /// <summary>   
        /// JSON序列化   
        /// </summary>   
        public static string JsonSerializerIO<T>(T t)
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                json.WriteObject(stream, t);
                // The bytes are decoded as UTF-8, the encoding that DataContractJsonSerializer
                // writes here.
                string jsonString = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return jsonString;
            }
        }

        /// <summary>  
        /// JSON反序列化  
        /// </summary>  
        public static T JsonDeserializeIO<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            // The string is turned into UTF-8 bytes first, because ReadObject reads from a stream.
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                T p1 = (T)ser.ReadObject(ms);
                return p1;
            }
        }

        #endregion
    }
}
