/*
 * Declares a packet header struct laid out for native marshalling, a ushort-backed result code
 * enum, and a one-byte toggle state.
 */
namespace App.Interop
{
	using System.Runtime.InteropServices;
	using System.Security;

	public struct PacketHeader
	{
		public uint Length;
		/// <summary>
		/// Marshals Flag as a single byte.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public HeaderFlag Flag;
		public byte Kind;
		/// <summary>
		/// Marshalled inline as a fixed 8-byte array.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Data;
	}

	public enum ResultCode : ushort
	{
		Code20 = 20,
		Code22 = 22,
		Code28 = 28,
		Code284 = 284,
		Code796 = 796,
		Code17199 = 17199,
		Code49998 = 49998,
		Code34091 = 34091,
		Code18223 = 18223,
		Code5140 = 5140,
		Code35631 = 35631,
		Code21295 = 21295,
		Code26415 = 26415,
		Code32639 = 32639
	}

	public enum ToggleState : byte
	{
		Disabled = 0,
		/// <summary>
		/// The enabled value is 2.
		/// </summary>
		Enabled = 2
	}
}
