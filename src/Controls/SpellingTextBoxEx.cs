/*
 * Adds spell checking to TextBoxEx by handing work to SpellingEngine. The text is checked on each
 * change, and the engine draws after the base paint. A right click on a character for which the
 * engine returns suggestions installs a context menu built for that character. Choosing a
 * suggestion replaces the selection with that word. Closing the menu removes it from the control
 * and sets the selection length to zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WhizzEdit.Controls
{
    class SpellingTextBoxEx : TextBoxEx
    {

        /// <summary>
        /// Opaque value for callers; this class only stores and returns it.
        /// </summary>
        private object spelling_tag = null;

        [Category("Data")]
        [DefaultValue(null)]
        public object SpellingTag
        {
            get
            {
                return spelling_tag;
            }
            set
            {
                spelling_tag = value;
            }
        }

        #region Overriden methods

        protected override void WndProc(ref Message m)
        {

            if (m.Msg == WM_RBUTTONDOWN)
            {

                Point p = PointToClient(Control.MousePosition);
                // A right-button-down whose pointer is outside the client area returns here
                // without reaching base.WndProc, so the TextBox never processes that message.
                if (!ClientRectangle.Contains(p))
                {
                    return;
                }

                bool focused = Focused;
                // A focused box that already has selected text keeps its selection. Otherwise the
                // click is treated as pointing at a single character.
                if (SelectionLength != 0 && focused)
                {
                    // let select text
                }
                else
                {
                    Focus();

                    int index = GetCharIndexFromPosition(p);

                    // A non-null menu becomes the control's ContextMenu before base.WndProc runs,
                    // so this right click opens the suggestions; SugestionsMenu_Collapse takes it
                    // off again.
                    ContextMenu menu = CreateSugestionsMenu(index);
                    if (menu != null)
                    {
                        this.ContextMenu = menu;
                    }
                    else if (!(focused))
                    {
                        // With no suggestions, a click that gives the box focus selects all its
                        // text, while a click in an already focused box only moves the caret to
                        // the clicked character.
                        SelectAll();
                    }
                    else
                    {
                        SelectionStart = index;
                    }
                }

            }

            base.WndProc(ref m);

        }

        private ContextMenu CreateSugestionsMenu(int char_index)
        {

            ContextMenu result = null;

            string[] words = SpellingEngine.GetSugestions(this, char_index);
            if (words != null)
            {

                result = new ContextMenu();
                // Saves the selection length at build time so Sugestion_Click can restore it,
                // since SugestionsMenu_Collapse sets SelectionLength to zero when the menu closes.
                result.Tag = SelectionLength;
                // Heading item showing the current selection, with no click handler; the "-" item
                // after it is drawn as a separator line.
                result.MenuItems.Add(new MenuItem(SelectedText));
                result.MenuItems.Add(new MenuItem("-"));
                
                // An empty array still builds a menu with one placeholder item; only a null result
                // from the engine means no menu at all.
                if (words.Length == 0)
                {
                    result.MenuItems.Add(new MenuItem("(no suggestions)"));
                }
                else
                {
                    foreach (string word in words)
                    {
                        result.MenuItems.Add(
                            new MenuItem(word, new EventHandler(Sugestion_Click))
                            );
                    }
                }
                
                result.Collapse += new EventHandler(SugestionsMenu_Collapse);

            }

            return result;
        }
        
        private void SugestionsMenu_Collapse(object sender, EventArgs e)
        {
            ContextMenu menu = sender as ContextMenu;
            if (menu == null)
            {
                return;
            }
            menu.SourceControl.ContextMenu = null;
            SelectionLength = 0;
        }

        private void Sugestion_Click(object sender, EventArgs e)
        {

            MenuItem item = sender as MenuItem;
            if (item == null)
            {
                return;
            }

            // Parent is the menu built in CreateSugestionsMenu, whose Tag holds the saved length.
            // For example, if the selection started at 10 with length 5, characters 10 to 14 are
            // replaced by the chosen word.
            SelectionLength = (int)item.Parent.Tag;

            SelectedText = item.Text;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // TextBoxEx.OnPaint records the first visible line and raises Paint first; the engine
            // then draws over that.
            base.OnPaint(e);
            SpellingEngine.PaintSpelling(this, e.Graphics);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Checking runs before base.OnTextChanged, whose repaint calls this OnPaint and so
            // draws results for the new text.
            SpellingEngine.CheckSpelling(this);
            base.OnTextChanged(e);
        }

        #endregion


    }
}
