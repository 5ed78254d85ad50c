/*
 * Static helpers shared by the data model and the UI. They cover an empty enumerator, a repeatable
 * camera pick, extracting and restoring text tags, and row colors for rumors and quest dialog item
 * types. They also cover reference-to-ID conversion, sector parsing and normalization, and
 * forwarding to the enum-name and property-name helpers. All three sector methods accept a letter
 * A to I, a number 1 to 12 and an optional "_" level 0 to 3, and throw FormatException for
 * anything else.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Reflection;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Interface;


namespace WhizzEdit
{
	internal static class Misc
	{
		/// <summary>
		/// Yields no items; Current is null and Reset does nothing.
		/// </summary>
		internal class EmptyEnumerator : System.Collections.IEnumerator
		{
			public object Current
			{
				get { return null; }
			}

			public bool MoveNext()
			{
				return false;
			}

			public void Reset()
			{
			}
		}

		/// <summary>
		/// Random is seeded from the id's hash, so for one hash value the same id always picks the
		/// same camera. The result is a one-element array, or null when id is null or cameras is
		/// null or empty.
		/// </summary>
		internal static int[] RandomCamera(string id, params int[] cameras)
		{
			if (id == null || cameras == null || cameras.Length == 0)
				return null;
			Random random = new Random(id.GetHashCode());
			return new int[] { cameras[random.Next(cameras.Length)] };
		}

		/// <summary>
		/// Replaces the tags in text, one by one, with the tags at the same positions in base_text
		/// and keeps the text between them. For example, base "&lt;b&gt;hi&lt;/b&gt;" and text
		/// "&lt;i&gt;yo&lt;/i&gt;" give "&lt;b&gt;yo&lt;/b&gt;". Differing tag counts throw
		/// NotSupportedException.
		/// </summary>
		internal static string AutoFixTags(string base_text, string text)
		{
			string[] base_tags = GetTags(base_text);
			string[] tags = GetTags(text);
			if (base_tags.Length != tags.Length)
				throw new NotSupportedException();
			string result = String.Empty;
			int pos = 0;
			for (int n = 0; n < tags.Length; n++)
			{
				// GetTags lists the tags in the order they appear, so searching forward from pos
				// finds each one after the one before.
				int i = text.IndexOf(tags[n], pos);
				if (i > pos)
					result += text.Substring(pos, i - pos);
				result += base_tags[n];
				pos = i + tags[n].Length;
			}
			if (pos < text.Length)
				result += text.Substring(pos, text.Length - pos);
			return result;
		}

		/// <summary>
		/// Lists tokens in order of appearance: each CR or LF alone, "&lt;&lt;&gt;" and
		/// "&lt;&gt;&gt;" whole, each "&lt;...&gt;" span, and stray brackets as one-character
		/// tokens. Text outside these tokens is dropped.
		/// </summary>
		internal static string[] GetTags(string text)
		{
			List<String> result = new List<string>();
			while (text.Length > 0)
			{
				// Text before the first CR, LF or bracket is cut off, so text now starts with the
				// next token.
				int pos = text.IndexOfAny(new char[] { '\r', '\n', '<', '>' });
				if (pos != -1)
				{
					if (text[pos] == '\r' || text[pos] == '\n')
					{
						result.Add(text[pos].ToString());
						text = text.Substring(pos + 1);
						continue;
					}
					else
						text = text.Substring(pos);
				}
				// These two are taken whole; the general rule would split "<>>" into "<>" and a
				// stray ">".
				if (text.StartsWith(@"<<>"))
				{
					result.Add(@"<<>");
					text = text.Substring(@"<<>".Length);
					continue;
				}
				else if (text.StartsWith(@"<>>"))
				{
					result.Add(@"<>>");
					text = text.Substring(@"<>>".Length);
					continue;
				}
				int start = text.IndexOf('<');
				int end = text.IndexOf('>');
				// When '<' or '>' is missing, the loop stops if both are missing (both -1).
				// Otherwise each bracket that is left becomes its own token.
				if (start == -1 || end == -1)
				{
					if (start == end)
						break;
					foreach (char ch in text)
						if (ch == '<' || ch == '>')
							result.Add(ch.ToString());
					break;
				}
				if (start < end)
				{
					result.Add(text.Substring(start, end - start + 1));
					text = text.Substring(end + 1);
				}
				else
				{
					// A '>' comes before any '<', so it is a stray token. For example, ">b<c>"
					// gives ">" and then "<c>".
					result.Add(">");
					text = text.Substring(start);
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Greetings is green, Shop blue, Bye magenta. The question tiers and the rumor tiers use
		/// the same yellow ramp, darker by 0x11 per channel for each step (A is FFFFAA, X2 is
		/// BBBB66). Types not listed give Color.Empty.
		/// </summary>
		internal static System.Drawing.Color GetColorFor(RumorsDialogItemType type)
		{
			switch (type)
			{
				case RumorsDialogItemType.Greetings:
					return System.Drawing.Color.FromArgb(0xAA, 0xFF, 0xAA);
				case RumorsDialogItemType.QuestionA:
					return System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xAA);
				case RumorsDialogItemType.QuestionB:
					return System.Drawing.Color.FromArgb(0xEE, 0xEE, 0x99);
				case RumorsDialogItemType.QuestionC:
					return System.Drawing.Color.FromArgb(0xDD, 0xDD, 0x88);
				case RumorsDialogItemType.QuestionX1:
					return System.Drawing.Color.FromArgb(0xCC, 0xCC, 0x77);
				case RumorsDialogItemType.QuestionX2:
					return System.Drawing.Color.FromArgb(0xBB, 0xBB, 0x66);
				case RumorsDialogItemType.Shop:
					return System.Drawing.Color.FromArgb(0xAA, 0xAA, 0xFF);
				case RumorsDialogItemType.Bye:
					return System.Drawing.Color.FromArgb(0xFF, 0xAA, 0xFF);
				case RumorsDialogItemType.RumorA:
					return System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xAA);
				case RumorsDialogItemType.RumorB:
					return System.Drawing.Color.FromArgb(0xEE, 0xEE, 0x99);
				case RumorsDialogItemType.RumorC:
					return System.Drawing.Color.FromArgb(0xDD, 0xDD, 0x88);
				case RumorsDialogItemType.RumorX1:
					return System.Drawing.Color.FromArgb(0xCC, 0xCC, 0x77);
				case RumorsDialogItemType.RumorX2:
					return System.Drawing.Color.FromArgb(0xBB, 0xBB, 0x66);

				default:
					return System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Each group gets a ramp that is darker by 0x11 per channel for each step: greetings green
		/// (except LowReputation, which is red), quest taking blue, quest solving magenta, main
		/// items yellow. Types not listed give Color.Empty.
		/// </summary>
		internal static System.Drawing.Color GetColorFor(QuestDialogItemType type)
		{
			switch (type)
			{
				case QuestDialogItemType.Greetings_LowReputation:
					return System.Drawing.Color.FromArgb(0xFF, 0xAA, 0xAA);
				case QuestDialogItemType.Greetings_FirstTime:
					return System.Drawing.Color.FromArgb(0xAA, 0xFF, 0xAA);
				case QuestDialogItemType.Greetings_ActiveStartFirstTime:
					return System.Drawing.Color.FromArgb(0x99, 0xEE, 0x99);
				case QuestDialogItemType.Greetings_QuestNotTaken:
					return System.Drawing.Color.FromArgb(0x88, 0xDD, 0x88);
				case QuestDialogItemType.Greetings_QuestTaken:
					return System.Drawing.Color.FromArgb(0x77, 0xCC, 0x77);
				case QuestDialogItemType.Greetings_ActiveEndQuestNotSolved:
					return System.Drawing.Color.FromArgb(0x66, 0xBB, 0x66);
				case QuestDialogItemType.Greetings_ActiveEndQuestSolved:
					return System.Drawing.Color.FromArgb(0x55, 0xAA, 0x55);
				case QuestDialogItemType.Greetings_QuestClosed:
					return System.Drawing.Color.FromArgb(0x44, 0x99, 0x44);
				case QuestDialogItemType.Greetings_QuestFailed:
					return System.Drawing.Color.FromArgb(0x33, 0x88, 0x33);

				case QuestDialogItemType.QuestTake_TakeNow:
					return System.Drawing.Color.FromArgb(0xAA, 0xAA, 0xFF);
				case QuestDialogItemType.QuestTake_No:
					return System.Drawing.Color.FromArgb(0x99, 0x99, 0xEE);
				case QuestDialogItemType.QuestTake_CloseNow:
					return System.Drawing.Color.FromArgb(0x88, 0x88, 0xDD);
				case QuestDialogItemType.QuestTake_FightNow:
					return System.Drawing.Color.FromArgb(0x77, 0x77, 0xCC);

				case QuestDialogItemType.QuestSolve_CloseNow:
					return System.Drawing.Color.FromArgb(0xFF, 0xAA, 0xFF);
				case QuestDialogItemType.QuestSolve_No:
					return System.Drawing.Color.FromArgb(0xEE, 0x99, 0xEE);
				case QuestDialogItemType.QuestSolve_Lie:
					return System.Drawing.Color.FromArgb(0xDD, 0x88, 0xDD);
				case QuestDialogItemType.QuestSolve_FightNow:
					return System.Drawing.Color.FromArgb(0xCC, 0x77, 0xCC);

				case QuestDialogItemType.Main_Info1:
					return System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xAA);
				case QuestDialogItemType.Main_Info2:
					return System.Drawing.Color.FromArgb(0xEE, 0xEE, 0x99);
				case QuestDialogItemType.Main_Info3:
					return System.Drawing.Color.FromArgb(0xDD, 0xDD, 0x88);
				case QuestDialogItemType.Main_Info4:
					return System.Drawing.Color.FromArgb(0xCC, 0xCC, 0x77);
				case QuestDialogItemType.Main_Bye:
					return System.Drawing.Color.FromArgb(0xBB, 0xBB, 0x66);
				case QuestDialogItemType.Main_FightNow:
					return System.Drawing.Color.FromArgb(0xAA, 0xAA, 0x55);

				default:
					return System.Drawing.Color.Empty;
			}
		}

		internal static string Ref2ID(WhizzEdit.Data.Types.INodeRef node_ref)
		{
			// A null reference maps to a null ID rather than throwing.
			if (node_ref == null)
				return null;
			return node_ref.ID;
		}

		/// <summary>
		/// Turns a sector and an offset inside it into global map coordinates, 128 units per
		/// sector. The letter picks the column, and the number picks the row with y counted from
		/// the bottom. For example, "C3" with dx 10 and dy 20 gives (2*128+10, 2*128+127-20) =
		/// (266, 363). The level is checked but has no effect, and a null sector gives Point.Empty.
		/// </summary>
		internal static System.Drawing.Point ToGlobalLocation(string sector, int dx, int dy)
		{
			if (sector == null)
				return System.Drawing.Point.Empty;
			// Trimming and upper-casing make " c3_1 " read as "C3_1".
			sector = sector.Trim().ToUpper();
			string[] parts = sector.Split(new char[] { '_' });
			if (parts.Length < 1 || parts.Length > 2)
				throw new FormatException();
			string section = parts[0];
			// A sector with no "_" part is level 0.
			string level = parts.Length == 2 ? parts[1] : "0";
			char letter = section[0];
			string num = section.Substring(1);
			int section_num;
			if (!Int32.TryParse(num, out section_num))
				throw new FormatException();
			int level_num;
			if (!Int32.TryParse(level, out level_num))
				throw new FormatException();
			if (letter < 'A' || letter > 'I')
				throw new FormatException();
			if (section_num < 1 || section_num > 12)
				throw new FormatException();
			if (level_num < 0 || level_num > 3)
				throw new FormatException();
			int x = (letter - 'A') * 128 + dx;
			int y = (section_num - 1) * 128 + 127 - dy;
			return new System.Drawing.Point(x, y);
		}

		/// <summary>
		/// Validates a sector and returns its short form. The number is re-parsed, so " b03_0 "
		/// gives "B3" and "b3_2" gives "B3_2". Null gives null.
		/// </summary>
		internal static string CheckSector(string sector)
		{
			if (sector == null)
				return null;
			sector = sector.Trim().ToUpper();
			string[] parts = sector.Split(new char[] { '_' });
			// An empty letter part is rejected here so that reading section[0] below has a
			// character.
			if (parts.Length < 1 || parts.Length > 2 || parts[0].Length == 0)
				throw new FormatException();
			string section = parts[0];
			string level = parts.Length == 2 ? parts[1] : "0";
			char letter = section[0];
			string num = section.Substring(1);
			int section_num;
			if (!Int32.TryParse(num, out section_num))
				throw new FormatException();
			int level_num;
			if (!Int32.TryParse(level, out level_num))
				throw new FormatException();
			if (letter < 'A' || letter > 'I')
				throw new FormatException();
			if (section_num < 1 || section_num > 12)
				throw new FormatException();
			if (level_num < 0 || level_num > 3)
				throw new FormatException();
			if (level_num == 0)
				return letter.ToString() + section_num.ToString();
			else
				return letter.ToString() + section_num.ToString() + "_" + level_num.ToString();
		}

		/// <summary>
		/// Validates like CheckSector but pads the number to two digits, so "b3" gives "B03",
		/// "B3_2" gives "B03_2" and "c12" gives "C12".
		/// </summary>
		internal static string CheckSector2Map(string sector)
		{
			if (sector == null)
				return null;
			sector = sector.Trim().ToUpper();
			string[] parts = sector.Split(new char[] { '_' });
			if (parts.Length < 1 || parts.Length > 2)
				throw new FormatException();
			string section = parts[0];
			string level = parts.Length == 2 ? parts[1] : "0";
			char letter = section[0];
			string num = section.Substring(1);
			int section_num;
			if (!Int32.TryParse(num, out section_num))
				throw new FormatException();
			int level_num;
			if (!Int32.TryParse(level, out level_num))
				throw new FormatException();
			if (letter < 'A' || letter > 'I')
				throw new FormatException();
			if (section_num < 1 || section_num > 12)
				throw new FormatException();
			if (level_num < 0 || level_num > 3)
				throw new FormatException();
			if (level_num == 0)
			{
				if (section_num < 10)
					return letter.ToString() + "0" + section_num.ToString();
				else
					return letter.ToString() + section_num.ToString();
			}
			if (section_num < 10)
				return letter.ToString() + "0" + section_num.ToString() + "_" + level_num.ToString();
			else
				return letter.ToString() + section_num.ToString() + "_" + level_num.ToString();
		}

		/// <summary>
		/// Passes through to EnumToNameHelper, which holds the name set for each value of TEnum.
		/// </summary>
		internal static void SetEnumName<TEnum>(TEnum e, string name)
		{
			EnumToNameHelper<TEnum>.SetName(e, name);
		}

		internal static string EnumToName<TEnum>(TEnum e)
		{
			return EnumToNameHelper<TEnum>.GetName(e);
		}

		/// <summary>
		/// Passes through to GetPropertiesHelper for the property names of one sub-type value.
		/// </summary>
		internal static void SetPropertiesNames<TNode, TTypeEnum>(TTypeEnum type, string[] names)
		{
			GetPropertiesHelper<TNode, TTypeEnum>.SetPropertiesNames(type, names);
		}

		/// <summary>
		/// The type arguments are taken as &lt;TTypeEnum, TNode&gt; so that they can be inferred
		/// from node, and are passed to the helper in its own &lt;TNode, TTypeEnum&gt; order.
		/// </summary>
		internal static PropertyInfo[] GetProperties<TTypeEnum, TNode>(WhizzEdit.Data.ISubTyped<TTypeEnum, TNode> node)
		{
			return GetPropertiesHelper<TNode, TTypeEnum>.GetProperties(node);
		}

	}
}
