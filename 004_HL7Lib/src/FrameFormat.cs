namespace HL7Lib
{
	/// <summary>
	/// Control bytes of the minimal lower layer framing: VT opens a message, CR ends each segment,
	/// FS followed by CR closes the message.
	/// </summary>
	public enum FrameFormat : byte
	{
		VT = 0x0B, CR = 0x0D, FS = 0x1C
	}
}
