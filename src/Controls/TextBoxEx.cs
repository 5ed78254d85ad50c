/*
 * Extends TextBox with four behaviours. The background colour depends on whether the text is empty
 * or filled, and a disabled box uses SystemColors.Control. An Alt+left click with AllowDrag set
 * drags the whole text. A Paint event is raised after every WM_PAINT, using a Graphics taken from
 * the window handle. A SelectionChanged event comes from comparing the stored selection after each
 * window message. Two paths share this_first_visible_line: OnPaint sets it, and
 * CheckSelectionChanged only accepts a new selection while the scroll position still matches it.
 * Ctrl+A selects all text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;

namespace WhizzEdit.Controls
{
    class TextBoxEx : TextBox
    {

        #region Constants

        /// <summary>
        /// Standard Win32 message identifiers; EM_GETFIRSTVISIBLELINE returns the zero-based index
        /// of the topmost visible line.
        /// </summary>
        protected const int WM_PAINT = 0x0F;
        protected const int WM_LBUTTONDOWN = 0x0201;
        protected const int WM_RBUTTONDOWN = 0x0204;
        private const int EM_GETFIRSTVISIBLELINE = 0x00ce;

        #endregion

        #region Private fields

        /// <summary>
        /// Color.Empty means "not set". The getters then fall back to SystemColors.Window, and
        /// ShouldSerialize returns false.
        /// </summary>
        Color back_color_on_empty = Color.Empty;
        Color back_color_on_filed = Color.Empty;

        bool allow_drag = false;

        private EventHandler m_eventBackColorOnEmptyChanged = null;
        private EventHandler m_eventBackColorOnFiledChanged = null;
        private EventHandler m_eventSelectionChanged = null;
        private PaintEventHandler m_eventPaint = null;

        /// <summary>
        /// Selection and scroll position last accepted by CheckSelectionChanged and OnPaint;
        /// compared against live values after each message.
        /// </summary>
        int this_selection_start = 0;
        int this_selection_length = 0;
        int this_first_visible_line = 0;

        /// <summary>
        /// Re-entrancy guard. Reading SelectionStart or FirstVisibleLine can send messages to this
        /// window, which come back through WndProc into CheckSelectionChanged.
        /// </summary>
        bool checking_selection_changed = false;

        #endregion

        #region Win32 API methods

        [DllImport("user32.dll")]
        private static extern int SendMessage(
            IntPtr hWnd, // handle to destination window
            uint Msg, // message
            UIntPtr wParam, // first message parameter
            IntPtr lParam // second message parameter
            );

        #endregion

        #region Color management

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public virtual Color BackColorOnEmpty
        {
            get
            {
                return back_color_on_empty.IsEmpty
                    ? SystemColors.Window
                    : back_color_on_empty;
            }
            set
            {
                if (back_color_on_empty != value)
                {
                    // The active background is recomputed at once, so a change to the colour for
                    // the state not currently shown has no visible effect until the text or
                    // Enabled changes.
                    back_color_on_empty = value;
                    UpdateBaseBackColor();
                    OnBackColorOnEmptyChanged();
                }
            }
        }
        public bool ShouldSerializeBackColorOnEmpty()
        {
            return !back_color_on_empty.IsEmpty;
        }
        public event EventHandler BackColorOnEmptyChanged
        {
            add
            {
                m_eventBackColorOnEmptyChanged += value;
            }
            remove
            {
                m_eventBackColorOnEmptyChanged -= value;
            }
        }
        protected virtual void OnBackColorOnEmptyChanged()
        {
            if (m_eventBackColorOnEmptyChanged != null)
            {
                m_eventBackColorOnEmptyChanged(this, new EventArgs());
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public virtual Color BackColorOnFiled
        {
            get
            {
                return back_color_on_filed.IsEmpty
                    ? SystemColors.Window
                    : back_color_on_filed;
            }
            set
            {
                if (back_color_on_filed != value)
                {
                    back_color_on_filed = value;
                    UpdateBaseBackColor();
                    OnBackColorOnFiledChanged();
                }
            }
        }
        public bool ShouldSerializeBackColorOnFiled()
        {
            return !back_color_on_filed.IsEmpty;
        }
        public event EventHandler BackColorOnFiledChanged
        {
            add
            {
                m_eventBackColorOnFiledChanged += value;
            }
            remove
            {
                m_eventBackColorOnFiledChanged -= value;
            }
        }
        protected virtual void OnBackColorOnFiledChanged()
        {
            if (m_eventBackColorOnFiledChanged != null)
            {
                m_eventBackColorOnFiledChanged(this, new EventArgs());
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // Setting BackColor fills both state colours, after which UpdateBaseBackColor picks
            // one by state; ShouldSerializeBackColor returning false leaves the designer to store
            // the two state colours.
            set
            {
                BackColorOnEmpty = value;
                BackColorOnFiled = value;
                UpdateBaseBackColor();
            }
        }
        public new bool ShouldSerializeBackColor()
        {
            return false;
        }

        /// <summary>
        /// Disabled wins over text state. Otherwise, with BackColorOnEmpty set to Yellow and
        /// BackColorOnFiled unset, an empty box is yellow, and typing "a" switches it to
        /// SystemColors.Window.
        /// </summary>
        protected void UpdateBaseBackColor()
        {
            if (!Enabled)
            {
                base.BackColor = SystemColors.Control;
                return;
            }

            if (Text == string.Empty)
            {
                base.BackColor = BackColorOnEmpty;
            }
            else
            {
                base.BackColor = BackColorOnFiled;
            }
        }

        #endregion

        #region Other properties

        [DefaultValue(false)]
        [Category("Behavior")]
        public virtual bool AllowDrag
        {
            get
            {
                return allow_drag;
            }
            set
            {
                allow_drag = value;
            }
        }

        public int FirstVisibleLine
        {
            get
            {
                return GetFirstVisibleLine();
            }
        }

        #endregion

        #region Events

        [Category("Property Changed")]
        public event EventHandler SelectionChanged
        {
            add
            {
                m_eventSelectionChanged += value;
            }
            remove
            {
                m_eventSelectionChanged -= value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public new event PaintEventHandler Paint
        {
            add
            {
                m_eventPaint += value;
            }
            remove
            {
                m_eventPaint -= value;
            }
        }

        #endregion

        #region Private methods

        private int GetFirstVisibleLine()
        {
            // Needs the window handle, so reading FirstVisibleLine forces handle creation.
            return SendMessage(Handle, EM_GETFIRSTVISIBLELINE, UIntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Returns true only when the selection differs from the stored one and the view has not
        /// scrolled since the last OnPaint. Start 3 length 0 moving to start 5 length 0 updates the
        /// stored values but returns false, because changes of a bare caret are not reported. If
        /// the first visible line has changed, nothing is stored, and the comparison is tried again
        /// after a later paint.
        /// </summary>
        private bool CheckSelectionChanged()
        {
            if (checking_selection_changed) return false;

            bool result = false;
            checking_selection_changed = true;

            if (this_selection_start != SelectionStart || this_selection_length != SelectionLength)
            {
                if (this_first_visible_line == FirstVisibleLine)
                {
                    result = (this_selection_length > 0 || SelectionLength > 0);
                    this_selection_start = SelectionStart;
                    this_selection_length = SelectionLength;
                }
            }

            checking_selection_changed = false;
            return result;
        }

        /// <summary>
        /// This method raises the <see cref="SelectionChanged" /> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="System.EventArgs" />
        /// instance containing the event data.
        /// </param>
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (m_eventSelectionChanged != null)
            {
                m_eventSelectionChanged(this, e);
            }

            // Repaints straight after notifying, so Paint handlers can redraw anything that
            // depends on the selection.
            OnPaint();
        }

        #endregion

        #region Overriden methods

        protected override void WndProc(ref Message m)
        {

            // The whole text is selected and dragged with the control itself as the data and Link
            // as the effect; returning skips base.WndProc, so the TextBox does not place a caret
            // for this click.
            if (m.Msg == WM_LBUTTONDOWN && ((ModifierKeys & Keys.Alt) == Keys.Alt) && AllowDrag && TextLength > 0)
            {
                Focus();
                SelectAll();
                DoDragDrop(this, DragDropEffects.Link);
                return;
            }

            base.WndProc(ref m);

            // After the TextBox has painted, Paint is raised on top of it. Returning skips the
            // selection check for paint messages.
            if (m.Msg == WM_PAINT)
            {
                OnPaint();
                return;
            }

            // Every other message, keyboard and mouse included, is followed by a selection
            // comparison.
            if (CheckSelectionChanged())
            {
                OnSelectionChanged(new EventArgs());
            }

        }

        /// <summary>
        /// Builds a Graphics from the window handle with the whole client area as the clip, then
        /// disposes it after the virtual OnPaint returns.
        /// </summary>
        private void OnPaint()
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            OnPaint(new PaintEventArgs(g, ClientRectangle));
            g.Dispose();
        }

        /// <summary>
        /// This method raises <see cref="Paint" /> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="System.Windows.Forms.PaintEventArgs"/>
        /// instance containing the event data.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Stores the scroll position that CheckSelectionChanged compares against.
            this_first_visible_line = FirstVisibleLine;

            if (m_eventPaint != null)
            {
                m_eventPaint(this, e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The background is set before TextChanged handlers run, and a repaint follows so the
            // Paint handlers see the new text.
            UpdateBaseBackColor();
            base.OnTextChanged(e);
            OnPaint();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }

            // KeyData must match exactly, so Ctrl+Shift+A does not select all. A handler that set
            // Handled in base.OnKeyDown suppresses this.
            if (e.KeyData == (Keys.A | Keys.Control))
            {
                SelectAll();
                e.Handled = true;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Re-evaluates the background so that enabling restores the empty or filled colour and
            // disabling switches to SystemColors.Control.
            UpdateBaseBackColor();
        }


        #endregion

    }
}
