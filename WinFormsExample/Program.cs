using System;
using System.Drawing;
using System.Windows.Forms;
using Dorralor.WinFormControls;
using Dorralor.WinForms.Controls.InputControls;
using Dorralor.WinForms.Controls.TextControls;

namespace WinFormsExample
{
    /// <summary>
    /// A plain form hosting the library controls: a numeric up/down with flat coloured buttons,
    /// a binary entry box whose decimal value shows in a label, and a date picker with a dotted border.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var form = new Form { Text = "Dorralor WinForms controls", ClientSize = new Size(360, 160) };

            var upDown = new BinaryNumericUpDown { Location = new Point(12, 12), Width = 120, UpDownButtonNormalBackColor = Color.LightSteelBlue, UpDownArrowsColor = Color.Navy };
            form.Controls.Add(upDown);

            var bits = new BinaryNumericExtendedText { Location = new Point(12, 48), Width = 120, PlaceHolderText = "bits" };
            var decimalValue = new Label { Location = new Point(144, 51), AutoSize = true, Text = "= 0" };
            bits.BeginInit();
            bits.ShouldIUseInputRange = true;
            bits.Minimum = 0;
            bits.Maximum = 200;
            bits.EndInit();
            bits.BinaryToDecimal += (s, e) => decimalValue.Text = "= " + e.DecimalValue;
            form.Controls.Add(bits);
            form.Controls.Add(decimalValue);

            var datePicker = new BinaryDatePicker { Location = new Point(12, 84), Width = 160, ShowCustomMenu = true, EditControlStyleIsExtended = true, DrawBorderAs = Dorralor.WinFormControls.BorderState.Dotted, ShowBorderAlways = true };
            form.Controls.Add(datePicker);

            Application.Run(form);
        }
    }
}
