namespace PPTcomcs
{
    /// <summary>
    /// x.JsonSerializer&lt;T&gt;(x) as Form1 writes it: hands on to ZJPcmd.JsonHelper.
    /// </summary>
    public static class JsonSerializerExtension
    {
        public static string JsonSerializer<T>(this object o, T t) => ZJPcmd.JsonHelper.JsonSerializer<T>(t);
    }
}
