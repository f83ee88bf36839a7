using System.Collections.Generic;
using System.Windows.Forms;
using Dorralor.WinForms.Controls.Events;
using Dorralor.WinForms.Controls.TextControls;
using Xunit;

namespace Dorralor.WinForms.Tests
{
    public class BinaryNumericExtendedTextTests
    {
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
    }
}
