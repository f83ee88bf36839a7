using System;
using Dorralor.WinForms.Controls.Events;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorralor.WinForms.Controls.TextControls
{
    /// <summary>
    /// A text box holding a fixed-width row of bits, eight 0 bits at the start, with a placeholder
    /// shown in gray while it is empty and unfocused.
    /// </summary>
    public class BinaryExtendedText : TextBox
    {
        private const int DefaultBits = 8;

        public BinaryExtendedText()
        {
            Text = basicSetup(0);
        }

        /// <summary>
        /// Raised with the decimal value each time the bits change.
        /// </summary>
        public event EventHandler<BinaryToDecimalArgs> BinaryToDecimal;

        [DefaultValue(typeof(string), "")]
        [Description("Gets or sets the text shown in gray while the box is empty and not focused.")]
        public string PlaceHolderText { get; set; } = "";

        protected virtual void OnBinaryToDecimal(BinaryToDecimalArgs e)
        {
            BinaryToDecimal?.Invoke(this, e);
        }

        /// <summary>
        /// Keeps the caret on a bit, and brings back the row of 0 bits once the box was emptied,
        /// so the key always has a bit to overwrite.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (TextLength == 0 && (e.KeyChar == '0' || e.KeyChar == '1'))
            {
                Text = basicSetup(0);
            }
            if (SelectionStart >= TextLength && TextLength > 0)
            {
                SelectionStart = TextLength - 1;
            }
            base.OnKeyPress(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (TextLength == 0 && !string.IsNullOrEmpty(PlaceHolderText))
            {
                Text = PlaceHolderText;
                ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// The position after the bit at the caret, or 0 once the caret is on the last bit.
        /// </summary>
        protected int findBitPos(string bits)
        {
            var next = SelectionStart + 1;
            return next < bits.Length ? next : 0;
        }

        /// <summary>
        /// The bit text of a value, at least eight bits wide.
        /// </summary>
        protected string basicSetup(int value)
        {
            return Convert.ToString(value, 2).PadLeft(DefaultBits, '0');
        }

        /// <summary>
        /// The caret position limited to the last bit of the text.
        /// </summary>
        protected int maxCharacters(string bits)
        {
            return Math.Min(SelectionStart, bits.Length - 1);
        }
    }
}
