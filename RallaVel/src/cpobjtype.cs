namespace RallaVel
{
    /// <summary>
    /// Names the program compares CPOBJ.ptype / pcmd with. They are the prodef values, so scores
    /// from the CPW receiver, the QW200 and RF21x drivers and the program's own score objects all
    /// meet the same test.
    /// </summary>
    public class CPOBJTYPE
    {
        public const int OT_CMDWIFIMANGE = prodef.PWHEAD;//无线评分器
    }
    public class CLIUPOBJMANCMD
    {
        public const int MT_CMD_SORCEMAXIANGQING = prodef.PWCMD_SORCEMA6;//多项评分
        public const int MT_CMD_SORCECMD = prodef.PWCMD_SORCE;//单项评分
    }
    public class CP_TYPE
    {
        public const int CPDATA_DSCORE = prodef.PWHEAD;
    }
    public class CPWCMD
    {
        public const int CPWCMD_LOAD_SORCEMA = prodef.PWCMD_SORCEMA6;
    }
    public class cpwcmdtype
    {
        public const int PTYPE_NET = prodef.PWHEAD;
    }
    public class cpwcmdunit_NET
    {
        public const int CPWCMD_SORCEMA_NOTIFY = prodef.PWCMD_SORCEMA6;
    }
}
