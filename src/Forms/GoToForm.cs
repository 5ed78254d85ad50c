/*
 * Dialog that looks up a node by the ID typed into its box and closes with OK only when it finds
 * one, leaving that node in GoToNode.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Forms
{
	/// <summary>
	/// Asks for a node ID and returns OK with GoToNode set when the tree holds a node of that ID.
	/// </summary>
	public class GoToForm : Form
	{
		/// <summary>
		/// Must be set before OK is clicked, because its FlatTreeNodes are the ones searched.
		/// </summary>
		public IndexTreeView IndexTreeView;

		private ITreeNode go_to_node;

		public ITreeNode GoToNode
		{
			get { return go_to_node; }
		}

		public GoToForm()
		{
			InitializeComponent();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Cleared first, so a failed search never leaves behind the node found by an earlier
			// one.
			go_to_node = null;
			foreach (ITreeNode node in IndexTreeView.FlatTreeNodes)
			{
				// The trimmed input must match the ID exactly, case included, and the first node
				// in FlatTreeNodes order wins.
				if ((node as INode).ID == textBoxID.Text.Trim())
				{
					go_to_node = node;
					break;
				}
			}
			if (go_to_node == null)
			{
				// DialogResult stays unset, so the dialog stays open for another try.
				MessageBox.Show("ID " + textBoxID.Text + " not found.", "Go To", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelID;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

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
			this.labelID = new System.Windows.Forms.Label();
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelID
			// 
			this.labelID.AutoSize = true;
			this.labelID.Location = new System.Drawing.Point(12, 15);
			this.labelID.Name = "labelID";
			this.labelID.Text = "ID:";
			// 
			// textBoxID
			// 
			this.textBoxID.Location = new System.Drawing.Point(40, 12);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new System.Drawing.Size(200, 20);
			this.textBoxID.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(84, 44);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "Go To";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(165, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// GoToForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(252, 79);
			this.Controls.Add(this.labelID);
			this.Controls.Add(this.textBoxID);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoToForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
