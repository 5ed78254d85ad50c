/*
 * Stacks a toolbar, a one-pixel separator and a source text view in a three-row table. When the
 * toolbar's language selector reports a new text file name, the panel loads a translation map from
 * that file into the view. It then makes the view handle the new map as it would a change of the
 * selected node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Components.Panels
{
	public class SourceDataPanel : UserControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.panelSeparator = new System.Windows.Forms.Panel();
			this.sourceDataToolbar = new WhizzEdit.Components.Toolbars.SourceDataToolbar();
			this.sourceText = new WhizzEdit.Components.Views.SourceTextView();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.panelSeparator, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.sourceDataToolbar, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.sourceText, 0, 2);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(600, 100);
			this.tableLayoutPanel.TabIndex = 1;
			// 
			// panelSeparator
			// 
			this.panelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelSeparator.Location = new System.Drawing.Point(0, 27);
			this.panelSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.panelSeparator.Name = "panelSeparator";
			this.panelSeparator.Size = new System.Drawing.Size(600, 1);
			this.panelSeparator.TabIndex = 0;
			// 
			// sourceDataToolbar
			// 
			this.sourceDataToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sourceDataToolbar.Location = new System.Drawing.Point(0, 0);
			this.sourceDataToolbar.Margin = new System.Windows.Forms.Padding(0);
			this.sourceDataToolbar.Name = "sourceDataToolbar";
			this.sourceDataToolbar.Size = new System.Drawing.Size(600, 27);
			this.sourceDataToolbar.TabIndex = 1;
			this.sourceDataToolbar.TabStop = false;
			// 
			// sourceText
			// 
			this.sourceText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sourceText.BackColor = System.Drawing.Color.WhiteSmoke;
			this.sourceText.Location = new System.Drawing.Point(0, 28);
			this.sourceText.Margin = new System.Windows.Forms.Padding(0);
			this.sourceText.Name = "sourceText";
			this.sourceText.Size = new System.Drawing.Size(600, 72);
			this.sourceText.TabIndex = 2;
			// 
			// SourceDataPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "SourceDataPanel";
			this.Size = new System.Drawing.Size(600, 100);
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code

		#region Windows Form Designer generated code

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Panel panelSeparator;
		private WhizzEdit.Components.Toolbars.SourceDataToolbar sourceDataToolbar;
		private WhizzEdit.Components.Views.SourceTextView sourceText;

		#endregion Windows Form Designer generated code

		#region Properties

		public ToolbarLangSelect LangSelect
		{
			get
			{
				return sourceDataToolbar.LangSelect;
			}
		}

		/// <summary>
		/// Passes through to the text view, so the tree view is stored on the view and not on this
		/// panel.
		/// </summary>
		[DefaultValue(null)]
		public Components.Views.IndexTreeView IndexTreeView
		{
			get
			{
				return sourceText.IndexTreeView;
			}
			set
			{
				sourceText.IndexTreeView = value;
			}
		}

		#endregion Properties

		#region Methods

		public SourceDataPanel()
		{
			InitializeComponent();

			// Subscribed only after InitializeComponent, because LangSelect is read from the
			// toolbar that InitializeComponent creates.
			LangSelect.TextFileNameChanged += new ToolbarLangSelect.EventHandler(LangSelect_TextFileNameChanged);
		}

		/// <summary>
		/// A null file name clears the map. If the file cannot be opened, FileStream throws before
		/// any assignment, so the previous map stays on the view. The stream is only open while
		/// ReadTranslates fills Data.
		/// </summary>
		private void LangSelect_TextFileNameChanged(object sender, EventArgs e)
		{
			if (LangSelect.TextFileName == null)
			{
				sourceText.translates_map = null;
			}
			else
			{
				using (FileStream input = new FileStream(LangSelect.TextFileName, FileMode.Open, FileAccess.Read))
				{
					sourceText.translates_map = new WhizzEdit.Data.Interface.TranslatesMap(false);
					sourceText.translates_map.Data = TreeViewPanel.ReadTranslates(input);
				}
			}

			// Calls the view's selection handler directly with null arguments, so the current node
			// is handled again against the map just set.
			sourceText.IndexTreeView_SelectedNodeChanged(null, null);
		}

		#endregion Methods
	}
}
