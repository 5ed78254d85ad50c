using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Forms.Data;
using WhizzEdit.Properties;

namespace WhizzEdit.Forms
{
	/// <summary>
	/// Lists the lectors of the index. Check puts each lector's lines and words to record into its
	/// comment; Print writes the lines of every lector marked to print into a page made from the
	/// RecordingsTemplate resource, beside the index file.
	/// </summary>
	public partial class RecordingsPrintForm : Form
	{
		private IndexTreeView index_tree_view;
		private BindingList<RecordingsLector> lectors;

		[DefaultValue(null)]
		public IndexTreeView IndexTreeView
		{
			get
			{
				return index_tree_view;
			}
			set
			{
				index_tree_view = value;
				lectors = new BindingList<RecordingsLector>();
				foreach (INodeLector lector in IndexTreeView.GetTreeNodes(typeof(INodeLector)))
				{
					lectors.Add(new RecordingsLector(lector));
				}
				this.dataGridViewLectors.DataSource = lectors;
			}
		}

		public RecordingsPrintForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The lines the lector records, in tree order: its dialog lines that have a sound file
		/// (an empty SoundFileIID or "0" means no recording) and words to record, so a hero line
		/// that is only picked as a choice is left out.
		/// </summary>
		private List<TreeNodeDialogText> GetLines(RecordingsLector lector)
		{
			List<TreeNodeDialogText> lines = new List<TreeNodeDialogText>();
			foreach (TreeNodeDialogText text in IndexTreeView.GetTreeNodes(typeof(TreeNodeDialogText)))
			{
				if (text.Lector.ID != lector.ID) continue;
				if (String.IsNullOrEmpty(text.SoundFileIID) || (text.SoundFileIID == "0")) continue;
				if (text.RecordingsWordCount == 0) continue;
				lines.Add(text);
			}
			return lines;
		}

		private void buttonCheck_Click(object sender, EventArgs e)
		{
			foreach (RecordingsLector lector in lectors)
			{
				int words = 0;
				List<TreeNodeDialogText> lines = GetLines(lector);
				foreach (TreeNodeDialogText text in lines)
				{
					words += text.RecordingsWordCount;
				}
				lector.SetComment("Lines: " + lines.Count + ", Words: " + words);
			}
			lectors.ResetBindings();
		}

		/// <summary>
		/// Writes "index-LECTOR_ID.html" beside the index for each lector marked to print; the
		/// template gets the lector's name as {0} and a table row per line as {1}, the sound file
		/// being "GameID\SoundFileIID.wav".
		/// </summary>
		private void buttonPrint_Click(object sender, EventArgs e)
		{
			string index_file_name = (IndexTreeView.Parent.Parent as TreeViewPanel).IndexFileName;
			string template = Encoding.UTF8.GetString(Resources.RecordingsTemplate);
			foreach (RecordingsLector lector in lectors)
			{
				if (!lector.Print) continue;
				StringBuilder rows = new StringBuilder();
				foreach (TreeNodeDialogText text in GetLines(lector))
				{
					rows.AppendLine("<tr><td>" + WebUtility.HtmlEncode(lector.GID + "\\" + text.SoundFileIID + ".wav") + "</td><td>" + WebUtility.HtmlEncode(text.TranslateText) + "</td></tr>");
				}
				string file_name = Path.ChangeExtension(index_file_name, null) + "-" + lector.ID + ".html";
				File.WriteAllText(file_name, String.Format(template, WebUtility.HtmlEncode(lector.Name), rows), Encoding.UTF8);
			}
			MessageBox.Show("Done!", "WhizzEdit");
		}
	}
}
