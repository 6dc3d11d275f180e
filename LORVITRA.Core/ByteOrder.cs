namespace LORVITRA
{
	/// <summary>
	/// The order of the bytes of a multi-byte value. Inherit stands for the host's own order.
	/// </summary>
	public enum ByteOrder
	{
		Inherit,
		BigEndian,
		LittleEndian
	}
}
