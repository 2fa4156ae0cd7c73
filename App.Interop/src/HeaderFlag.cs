namespace App.Interop
{
	/// <summary>
	/// Byte-sized, as PacketHeader marshals its Flag as U1.
	/// </summary>
	public enum HeaderFlag : byte
	{
		None = 0
	}
}
