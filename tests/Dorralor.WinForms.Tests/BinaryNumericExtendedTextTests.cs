/*
 * Tests BinaryNumericExtendedText, a text box holding a row of bits, and the button colours of
 * BinaryNumericUpDown. The bit tests type single characters and check that bits overwrite the row
 * in place, that other characters are dropped, that a range set between BeginInit and EndInit
 * clamps the value, and that the placeholder comes and goes with focus. The up-down test reads
 * pixels from screenshots of its button part while focus and the real pointer move.
 */
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// The range flag and both limits are set between BeginInit and EndInit, the point at which
        /// the box takes the range.
        /// </summary>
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

            // Trace: a caret at 5 with '1' sets bit 5, making "00000100"; 'x' is dropped and does
            // not move the caret; '1' sets bit 6, making "00000110", with the caret at 7.
            box.SelectionStart = 5;
            Ui.Press(box, '1');
            Ui.Press(box, 'x');
            Ui.Press(box, '1');

            Assert.Equal("00000110", box.Text);
            Assert.Equal(7, box.SelectionStart);
            // One report per accepted bit and none for 'x'; the second report holds 110 in binary,
            // which is 6.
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
            // 01110000 (112) becomes 11110000 (240) after the first bit is set; 240 is above 200,
            // so the value is clamped to 200, which is 11001000.
            Ui.Press(box, '1');
            Assert.Equal("11001000", box.Text);

            box.Text = "00000000";
            box.SelectionStart = 7;
            // 00000000 becomes 00000001 (1); 1 is below 4, so the value becomes 4, which is
            // 00000100.
            Ui.Press(box, '1');
            Assert.Equal("00000100", box.Text);
        }

        [Fact]
        public void ThePlaceholderShowsWhileEmptyAndUnfocusedAndClearsOnFocus()
        {
            // An empty Text is set, so the placeholder has an empty box to show in.
            using var box = new BinaryNumericExtendedText { PlaceHolderText = "bits", Text = "" };
            Ui.Raise(box, "OnLostFocus", System.EventArgs.Empty);
            Assert.Equal("bits", box.Text);
            Assert.Equal(SystemColors.GrayText, box.ForeColor);

            Ui.Raise(box, "OnGotFocus", System.EventArgs.Empty);
            Assert.Equal("", box.Text);
            // In the emptied box a typed bit refills the full 8-bit row, with the new bit first.
            Ui.Press(box, '1');
            Assert.Equal("10000000", box.Text);
        }
    }

    public class BinaryNumericUpDownTests
    {
        /// <summary>
        /// Colour of the pixel at (2, 2) in a screenshot of the control, used as the fill colour of
        /// the up-down buttons.
        /// </summary>
        private static int CornerOf(Control control)
        {
            using var shot = Ui.Screen(control);
            return shot.GetPixel(2, 2).ToArgb();
        }

        [Fact]
        public void TheButtonsShowTheirColoursAndTheFocusOrHoveredHalfTakesTheFocusColour()
        {
            using var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            var upDown = new BinaryNumericUpDown { Location = new Point(12, 12), Width = 120, UpDownButtonNormalBackColor = Color.LightSteelBlue, UpDownArrowsColor = Color.Navy, UpDownButtonOnFocusBackColor = Color.Orange };
            var other = new TextBox { Location = new Point(12, 48) };
            form.Controls.Add(other);
            form.Controls.Add(upDown);
            form.Show();
            // The up-down's first child is treated as its button part, the area whose colours are
            // checked.
            var part = upDown.Controls[0];
            part.Refresh();
            Application.DoEvents();

            using (var shot = Ui.Screen(part))
            {
                Assert.Equal(Color.LightSteelBlue.ToArgb(), shot.GetPixel(2, 2).ToArgb());
                // Somewhere in the part at least one pixel has the arrow colour.
                Assert.Contains(Enumerable.Range(0, part.Height), y => Enumerable.Range(0, part.Width).Any(x => shot.GetPixel(x, y).ToArgb() == Color.Navy.ToArgb()));
            }

            upDown.Focus();
            // Repaints follow focus changes asynchronously, so each check pumps messages for up to
            // a second before asserting.
            Ui.PumpUntil(() => CornerOf(part) == Color.Orange.ToArgb(), 1000);
            Assert.Equal(Color.Orange.ToArgb(), CornerOf(part));
            other.Focus();
            Ui.PumpUntil(() => CornerOf(part) == Color.LightSteelBlue.ToArgb(), 1000);
            Assert.Equal(Color.LightSteelBlue.ToArgb(), CornerOf(part));

            // 3 pixels from the top puts the real pointer over the upper half of the buttons
            // without any focus change.
            var top = part.PointToScreen(new Point(part.Width / 2, 3));
            Ui.Xdotool($"mousemove {top.X} {top.Y}");
            Ui.PumpUntil(() => CornerOf(part) == Color.Orange.ToArgb(), 1000);
            Assert.Equal(Color.Orange.ToArgb(), CornerOf(part));
        }
    }
}
