/*
 * Edits a TextValue whose Text may hold a base text and a second text, separated by NUL or U+E000.
 * When TreeViewPanel.TRANSLATOR or SUPER_CLIENT is set, the box shows the second text, or the base
 * text when there is none, and edits are stored as base + U+E000 + edited text. Otherwise the box
 * shows and stores only the base text. The Value setter stores the value and base text and then
 * assigns Text. OnTextChanged sees the text already matches and does not rebuild. OnValueChanged
 * then picks the fore colour from IsLink.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using System.ComponentModel;
using WhizzEdit.Data;
using WhizzEdit.Components.Panels;
using System.Drawing;

namespace WhizzEdit.Controls
{
    class TextValueControl : SpellingTextBoxEx
    {

        #region Color management

        /// <summary>
        /// Color.Empty means unset; the getters fall back to WindowText for plain values and
        /// GrayText for links.
        /// </summary>
        Color fore_color_on_text = Color.Empty;
        Color fore_color_on_link = Color.Empty;

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public virtual Color ForeColorOnText
        {
            get
            {
                return fore_color_on_text.IsEmpty
                    ? SystemColors.WindowText
                    : fore_color_on_text;
            }
            set
            {
                if (fore_color_on_text != value)
                {
                    fore_color_on_text = value;
                    UpdateBaseForeColor();
                    OnForeColorOnTextChanged();
                }
            }
        }
        public bool ShouldSerializeForeColorOnText()
        {
            return !fore_color_on_text.IsEmpty;
        }
        public event EventHandler ForeColorOnTextChanged;
        protected virtual void OnForeColorOnTextChanged()
        {
            if (ForeColorOnTextChanged != null)
            {
                ForeColorOnTextChanged(this, new EventArgs());
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public virtual Color ForeColorOnLink
        {
            get
            {
                return fore_color_on_link.IsEmpty
                    ? SystemColors.GrayText
                    : fore_color_on_link;
            }
            set
            {
                if (fore_color_on_link != value)
                {
                    fore_color_on_link = value;
                    UpdateBaseForeColor();
                    OnForeColorOnLinkChanged();
                }
            }
        }
        public bool ShouldSerializeForeColorOnLink()
        {
            return !fore_color_on_link.IsEmpty;
        }
        public event EventHandler ForeColorOnLinkChanged;
        protected virtual void OnForeColorOnLinkChanged()
        {
            if (ForeColorOnLinkChanged != null)
            {
                ForeColorOnLinkChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Setting ForeColor fills both state colours; UpdateBaseForeColor then applies the one for
        /// the current value.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                ForeColorOnText = value;
                ForeColorOnLink = value;
                UpdateBaseForeColor();
            }
        }
        public new bool ShouldSerializeForeColor()
        {
            return false;
        }

        protected void UpdateBaseForeColor()
        {
            // Before Value is set, value is the default TextValue, which is no link.
            if (value.IsLink)
            {
                base.ForeColor = ForeColorOnLink;
            }
            else
            {
                base.ForeColor = ForeColorOnText;
            }
        }

        #endregion

        #region Other properties

         private TextValue value;
        
        private string base_text;

        public TextValue Value
        {
            get
            {
                return this.value;
            }
            set
            {

                // The value and base_text must be stored before Text is assigned. Assigning Text
                // raises OnTextChanged, which compares against both fields.
                this.value = value;
                
                if (this.value.Text != null)
                {
                    // NUL is mapped to U+E000 first so both separators split alike. For example,
                    // "Hello\0Hallo" gives ["Hello", "Hallo"], so base_text is "Hello" and the box
                    // shows "Hallo" with a flag set or "Hello" without. A third part, if present,
                    // is never shown.
                    string[] texts = this.value.Text.Replace('\0', '\uE000').Split('\uE000');
                    base_text = texts[0];
                    if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                    {
                        if (texts.Length > 1)
                        {
                            this.Text = texts[1];
                        }
                        else
                        {
                            this.Text = base_text;
                        }
                    }
                    else
                    {
                        this.Text = base_text;
                    }
                }
                else
                {
                    // A null Text keeps base_text null; the TextBox itself then shows an empty
                    // string.
                    base_text = this.value.Text;
                    this.Text = this.value.Text;
                }

                OnValueChanged();

            }
        }

        protected virtual void OnValueChanged()
        {
            UpdateBaseForeColor();
        }

        #endregion
                
        #region Overriden methods

        protected override void OnTextChanged(EventArgs e)
        {
            // Spell checking, background colour, TextChanged and the repaint all run before Value
            // is rebuilt.
            base.OnTextChanged(e);

            // Skips rebuilding when the text matches what Value already holds, either as plain
            // text or as base plus separator (NUL or U+E000) plus text. This stops setting Value
            // from making a new TextValue.
            if (Value.Text == Text
                || (Value.Text ?? string.Empty).Replace('\0', '\uE000') == (base_text + '\uE000' + Text))
            {
                return;
            }

            if (TreeViewPanel.TRANSLATOR ||
                TreeViewPanel.SUPER_CLIENT)
            {
                value = new TextValue(value.ID, base_text + '\uE000' + Text, null, null);
            }
            else
            {
                value = new TextValue(value.ID, Text, null, null);
            }

            // Reapplies the fore colour; the rebuilt value is created with null for the two
            // trailing constructor arguments.
            OnValueChanged();
        }

        #endregion

    }
}
