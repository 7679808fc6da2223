/*
 * Holds a name string and an integer port as two settable properties.
 */
namespace BRIROVO
{
    public class CComport
    {
        public string comname { get; set; }
        public int port { get; set; }
    }
}
