using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorralor.WinForms.Controls.Events;
using Dorralor.WinForms.Controls.InputControls;
using Dorralor.WinForms.Controls.TextControls;
using Xunit;

namespace Dorralor.WinForms.Tests
{
    public class BinaryNumericExtendedTextTests
    {
        private static BinaryNumericExtendedText RangedBox(int minimum, int maximum)
        {
            var box = new BinaryNumericExtendedText();
            box.BeginInit();
            box.ShouldIUseInputRange = true;
            box.Minimum = minimum;
            box.Maximum = maximum;
            box.EndInit();
            return box;
        }

        [Fact]
        public void TypedBitsOverwriteTheRowAndReportTheDecimal()
        {
            using var box = new BinaryNumericExtendedText();
            var reported = new List<BinaryToDecimalArgs>();
            box.BinaryToDecimal += (s, e) => reported.Add(e);
            Assert.Equal("00000000", box.Text);

            box.SelectionStart = 5;
            Ui.Press(box, '1');
            Ui.Press(box, 'x');
            Ui.Press(box, '1');

            Assert.Equal("00000110", box.Text);
            Assert.Equal(7, box.SelectionStart);
            Assert.Equal(2, reported.Count);
            Assert.Equal("6", reported[1].DecimalValue);
            Assert.Equal(8, reported[1].NBits);
        }

        [Fact]
        public void TheRangeTakenAtEndInitClampsBothEnds()
        {
            using var box = RangedBox(4, 200);
            box.Text = "01110000";
            box.SelectionStart = 0;
            Ui.Press(box, '1');
            Assert.Equal("11001000", box.Text);

            box.Text = "00000000";
            box.SelectionStart = 7;
            Ui.Press(box, '1');
            Assert.Equal("00000100", box.Text);
        }

        [Fact]
        public void ThePlaceholderShowsWhileEmptyAndUnfocusedAndClearsOnFocus()
        {
            using var box = new BinaryNumericExtendedText { PlaceHolderText = "bits", Text = "" };
            Ui.Raise(box, "OnLostFocus", System.EventArgs.Empty);
            Assert.Equal("bits", box.Text);
            Assert.Equal(SystemColors.GrayText, box.ForeColor);

            Ui.Raise(box, "OnGotFocus", System.EventArgs.Empty);
            Assert.Equal("", box.Text);
            Ui.Press(box, '1');
            Assert.Equal("10000000", box.Text);
        }
    }

    public class BinaryNumericUpDownTests
    {
        [Fact]
        public void UpAndDownChangeTheValueAndTheButtonsPaint()
        {
            using var form = new Form();
            using var upDown = new BinaryNumericUpDown { UpDownArrowsColor = Color.Navy };
            form.Controls.Add(upDown);
            form.Show();

            upDown.UpButton();
            upDown.UpButton();
            upDown.DownButton();
            upDown.Controls[0].Refresh();
            Application.DoEvents();

            Assert.Equal(1m, upDown.Value);
            Assert.Equal(upDown.Controls[0].Handle, upDown.nativeWindow.Handle);
        }
    }
}
