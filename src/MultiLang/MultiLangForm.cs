/*
 * Grid editor that shows each text of the index beside its translations and writes edits back to
 * per-language files. On load it first runs MultiLangChoose, which fills languages. LoadTexts then
 * builds one MultiLangItem per text ID and adds a column for each chosen language whose file
 * exists, keeping that file's map in maps. SaveTexts writes only through those maps, and closing
 * offers to save when the set reports changes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.MultiLang
{
	/// <summary>
	/// Shows the texts of the index with their translations in the chosen languages side by side.
	/// Each language is read from and saved to "&lt;index&gt;-&lt;lang&gt;.txu" beside the index; a
	/// chosen language without such a file gets no column.
	/// </summary>
	public class MultiLangForm : Form
	{
		/// <summary>
		/// File name parts and item properties, in MultiLangType order.
		/// </summary>
		private static readonly string[] lang_files = { "eng", "ger", "fra", "ita", "spa", "rus", "cze", "pol" };
		/// <summary>
		/// Column header, column name and bound property of each language column, indexed like
		/// lang_files.
		/// </summary>
		private static readonly string[] lang_properties = { "English", "German", "French", "Italian", "Spanish", "Russian", "Czech", "Polish" };

		/// <summary>
		/// Filled by MultiLangChoose, in MultiLangType order.
		/// </summary>
		internal bool[] languages = new bool[(int)MultiLangType.ELangLast];

		private TreeViewPanel panel;
		internal MultiLangSet set;
		/// <summary>
		/// Stays null for any language not chosen or without a file, and SaveTexts skips those.
		/// </summary>
		private TranslatesMap[] maps = new TranslatesMap[(int)MultiLangType.ELangLast];

		public MultiLangForm(TreeViewPanel panel)
		{
			InitializeComponent();
			this.panel = panel;
		}

		private void MultiLangForm_Load(object sender, EventArgs e)
		{
			MultiLangChoose choose = new MultiLangChoose(this);
			if (choose.ShowDialog(this) != DialogResult.OK)
			{
				// Closing here happens before LoadTexts runs, so set stays null and FormClosing
				// asks nothing.
				Close();
				return;
			}
			LoadTexts();
		}

		private string LangFileName(MultiLangType lang)
		{
			// Only the index's file name is kept: for an index data\game.idx and index 1 this
			// gives game-ger.txu, with no folder, so it resolves against the current working
			// directory.
			return Path.GetFileNameWithoutExtension(panel.IndexFileName) + "-" + lang_files[(int)lang] + ".txu";
		}

		/// <summary>
		/// One row per text ID of the index with its original, then the chosen languages' texts.
		/// </summary>
		internal void LoadTexts()
		{
			set = new MultiLangSet();
			foreach (TreeNodeText node in panel.IndexTreeView.GetTreeNodes(typeof(TreeNodeText)))
			{
				// A null ID is skipped, and an ID already seen keeps the row of its first node.
				if (node.ID == null || set.dict.ContainsKey(node.ID)) continue;
				// Nodes whose Translate has empty text or is a link get no row.
				if (string.IsNullOrEmpty(node.Translate.Text) || node.Translate.IsLink) continue;
				set.Insert(node);
			}

			for (int l = 0; l < languages.Length; l++)
			{
				if (!languages[l] || !File.Exists(LangFileName((MultiLangType)l))) continue;

				maps[l] = new TranslatesMap(false);
				using (FileStream s = new FileStream(LangFileName((MultiLangType)l), FileMode.Open, FileAccess.Read))
				{
					maps[l].Data = TreeViewPanel.ReadTranslates(s);
				}
				foreach (MultiLangItem item in set.items)
				{
					string text = maps[l].GetText(item.ID);
					// An ID that the file lacks leaves the item's text for this language as it
					// was.
					if (text != null) item.SetText(text, (MultiLangType)l);
				}

				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.DataPropertyName = lang_properties[l];
				column.HeaderText = lang_properties[l];
				column.Name = lang_properties[l];
				grid.Columns.Add(column);
			}
			// Bound after all columns exist; AutoGenerateColumns is off, so only the ID, Original
			// and added language columns show.
			grid.DataSource = set.items;
		}

		/// <summary>
		/// Writes the changed texts into their language files, as translations of the current
		/// originals, and rewrites only the files that got a change.
		/// </summary>
		internal void SaveTexts()
		{
			// Commits a cell still being edited, so its value reaches the item before the changed
			// flags are read.
			grid.EndEdit();
			for (int l = 0; l < maps.Length; l++)
			{
				if (maps[l] == null) continue;
				bool changed = false;
				foreach (MultiLangItem item in set.items)
				{
					if (!item.IsLangChanged((MultiLangType)l)) continue;
					maps[l][item.ID].BaseText = item.Text;
					maps[l][item.ID].Text = item.GetText((MultiLangType)l);
					changed = true;
				}
				// A language with no changed item keeps its file untouched, because
				// FileMode.Create below replaces the whole file.
				if (!changed) continue;

				RootTranslates rt = new RootTranslates();
				rt.Translates = maps[l].Translates;
				using (FileStream s = new FileStream(LangFileName((MultiLangType)l), FileMode.Create, FileAccess.Write))
				{
					TreeViewPanel.WriteTranslates(s, rt);
				}
			}
			set.ResetChanged();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			SaveTexts();
		}

		private void MultiLangForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Commits an open edit, so a change typed just before closing still counts in
			// CheckChanges.
			grid.EndEdit();
			if (set == null || !set.CheckChanges())
				return;
			DialogResult dr = MessageBox.Show("Save changes to the language files?", "WhizzEdit",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel keeps the form open, and No closes it without writing.
			if (dr == DialogResult.Cancel)
				e.Cancel = true;
			else if (dr == DialogResult.Yes)
				SaveTexts();
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnID;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnText;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonSave;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grid = new System.Windows.Forms.DataGridView();
			this.columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AutoGenerateColumns = false;
			this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.columnID,
				this.columnText});
			this.grid.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(784, 521);
			this.grid.TabIndex = 0;
			// 
			// columnID
			// 
			this.columnID.DataPropertyName = "ID";
			this.columnID.FillWeight = 50F;
			this.columnID.HeaderText = "ID";
			this.columnID.Name = "columnID";
			this.columnID.ReadOnly = true;
			// 
			// columnText
			// 
			this.columnText.DataPropertyName = "Text";
			this.columnText.HeaderText = "Original";
			this.columnText.Name = "columnText";
			this.columnText.ReadOnly = true;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonSave);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 521);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(784, 40);
			this.panelButtons.TabIndex = 1;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(697, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// MultiLangForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.panelButtons);
			this.Name = "MultiLangForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MultiLang";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiLangForm_FormClosing);
			this.Load += new System.EventHandler(this.MultiLangForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
