/*
 * Checks that a packet whose command Protocol does not handle never reaches asynRevObjEvent.
 */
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
        static CPOBJ Receive(int ptype, int pcmd, int tid)
        {
            // The first int holds the buffer length, and ptype, pcmd and tid go at byte offsets
            // 24, 28 and 32; all other bytes stay zero.
            byte[] buf = new byte[128];
            BitConverter.GetBytes(buf.Length).CopyTo(buf, 0);
            BitConverter.GetBytes(ptype).CopyTo(buf, 24);
            BitConverter.GetBytes(pcmd).CopyTo(buf, 28);
            BitConverter.GetBytes(tid).CopyTo(buf, 32);

            Protocol protocol = new Protocol();
            CPOBJ got = null;
            protocol.asynRevObjEvent = o => got = o;
            // Pinning keeps the array from moving while the callback reads it through the raw
            // pointer, and the finally frees the handle even if the call throws.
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
        public void UnknownCommandIsDropped()
        {
            Assert.Null(Receive(35, 99, 3));
        }
    }
}
