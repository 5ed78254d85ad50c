/*
 * Read-only text pane that shows the source text of the node selected in an attached
 * IndexTreeView, refreshed on each selection change. When translates_map is set, the text is
 * looked up there by the node's translate ID. Otherwise it comes from the node's own translate
 * text, checked against the base text the tree has stored for that node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Controls;

namespace WhizzEdit.Components.Views
{
  public partial class SourceTextView: UserControl
  {
    #region | Fields |

    internal WhizzEdit.Data.Interface.TranslatesMap translates_map;

    IndexTreeView index_tree_view;

    #endregion

    #region | Constuctors |

    public SourceTextView()
    {
      InitializeComponent();
      // A NaN application font size leaves the designer's font in place.
      if (!float.IsNaN(WhizzEditMain.FontSize)) textBox.Font = new Font(textBox.Font.FontFamily, WhizzEditMain.FontSize);
    }

    #endregion

    #region | Properties |

    [ DefaultValue(null), ]
    public IndexTreeView IndexTreeView
    {
      get { return this.index_tree_view; }
      // Moves the selection subscription from the old view to the new one, so only the current
      // view drives this pane.
      set
      {
        if (this.IndexTreeView != null) this.IndexTreeView.SelectedNodeChanged -= this.IndexTreeView_SelectedNodeChanged;
        this.index_tree_view = value;
        if (this.IndexTreeView != null) this.IndexTreeView.SelectedNodeChanged += this.IndexTreeView_SelectedNodeChanged;
      }
    }

    internal void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
      WhizzEdit.Data.INodeText node_text = this.IndexTreeView.SelectedNode as WhizzEdit.Data.INodeText;

      if (this.translates_map != null)
      {
        this.textBox.Text = ((node_text == null) || (node_text.Translate.ID == null)) ? null : this.translates_map.GetText(node_text.Translate.ID);
      }
      else
      {
        if ((node_text == null) || node_text.Translate.Text == null)
        {
          this.textBox.Text = null;
        }
        else
        {
          // Keeps only the text before the first NUL or U+E000 character.
          string base_text = node_text.Translate.Text.Replace('\0', '\uE000').Split('\uE000')[0];
          string old_text = IndexTreeView.tree.translates_map.GetBaseText(node_text.ID);
          // When the tree's stored base text for this node differs, both texts are shown, the new
          // one first.
          if (old_text != null && base_text != old_text)
            this.textBox.Text = "NEW SOURCE:\r\n" + base_text + "\r\n\r\nOLD SOURCE:\r\n" + old_text;
          else
            this.textBox.Text = base_text;
        }
      }
    }

    public override Color BackColor
    {
      get { return textBox.BackColor; }
      // Sets both the control and its text box, so the padding around the text matches it.
      set { base.BackColor = value; this.textBox.BackColor = value; }
    }

    #endregion
  }
}
