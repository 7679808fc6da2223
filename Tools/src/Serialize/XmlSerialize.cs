namespace Tools.Serialize
{
    /// <summary>
    /// The same serializer under the Tools.Serialize name.
    /// </summary>
    public class XmlSerialize : Templet.XmlSerialize
    {
    }
}
