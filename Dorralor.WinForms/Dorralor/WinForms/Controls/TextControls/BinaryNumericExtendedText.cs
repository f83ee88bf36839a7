/*
 * Keeps the text as binary digits that the user overwrites in place, one '0' or '1' keystroke at a
 * time, and reports each result as a decimal through OnBinaryToDecimal. The Minimum, Maximum and
 * ShouldIUseInputRange properties are copied into private fields only when EndInit runs, and the
 * key handler clamps against those copies. Focus handling clears a grey placeholder.
 */
using System;
using Dorralor.WinForms.Controls.Events;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Dorralor.WinForms.Controls.TextControls
{
    /// <summary>
    /// A C#-based numeric control which shows both binary and decimal versions of the one number entered.
    /// </summary>
    [ToolboxBitmap(typeof(BinaryNumericExtendedText), "BinaryNumericExtendedText.bmp")]
    public class BinaryNumericExtendedText : BinaryExtendedText, ISupportInitialize
    {
        /// <summary>
        /// Range copies taken in initializeRange; the key handler reads these rather than the
        /// properties.
        /// </summary>
        private int _minimum, _maximum;
        private bool _shouldIUseInputRange;
        private string _bits;

        public BinaryNumericExtendedText()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            var start = SelectionStart;

            // Any key other than '0' or '1' is swallowed.
            if (!(e.KeyChar == '0' || e.KeyChar == '1'))
            {
                e.Handled = true;
                return;
            }
            else if (e.KeyChar == '0' || e.KeyChar == '1')
            {
                var charToBuild = new StringBuilder(this.Text);

                #region build character

                if (e.KeyChar == '1')
                {
                    // The digit replaces the character at the caret instead of being inserted, so
                    // the text length stays the same.
                    charToBuild[start] = '1';
                }
                else if (e.KeyChar == '0')
                {
                    charToBuild[start] = '0';
                }

                #endregion build character

                var selectStart = findBitPos(charToBuild.ToString());


                // A position of 0 from findBitPos is replaced with 8.
                if (selectStart == 0) selectStart = 8;
                this.Text = charToBuild.ToString();
                // Marking the key handled stops the default handling from inserting the character
                // a second time.
                e.Handled = true;
                SelectionStart = selectStart;
                SelectionLength = 0;

                _bits = this.Text;

                // The text is parsed as base 2, so "00000101" gives 5, with 8 bits.
                var decimalEquivalent = Convert.ToInt32(_bits, 2);
                var strDecimal = Convert.ToString(decimalEquivalent);

                // Raised before the range check, so listeners get the typed value even when it is
                // then clamped.
                OnBinaryToDecimal(new BinaryToDecimalArgs(strDecimal, _bits, _bits.Length));

                if (_shouldIUseInputRange)
                {
                    var justText = this.Text.Replace(" ", "");
                    // Reaching either bound, equality included, replaces the text with
                    // basicSetup's form of that bound and returns before the caret update below.
                    // Example: with Minimum 4, typing 00000011 (3) gives basicSetup(4).
                    if (Convert.ToInt32(justText, 2) <= _minimum)
                    {
                        this.Text = basicSetup(_minimum);
                        SelectionStart = 8;
                        SelectionLength = 0;
                        Refresh();
                        return;
                    }
                    else if (Convert.ToInt32(justText, 2) >= _maximum)
                    {
                        this.Text = basicSetup(_maximum);
                        SelectionStart = 8;
                        SelectionLength = 0;
                        Refresh();
                        return;
                    }
                }

                // The final caret position comes from maxCharacters and replaces the one set
                // earlier.
                SelectionStart = maxCharacters(Text);

                Refresh();

                return;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Grey text together with a non-empty PlaceHolderText means the placeholder is
            // showing. It is cleared and the colour reset so that typed digits appear in black.
            if (this.ForeColor == SystemColors.GrayText &&
                !string.IsNullOrEmpty(this.PlaceHolderText))
            {
                this.Text = "";
                this.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [DefaultValue(typeof(int), "0")]
        [Description("Gets or sets the minimum numeric value that can be set when using input range.")]
        public int Minimum { get; set; }


        [DefaultValue(typeof(int), "100")]
        [Description("Gets or sets the maximum numeric value that can be set when using input range.")]
        public int Maximum { get; set; }


        [DefaultValue(typeof(bool), "false")]
        [Description("Gets or sets as to whether an input range is to be used or not.")]
        public bool ShouldIUseInputRange { get; set; }


        private void initializeRange(object sender, EventArgs e)
        {
            _minimum = Minimum;
            _maximum = Maximum;
            _shouldIUseInputRange = ShouldIUseInputRange;
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// ISupportInitialize calls this after the designer has assigned the properties, so the
        /// range fields take their final values.
        /// </summary>
        public void EndInit()
        {
            initializeRange(this, EventArgs.Empty);
        }
    }
}
