/*
 * Mirrors the Win32 BLENDFUNCTION as four sequential bytes, packed to one byte so no padding is
 * added.
 */
using System.Runtime.InteropServices;


namespace Tools.WinApis
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct BLENDFUNCTION
	{
		public byte BlendOp;
		public byte BlendFlags;
		public byte SourceConstantAlpha;
		public byte AlphaFormat;
	}
}
