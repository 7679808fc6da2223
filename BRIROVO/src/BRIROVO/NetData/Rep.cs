namespace BRIROVO.NetData
{
    /// <summary>
    /// 网站 api/index.php 的应答：&lt;Rep&gt;&lt;result&gt;True&lt;/result&gt;&lt;msg&gt;…&lt;/msg&gt;&lt;/Rep&gt;
    /// </summary>
    public class Rep
    {
        public string result;
        public string msg;
    }
}
