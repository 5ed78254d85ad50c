namespace WhizzEdit.Components.Views.Data
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class CommonDataView : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dataGridView = new WhizzEdit.Controls.DataGridViewEx();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSource
			// 
			this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToOrderColumns = true;
			this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dataGridView.AutoGenerateColumns = false;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.DataSource = this.bindingSource;
			this.dataGridView.EnableHeadersVisualStyles = false;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView.RowHeadersWidth = 12;
			this.dataGridView.Size = new System.Drawing.Size(600, 400);
			this.dataGridView.StandardTab = true;
			this.dataGridView.TabIndex = 0;
			this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
			this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
			this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
			// 
			// CommonDataView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Name = "CommonDataView";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		internal WhizzEdit.Controls.DataGridViewEx dataGridView;
		private System.Windows.Forms.BindingSource bindingSource;

		internal FilterBuilder.FilterDelegate DataFilter
		{
			get { return data_filter; }
			set { data_filter = value; this.Invalidate(true); }
		}

		private bool use_colors = true;
		public bool UseColors
		{
			get
			{
				return use_colors;
			}
			set
			{
				use_colors = value;
				this.Invalidate(true);
			}
		}

		private bool use_filter;
		public bool UseFilter
		{
			get
			{
				return use_filter;
			}
			set
			{
				use_filter = value;
			}
		}

		private IndexTreeView index_tree_view;

		[DefaultValue(null)]
		public IndexTreeView IndexTreeView
		{
			get
			{
				return index_tree_view;
			}
			set
			{
				if (this.IndexTreeView != null)
				{
					this.IndexTreeView.SelectedNodeChanged -=
						IndexTreeView_SelectedNodeChanged;
				}

				index_tree_view = value;

				if (this.IndexTreeView != null)
				{
					this.IndexTreeView.SelectedNodeChanged +=
						IndexTreeView_SelectedNodeChanged;
				}
			}
		}

		private void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
		{
			if (this.DataSource != null)
			{
				bindingSource.Position = bindingSource.IndexOf(this.IndexTreeView.SelectedNode);
			}
		}

		private FilterBuilder.FilterDelegate data_filter;

		[DefaultValue(null)]
		public IBindingList DataSource
		{
			get
			{
				return bindingSource.DataSource as IBindingList;
			}
			set
			{
				Type t = GetNodeType(value);

				// The grid is unbound while its list is swapped: Mono's grid moves its old current
				// row into the new list, past its end when that is shorter.
				dataGridView.DataSource = null;
				dataGridView.SuspendLayout();

				if (current_node_type == t)
				{
					bindingSource.DataSource = value;
					dataGridView.DataSource = bindingSource;
					this.IndexTreeView_SelectedNodeChanged(/*sender*/ null, /*e*/ null);
					dataGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);
					dataGridView.ResumeLayout();
					return;
				}

				this.current_node_type = t;

				bindingSource.DataSource = null;
				foreach (DataGridViewColumn col in dataGridView.Columns)
				{
					col.Dispose();
				}
				dataGridView.Columns.Clear();
				bindingSource.DataSource = value;

				if (t == null)
				{
					dataGridView.ResumeLayout();
					return;
				}

				SortedList<int, DataGridViewColumn> added_columns = new SortedList<int, DataGridViewColumn>();

				foreach (System.Reflection.PropertyInfo prop_info in t.GetProperties())
				{
					WhizzEdit.Data.Interface.Attributes.InterfaceFieldAttribute[] field_list =
						prop_info.GetCustomAttributes(typeof(WhizzEdit.Data.Interface.Attributes.InterfaceFieldAttribute), /*inherit*/false)
						as WhizzEdit.Data.Interface.Attributes.InterfaceFieldAttribute[];
					WhizzEdit.Data.Interface.Attributes.InterfaceFieldAttribute field = null;
					if (field_list != null && field_list.Length > 0) { field = field_list[0]; }

					if (field != null)
					{
						DataGridViewColumn col = null;

						switch (field.Type)
						{
							case WhizzEdit.Data.Interface.Attributes.FieldType.TextBox:
								if (prop_info.PropertyType.IsArray)
								{
									if (prop_info.PropertyType.GetElementType().IsGenericType)
									{
										Type element_generic = prop_info.PropertyType.GetElementType().GetGenericTypeDefinition();
										Type element_type = prop_info.PropertyType.GetElementType().GetGenericArguments()[0];
										if (element_generic == typeof(WhizzEdit.Data.Types.INodeRef<>))
										{
											col = new WhizzEdit.Controls.DataGridViewArrayNodeRefComboBoxColumn(this.IndexTreeView.GetTreeNodes(element_type));
										}
										else
										{
											col = new WhizzEdit.Controls.DataGridViewArrayTextBoxColumn();
										}
									}
									else
									{
										col = new WhizzEdit.Controls.DataGridViewArrayTextBoxColumn();
									}
								}
								else if (prop_info.PropertyType == typeof(WhizzEdit.Data.Types.TextValue))
								{
									col = new WhizzEdit.Controls.DataGridViewTextValueBoxColumn();
								}
								else
								{
									col = new DataGridViewTextBoxColumn();
								}
								break;

							case WhizzEdit.Data.Interface.Attributes.FieldType.ComboBox:
								if (prop_info.PropertyType.IsEnum)
								{
									col = new WhizzEdit.Controls.DataGridViewEnumComboBoxColumn(prop_info.PropertyType);
								}
								else if (prop_info.PropertyType.IsGenericType)
								{
									Type element_generic = prop_info.PropertyType.GetGenericTypeDefinition();
									Type element_type = prop_info.PropertyType.GetGenericArguments()[0];
									if (element_generic == typeof(WhizzEdit.Data.Types.INodeRef<>))
									{
										col = new WhizzEdit.Controls.DataGridViewNodeRefComboBoxColumn(this.IndexTreeView.GetTreeNodes(element_type));
									}
								}
								break;

							case WhizzEdit.Data.Interface.Attributes.FieldType.CheckBox:
								col = new DataGridViewCheckBoxColumn();
								break;

							case WhizzEdit.Data.Interface.Attributes.FieldType.Image:
								col = new DataGridViewImageColumn();
								break;

							default:
								col = new DataGridViewTextBoxColumn();
								break;
						}

						if (col != null)
						{
							col.SortMode = DataGridViewColumnSortMode.NotSortable;

							switch (field.Align)
							{
								case WhizzEdit.Data.Interface.Attributes.FiledAlignment.Default:
									if (field.Type == WhizzEdit.Data.Interface.Attributes.FieldType.CheckBox ||
										field.Type == WhizzEdit.Data.Interface.Attributes.FieldType.Image ||
										prop_info.PropertyType == typeof(int))
									{
										col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
										col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
									}
									break;
								case WhizzEdit.Data.Interface.Attributes.FiledAlignment.Left:
									col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
									col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
									break;
								case WhizzEdit.Data.Interface.Attributes.FiledAlignment.Right:
									col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
									col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
									break;
								case WhizzEdit.Data.Interface.Attributes.FiledAlignment.Center:
									col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
									col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
									break;
							}

							if (field.WordWrap)
							{
								col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
							}

							if (field.Index < 10) { col.Frozen = true; }
							if (field.Name != null) { col.Name = field.Name; } else { col.Name = prop_info.Name; }
							if (field.FullName != null) { col.ToolTipText = field.FullName; }
							if (field.Width != -1) { col.Width = field.Width; } else
							{
								if (field.Type == WhizzEdit.Data.Interface.Attributes.FieldType.CheckBox ||
									field.Type == WhizzEdit.Data.Interface.Attributes.FieldType.Image)	{ col.Width = 22; }
							}

							col.DataPropertyName = prop_info.Name;
							dataGridView.Columns.Add(col);

							if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR)
							{
								if (prop_info.PropertyType == typeof(WhizzEdit.Data.Types.TextValue))
								{
									col.ReadOnly = false;
								}
								else if (prop_info.PropertyType == typeof(WhizzEdit.Data.Enums.TextState))
								{
									col.ReadOnly = false;
								}
								else
								{
									col.ReadOnly = true;
								}
							}

							added_columns.Add(field.Index, col);
						}
					}
				}

				for (int i = 0; i < added_columns.Values.Count; i++)
				{
					added_columns.Values[i].DisplayIndex = i;
				}

				// Bound once its columns are in: Mono's bound grid rebinds on each column added and
				// paints there, with the scroll position of the old columns (a scrolled grid threw).
				dataGridView.DataSource = bindingSource;
				this.IndexTreeView_SelectedNodeChanged(/*sender*/ null, /*e*/ null);
				dataGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);
				dataGridView.ResumeLayout();
			}
		}

		private Type current_node_type;

		private static Type GetNodeType(System.ComponentModel.IBindingList value)
		{
			if (value == null) { return null; }

			if (value.GetType().IsArray)
			{
				return value.GetType().GetElementType();
			}
			else if (value != null)
			{
				System.Reflection.PropertyInfo prop_info = value.GetType().GetProperty("Item");
				if (prop_info != null)
				{
					return prop_info.PropertyType;
				}
			}
			return null;
		}

		#region constructor

		public CommonDataView()
		{
			InitializeComponent();

			if (!float.IsNaN(WhizzEditMain.FontSize))
			{
				this.dataGridView.Font = new Font(this.dataGridView.Font.FontFamily, WhizzEditMain.FontSize);
			}

			if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR)
			{
				dataGridView.AllowUserToAddRows = false;
				dataGridView.AllowUserToDeleteRows = false;
			}
			this.dataGridView.DataError += dataGridView_DataError;
			this.dataGridView.CellBeginEdit += dataGridView_CellBeginEdit;
		}
		#endregion
	}
}
