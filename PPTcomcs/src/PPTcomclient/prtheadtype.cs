/*
 * Header types, passed as Int32 to and from native code.
 */
namespace PPTcomcs.PPTcomclient
{
    public enum Prtheadtype
    {
        no      = -1,
        srv     = 0,
        ZJPctr  = 1,
        ZJPpw   = 2,
        XRPT_Pack = 3,
        PT_OK   = 4
    }
}
