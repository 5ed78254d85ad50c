// Stand-in for the Hunspell wrapper that SpellingEngine.cs uses (namespace Hunspell: Hunspell,
// SpellingError). It keeps only the members SpellingEngine calls and hands the spelling work on to
// the NuGet package WeCantSpell.Hunspell.
using System.Collections.Generic;
using System.Linq;

namespace Hunspell
{
	/// <summary>
	/// One misspelt word of a checked sentence: its character offset and length.
	/// </summary>
	public class SpellingError
	{
		public int index;
		public int length;
	}

	public class Hunspell
	{
		private WeCantSpell.Hunspell.WordList word_list;

		public Hunspell(string aff, string dic)
		{
			word_list = WeCantSpell.Hunspell.WordList.CreateFromFiles(dic, aff);
		}

		/// <summary>
		/// Splits the sentence into words (letters, digits and inner apostrophes) and returns an
		/// entry for every word the dictionary does not accept.
		/// </summary>
		public SpellingError[] CheckSentence(string sentence)
		{
			List<SpellingError> errors = new List<SpellingError>();
			int i = 0;
			while (i < sentence.Length)
			{
				if (!char.IsLetterOrDigit(sentence[i])) { i++; continue; }
				int start = i;
				while (i < sentence.Length && (char.IsLetterOrDigit(sentence[i]) ||
					(sentence[i] == '\'' && i + 1 < sentence.Length && char.IsLetter(sentence[i + 1]))))
					i++;
				if (!word_list.Check(sentence.Substring(start, i - start)))
					errors.Add(new SpellingError { index = start, length = i - start });
			}
			return errors.ToArray();
		}

		public string[] GetSugestions(string word)
		{
			return word_list.Suggest(word).ToArray();
		}
	}
}
