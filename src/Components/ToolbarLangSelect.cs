/*
 * Fills a drop-down with an index file's name followed by sibling files named after it with a
 * hyphen and the .txu suffix, and reports which one is chosen. Picking a sibling sets TextFileName
 * to that file's full path. Picking the first entry, the index file itself, sets TextFileName to
 * null. Either way, TextFileNameChanged is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace WhizzEdit.Components {
	public partial class ToolbarLangSelect : UserControl {

		public delegate void EventHandler(object sender, EventArgs e);
		public event EventHandler TextFileNameChanged;

		public ToolbarLangSelect() {
			InitializeComponent();
		}

		private string index_file_name;
		private string text_file_name;
		private string directory_name;
		private string file_prefix;
		private string file_suffix = ".txu";

		[DefaultValue("Label:")]
		public string Label {
			get {
				return label.Text;
			}
			set {
				label.Text = value;
			}
		}


		[DefaultValue(null)]
		public string IndexFileName {
			get {
				return index_file_name;
			}
			set {
				index_file_name = value;
				combo.Items.Clear();
				// A null or empty name leaves the list empty and keeps the old directory_name and
				// file_prefix.
				if (index_file_name == null || index_file_name.Length == 0) {
					return;
				}
				combo.Items.Add(Path.GetFileName(index_file_name));
				directory_name = Path.GetDirectoryName(index_file_name);
				// Example: index file dir/menu.txt gives prefix menu- and pattern menu-*.txu,
				// which matches dir/menu-de.txu.
				file_prefix = Path.GetFileNameWithoutExtension(index_file_name) + "-";
				string[] file_names = Directory.GetFiles(directory_name, file_prefix + "*" + file_suffix);
				foreach (string item in file_names) {
					combo.Items.Add(Path.GetFileName(item));
				}
				if (combo.Items.Count > 0) {
					combo.SelectedIndex = 0;
				}
			}
		}

		[DefaultValue("")]
		public string TextFileName {
			get {
				return text_file_name;
			}
			set {
				text_file_name = value;
			}
		}

		private void combo_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 0 is the index file itself, so it yields no text file.
			if (combo.SelectedIndex > 0) {
				TextFileName = Path.Combine(directory_name, combo.SelectedItem as string);
			} else {
				TextFileName = null;
			}
			if (TextFileNameChanged != null) {
				TextFileNameChanged(this, new EventArgs());
			}
		}
	}
}
