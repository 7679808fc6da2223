/*
 * Two modes with implicit values: fiexdpf is 0 and freepf is 1.
 */
using System.Xml.Serialization;
using Common;
namespace Setup
{
    public enum DafengMode
    {
        fiexdpf,freepf
    }
}
