/*
 * Four public bytes pinned to offsets 0 to 3, giving a serializable four-byte struct with a fixed
 * field layout.
 */
namespace CodeStage.AntiCheat.Common
{
	using System.Runtime.InteropServices;
	
	[StructLayout(LayoutKind.Explicit)]
	[System.Serializable]
	public struct ACTkByte4
	{
		[FieldOffset(0)] public byte b1;
		[FieldOffset(1)] public byte b2;
		[FieldOffset(2)] public byte b3;
		[FieldOffset(3)] public byte b4;
	}
}
