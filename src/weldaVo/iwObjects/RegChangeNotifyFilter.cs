/*
 * Bit flags meant to be combined: Key | Value gives 0x5, which HasFlag can test.
 */
using System;

namespace weldaVo.iwObjects
{
	[Flags]
	public enum RegChangeNotifyFilter
	{
		Key = 0x1,
		Attribute = 0x2,
		Value = 0x4,
		Security = 0x8
	}
}
