/*
 * Fixed-layout records for marshaling command data between managed and unmanaged memory. Pack = 1
 * places each field directly after the previous one with no padding, and ByValArray fields are
 * stored inline as fixed-length blocks rather than as references. Every command struct starts with
 * a POBJ field, so the leading bytes of any of them share the POBJ layout.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    #region Pack Struct
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct POBJ
    {
        public int size;
        /// <summary>
        /// Marshaled inline as a block of exactly 12 elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] objClassName;
        public int idx;
        public int from;
        public int ptype;
        public int pcmd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PQMSCMD_STATE_OBJ
    {
        /// <summary>
        /// Placed first so this record starts with the POBJ layout.
        /// </summary>
        public POBJ baseobj;
        public int state;
        public int data;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PSCMD_FREQUENCYBAND_SG
    {
        public POBJ baseobj;
        public int frequencyBand;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PSCMD_NUMBER_OBJ_SG
    {
        public POBJ baseobj;
        public int tid;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PSHEAD_SORCE_CMD_SETSORCERANG_REV
    {
        public POBJ baseobj;
        public int tid;
        public int nData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PSHEAD_SORCE_CMD_SETSORCERANG_SEND
    {
        public POBJ baseobj;
        public int tid;
        public float maxSorce;
        public float minSorce;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PWCMD_ElECTION_OBJ
    {
        public POBJ baseobj;
        public int tid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] elections;
        /// <summary>
        /// With Pack = 1 this byte sits right after the array, so tid, elections and electioncount
        /// take 4 + 10 + 1 = 15 bytes after baseobj.
        /// </summary>
        public byte electioncount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PWCMD_ONEHEAD25_OBJ
    {
        public POBJ baseobj;
        public int tid;
        public int mtid;
        public int selmask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] sels;
        public int selscount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PWCMD_SORCEMA_OBJ
    {
        public POBJ baseobj;
        public int tid;
        public int sorcecount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public float[] fsorce;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PWCMD_SORCE_OBJ
    {
        public POBJ baseobj;
        public int tid;
        public float fsorce;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PWCMD_SUDENT_DATA_OBJ
    {
        public POBJ baseobj;
        public int tid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] sels;
        public int selscount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PWCMD_VOTEON_OBJ
    {
        public POBJ baseobj;
        public int tid;
        public int dataresult;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PWCMD_VOTE_OBJ
    {
        public POBJ baseobj;
        public int tid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] votes;
        /// <summary>
        /// As in PWCMD_ElECTION_OBJ, this byte follows the ten vote bytes with no padding.
        /// </summary>
        public byte votecount;
    }
    #endregion
}
