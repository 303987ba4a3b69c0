/// <summary>
/// Named integer constants for the eight lowest bits, one power of two each, from 1 up to 128.
/// </summary>
internal class BitFlags
{
	public static readonly int Bit1 = 1;
	public static readonly int Bit2 = 2;
	public static readonly int Bit4 = 4;
	public static readonly int Bit8 = 8;
	public static readonly int Bit16 = 16;
	public static readonly int Bit32 = 32;
	public static readonly int Bit64 = 64;
	public static readonly int Bit128 = 128;
}
