/*
 * A 32-bit flag set for rumors dialogs with one bit per member, apart from eNone at zero. The low
 * bits hold two shop bits, three start bits and three hero bits. Three further bytes hold eight
 * rumor bits each, for groups A, B and C.
 */
using System;

namespace WhizzEdit.Data.Enums
{
	[Flags]
	public enum RumorsDialogEventFlags : uint
	{
		eNone   = 0x00000000,
		eShopNow= 0x00000001,
		eNoShop = 0x00000002,

		eStart1 = 0x00000004,
		eStart2 = 0x00000008,
		eStart3 = 0x00000010,

		eHeroCommon = 0x00000020,
		eHeroCaseX1 = 0x00000040,
		eHeroCaseX2 = 0x00000080,
		
		/// <summary>
		/// Each rumor group fills one byte: A1 is 1 &lt;&lt; 8, B1 is 1 &lt;&lt; 16 and C1 is 1
		/// &lt;&lt; 24.
		/// </summary>
		eRumorA1 = 0x00000100,
		eRumorA2 = 0x00000200,
		eRumorA3 = 0x00000400,
		eRumorA4 = 0x00000800,
		eRumorA5 = 0x00001000,
		eRumorA6 = 0x00002000,
		eRumorA7 = 0x00004000,
		eRumorA8 = 0x00008000,

		eRumorB1 = 0x00010000,
		eRumorB2 = 0x00020000,
		eRumorB3 = 0x00040000,
		eRumorB4 = 0x00080000,
		eRumorB5 = 0x00100000,
		eRumorB6 = 0x00200000,
		eRumorB7 = 0x00400000,
		eRumorB8 = 0x00800000,

		eRumorC1 = 0x01000000,
		eRumorC2 = 0x02000000,
		eRumorC3 = 0x04000000,
		eRumorC4 = 0x08000000,
		eRumorC5 = 0x10000000,
		eRumorC6 = 0x20000000,
		eRumorC7 = 0x40000000,
		eRumorC8 = 0x80000000
	}
}
