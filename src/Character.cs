using UnityEngine;

public class Character{
	/// <summary>
	/// Returns the digit character for radix 2 to 36: '0'-'9', then lowercase letters. For example
	/// forDigit(11, 16) gives 'b'. Throws ArgumentOutOfRangeException for an out-of-range radix or
	/// digit.
	/// </summary>
	public static char forDigit(int digit, int radix)
	{
		if ((radix < MIN_RADIX) || (radix > MAX_RADIX))
		{
			throw new System.ArgumentOutOfRangeException("radix");
		}
		if (digit < 0 || digit >= radix) {
			throw new System.ArgumentOutOfRangeException("digit");
		}
		
		if (digit < 10) return (char)(digit + '0');
		
		return (char)(digit - 10 + 'a');
	}


	/// <summary>
	/// The lowest radix that may be used for converting numbers to and from
	/// strings.
	/// </summary>
	public const int MIN_RADIX = 2;

	/// <summary>
	/// The maximum radix that may be used for converting numbers to and from
	/// strings.
	/// </summary>
	public const int MAX_RADIX = 36;
}
