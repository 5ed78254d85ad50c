/*
 * A serializable record of one text ID, its source text and eight translations. The changed field
 * keeps one bit per language, set only by the language-named property setters. SetText and GetText
 * reach the same fields by MultiLangType and throw on any other value; SetText leaves the flags
 * alone. IsLangChanged reads bit 1 << (int)lang, so it agrees with the setters only where a
 * language's enum value equals its setter's bit index: English 0, German 1, French 2, Italian 3,
 * Spanish 4, Russian 5, Czech 6, Polish 7.
 */
using System;

namespace WhizzEdit.MultiLang
{
	[Serializable]
	internal class MultiLangItem
	{
		public string id;
		public string text;
		public string eng;
		public string ger;
		public string fra;
		public string ita;
		public string rus;
		public string spa;
		public string cze;
		public string pol;
		/// <summary>
		/// Bit flags of edited languages, from 0x01 for English up to 0x80 for Polish.
		/// </summary>
		public int changed;

		public MultiLangItem(string id, string text)
		{
			this.id = id;
			this.text = text;

			// Translations start as empty strings, not null, with no change flags set.
			eng = "";
			ger = "";
			fra = "";
			ita = "";
			rus = "";
			spa = "";
			cze = "";
			pol = "";

			changed = 0;
		}

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public string English
		{
			get
			{
				return eng;
			}
			// Each language setter stores the text and sets that language's bit in changed.
			set
			{
				eng = value;
				changed |= 0x01;
			}
		}

		public string German
		{
			get
			{
				return ger;
			}
			set
			{
				ger = value;
				changed |= 0x02;
			}
		}

		public string French
		{
			get
			{
				return fra;
			}
			set
			{
				fra = value;
				changed |= 0x04;
			}
		}

		public string Italian
		{
			get
			{
				return ita;
			}
			set
			{
				ita = value;
				changed |= 0x08;
			}
		}

		public string Spanish
		{
			get
			{
				return spa;
			}
			set
			{
				spa = value;
				changed |= 0x10;
			}
		}

		public string Russian
		{
			get
			{
				return rus;
			}
			set
			{
				rus = value;
				changed |= 0x20;
			}
		}

		public string Czech
		{
			get
			{
				return cze;
			}
			set
			{
				cze = value;
				changed |= 0x40;
			}
		}

		public string Polish
		{
			get
			{
				return pol;
			}
			set
			{
				pol = value;
				changed |= 0x80;
			}
		}

		/// <summary>
		/// Writes the field directly, so text stored this way is not reported by IsLangChanged.
		/// </summary>
		public void SetText(string text, MultiLangType lang)
		{
			switch (lang)
			{
				case MultiLangType.ELangEng:
					eng = text;
					break;
				case MultiLangType.ELangGer:
					ger = text;
					break;
				case MultiLangType.ELangFra:
					fra = text;
					break;
				case MultiLangType.ELangIta:
					ita = text;
					break;
				case MultiLangType.ELangRus:
					rus = text;
					break;
				case MultiLangType.ELangSpa:
					spa = text;
					break;
				case MultiLangType.ELangCze:
					cze = text;
					break;
				case MultiLangType.ELangPol:
					pol = text;
					break;
				default:
					throw new Exception("unknown MultiLangType");
			}
		}

		/// <summary>
		/// Clears every flag.
		/// </summary>
		public void ResetChanges()
		{
			changed = 0;
		}

		public bool IsLangChanged(MultiLangType lang)
		{
			// For example, a language whose enum value is 2 gives mask 4, the bit the French
			// setter sets.
			return (changed & (1 << (int)lang)) != 0;
		}

		public string GetText(MultiLangType lang)
		{
			switch (lang)
			{
				case MultiLangType.ELangEng:
					return eng;
				case MultiLangType.ELangGer:
					return ger;
				case MultiLangType.ELangFra:
					return fra;
				case MultiLangType.ELangIta:
					return ita;
				case MultiLangType.ELangRus:
					return rus;
				case MultiLangType.ELangSpa:
					return spa;
				case MultiLangType.ELangCze:
					return cze;
				case MultiLangType.ELangPol:
					return pol;
				default:
					throw new Exception("unknown MultiLangType");
			}
		}	
	}
}
