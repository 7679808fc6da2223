using System;
using System.Reflection;
using System.Runtime.InteropServices;
using RallaVel;
using Xunit;

namespace BRIROVO.Tests
{
    // A received POBJ buffer reaches the program through Protocol's receive callback
    // (the one wrpprotocol1 calls), which converts it and raises asynRevObjEvent.
    public class RallaVelProtocolTests
    {
        static CPOBJ Receive(int ptype, int pcmd, int tid, params float[] body)
        {
            byte[] buf = new byte[128];
            BitConverter.GetBytes(buf.Length).CopyTo(buf, 0);
            BitConverter.GetBytes(7).CopyTo(buf, 16);      // idx
            BitConverter.GetBytes(ptype).CopyTo(buf, 24);
            BitConverter.GetBytes(pcmd).CopyTo(buf, 28);
            BitConverter.GetBytes(tid).CopyTo(buf, 32);
            int off = 36;
            if (pcmd == prodef.PWCMD_SORCEMA6) { BitConverter.GetBytes(body.Length).CopyTo(buf, off); off += 4; }
            foreach (float f in body) { BitConverter.GetBytes(f).CopyTo(buf, off); off += 4; }

            Protocol protocol = new Protocol();
            CPOBJ got = null;
            protocol.asynRevObjEvent = o => got = o;
            GCHandle h = GCHandle.Alloc(buf, GCHandleType.Pinned);
            try
            {
                typeof(Protocol).GetMethod("CallBackRevFunction", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(protocol, new object[] { h.AddrOfPinnedObject() });
            }
            finally { h.Free(); }
            return got;
        }

        [Fact]
        public void SingleScoreBecomesScoreObject()
        {
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Receive(35, 49, 12, 8.5f));
            Assert.Equal(12, s.tid);
            Assert.Equal(8.5f, s.fsorce);
            Assert.Equal(7, s.idx);
        }

        [Fact]
        public void MultiItemScoreCarriesCountAndTenItems()
        {
            var s = Assert.IsType<CPWCMD_SORCEMA_OBJ>(Receive(35, 50, 3, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 9.5f));
            Assert.Equal(3, s.tid);
            Assert.Equal(10, s.sorcecount);
            Assert.Equal(new[] { 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 9.5f }, s.fsorce);
        }

        [Fact]
        public void UnknownCommandIsDropped()
        {
            Assert.Null(Receive(35, 99, 3));
        }
    }
}
