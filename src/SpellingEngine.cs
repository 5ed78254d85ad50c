/*
 * Spell checks SpellingTextBoxEx boxes through Hunspell. The static constructor runs once: it
 * lists the .aff files in the "dict" folder, pairs each with a .dic file of the same name and
 * builds display names from culture codes. Setting Dictionary loads one pair. CheckSpelling stores
 * the errors on the box's SpellingTag, which PaintSpelling and GetSugestions later read, so
 * checking must come first. Initialize builds a menu of the dictionaries whose clicks set
 * Dictionary. While the library failed at startup or no dictionary is loaded, the public calls do
 * nothing or return null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using WhizzEdit.Controls;
using Hunspell;
using System.Globalization;

namespace WhizzEdit
{

	static class SpellingEngine
	{

		/// <summary>
		/// Set only by the static constructor, when creating a wrapper or listing the folder
		/// throws.
		/// </summary>
		static bool no_hunspell;
		/// <summary>
		/// Only the Dictionary setter assigns this: a loaded wrapper, or null when none is chosen.
		/// </summary>
		static HunspellWrapper hunspell;

		/// <summary>
		/// Parallel arrays: the same index gives a dictionary's affix file, dictionary file and
		/// display name.
		/// </summary>
		static string[] aff_files;
		static string[] dic_files;
		static string[] dic_names;

		public static ReadOnlyCollection<string> Dictionaries {
			get { return Array.AsReadOnly(dic_names); }
		}

		static string dictionary;
		public static string Dictionary {
			get { return dictionary; }
			set {
				// Choosing the current name again does not reload the files.
				if (dictionary == value) { return; }
				// A null or unknown name unloads the dictionary. If display names repeat, the
				// first match is used.
				int dic_id = Dictionaries.IndexOf(value);
				if (dic_id == -1) {
					dictionary = null;
					hunspell = null;
					return;
				}
				string aff_file = aff_files[dic_id], dic_file = dic_files[dic_id];
				// The list was built at startup, so both files are checked again before loading.
				if (File.Exists(aff_file) && File.Exists(dic_file)) {
					dictionary = value;
					hunspell = new HunspellWrapper(aff_file, dic_file);
					return;
				}
				dictionary = null;
				hunspell = null;
			}
		}


		public static void CheckSpelling(SpellingTextBoxEx text_box)
		{
			if (no_hunspell || hunspell == null) { return; }
			CheckSpellingInternal(text_box);
		}


		public static void PaintSpelling(SpellingTextBoxEx text_box, Graphics g)
		{
			if (no_hunspell || hunspell == null) { return; }
			PaintSpellingInternal(text_box, g);
		}


		public static string[] GetSugestions(SpellingTextBoxEx text_box, int index)
		{
			if (no_hunspell || hunspell == null) { return null; }
			return GetSugestionsInternal(text_box, index);
		}


		static void CheckSpellingInternal(SpellingTextBoxEx text_box)
		{
			// The errors are stored on the box for later painting and suggestion lookup. The whole
			// box is repainted, so no underline of an earlier error is left behind.
			text_box.SpellingTag = hunspell.CheckSentence(text_box.Text);
			text_box.Invalidate();
		}


		static void PaintSpellingInternal(SpellingTextBoxEx text_box, Graphics g)
		{
			SpellingError[] spelling_data = text_box.SpellingTag as SpellingError[];

			if (spelling_data == null || spelling_data.Length == 0) { return; }

			Pen line_pen = new Pen(Color.Red);
			line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			foreach (SpellingError spelling_entry in spelling_data) {
				int begin_index = spelling_entry.index;
				int end_index = begin_index + spelling_entry.length;
				Point start = text_box.GetPositionFromCharIndex(begin_index);
				Point finish = text_box.GetPositionFromCharIndex(end_index);
				// Errors whose start and end fall on different lines, or that map to (0,0), get no
				// underline.
				if (start.Y == finish.Y && !start.IsEmpty && !finish.IsEmpty) {
					// Clamps to the box's edges, e.g. with a width of 200, a start X of 1 becomes
					// 2 and a finish X of 198 becomes 196.
					if (start.X > finish.X || start.X <= 1) {  start.X = 2;  }
					if (finish.X >= text_box.Width - 3) {  finish.X = text_box.Width - 4;  }
					if (start.X < finish.X) {
						// Both points move down to the bottom of the text line, and the finish
						// moves one pixel right to cover the last character.
						start.Offset(0, text_box.Font.Height - 1);
						finish.Offset(1, text_box.Font.Height - 1);
						g.DrawLine(line_pen, start, finish);
					}
				}
			}
			line_pen.Dispose();
		}


		private static string[] GetSugestionsInternal(SpellingTextBoxEx text_box, int index)
		{
			SpellingError[] spelling_data = text_box.SpellingTag as SpellingError[];
			
			if (spelling_data == null || spelling_data.Length == 0) { return null; }
			
			foreach (SpellingError spelling_entry in spelling_data) {
				int begin_index = spelling_entry.index;
				int end_index = begin_index + spelling_entry.length;

				// The range excludes its end: an error at 5 with length 4 covers indexes 5 to 8,
				// so index 9 misses it.
				if (index >= begin_index && index < end_index) {
					// This moves the box's selection onto the word, and the suggestions come from
					// that selected text.
					text_box.Select(spelling_entry.index, spelling_entry.length);
					return hunspell.GetSugestions(text_box.SelectedText);
				}
			}

			return null;
		}


		public static void Initialize(MenuItem root_menu_item)
		{
			// Expects exactly one existing item, which serves as the template. After dictionaries
			// have been added, a second call returns here.
			if (root_menu_item == null || root_menu_item.MenuItems.Count != 1) { return; }
			MenuItem first_dictionary = root_menu_item.MenuItems[0];
			foreach (string dic_name in Dictionaries) {
				MenuItem sub_menu = first_dictionary.CloneMenu();
				sub_menu.Text = dic_name;
				root_menu_item.MenuItems.Add(sub_menu);
			}
			foreach (MenuItem mi in root_menu_item.MenuItems) {
				mi.Click += new EventHandler(SpellingMenuItem_Click);
			}
			// Checked at first, since no dictionary is loaded at startup.
			first_dictionary.Checked = true;
		}


		static void SpellingMenuItem_Click(object sender, EventArgs e)
		{
			MenuItem mi = sender as MenuItem;
			if (mi == null) { return; }
			if (mi.Checked) { return; } else {
				foreach (MenuItem sub_mi in mi.Parent.MenuItems) {
					sub_mi.Checked = false;
				}
				// If loading fails, for example because the files were removed, the first item
				// gets the check mark instead.
				Dictionary = mi.Text;
				if (Dictionary != null) {
					mi.Checked = true;
				}
				else {
					mi.Parent.MenuItems[0].Checked = true;
				}
			}
		}



		static SpellingEngine()
		{
			try {
				new HunspellWrapper();
				// A relative path, so the folder is looked up in the current working directory.
				aff_files = Directory.GetFiles("dict", "*.aff");
			}
			catch {
				no_hunspell = true;
				aff_files = new string[0];
			}
			// Full paths keep later loads independent of any change to the working directory.
			aff_files = Array.ConvertAll(aff_files, Path.GetFullPath);
			dic_files = Array.ConvertAll(aff_files, delegate(string aff_file) { return Path.ChangeExtension(aff_file, ".dic"); });
			dic_names = Array.ConvertAll(dic_files, delegate(string dic_file) {
				// For "en_US.dic" the parts are "en" and "US", so the name is the English name of
				// "en-US", "English (United States)". A third part appends " [file name]". If the
				// pair is no culture, the first part is tried alone, with " (US)" appended. If
				// that also fails, the name is "Unknown [file name]".
				string[] name_parts = Path.GetFileNameWithoutExtension(dic_file).Split('-', '_');
				string language_name;
				if (name_parts.Length > 1) {
					try {
						language_name = CultureInfo.GetCultureInfo(name_parts[0] + '-' + name_parts[1]).EnglishName;
						if (name_parts.Length > 2) { language_name += " [" + Path.GetFileName(dic_file) + "]"; }
						return language_name;
					}
					catch { }
				}
				try {
					language_name = CultureInfo.GetCultureInfo(name_parts[0]).EnglishName;
					if (name_parts.Length > 1) { language_name += " (" + name_parts[1] + ")"; }
					if (name_parts.Length > 2) { language_name += " [" + Path.GetFileName(dic_file) + "]"; }
					return language_name;
				}
				catch { return "Unknown [" + Path.GetFileName(dic_file) + "]"; }
			});
		}


		class HunspellWrapper
		{

			Hunspell.Hunspell hunspell;

			/// <summary>
			/// Creates no Hunspell object; only the static constructor uses this.
			/// </summary>
			internal HunspellWrapper() { hunspell = null; }
			internal HunspellWrapper(string aff, string dic) { hunspell = new Hunspell.Hunspell(aff, dic); }

			internal SpellingError[] CheckSentence(string sentence) { return hunspell.CheckSentence(sentence); }
			internal string[] GetSugestions(string word) { return hunspell.GetSugestions(word); }

		}

	}
}
