using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.InputControls
{
    public partial class SmartTextBox
    {
        /// <summary>
        /// The default foreground of the clear button: a frozen gray brush, shared by every
        /// control that keeps the default.
        /// </summary>
        private static Brush CreateDefaultBrush()
        {
            var brush = new SolidColorBrush(Colors.Gray);
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Whether the input may go in place of the selection, judged on the text as it would
        /// then read.
        /// </summary>
        private bool Accepts(string input) =>
            IsValidInput(input, Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, input));

        /// <summary>
        /// Space raises no PreviewTextInput, so it is checked here as typed text is.
        /// </summary>
        private void HandlePreviewSpace(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = !Accepts(" ");
        }

        /// <summary>
        /// Pasted text bypasses PreviewTextInput, so it is checked here as typed text is.
        /// </summary>
        private void HandlePasting(object sender, DataObjectPastingEventArgs e)
        {
            if (!Accepts(e.DataObject.GetData(DataFormats.UnicodeText) as string ?? string.Empty))
                e.CancelCommand();
        }

        /// <summary>
        /// Whether the input fits DataEntryMode and matches no DisallowedInputRegularExpression:
        /// NumericOnly takes digits and at most one decimal point in the resulting text,
        /// AlphaNumeric letters and digits, None anything.
        /// </summary>
        private bool IsValidInput(string input, string result)
        {
            var disallowed = DisallowedInputRegularExpression;
            if (!string.IsNullOrEmpty(disallowed) && Regex.IsMatch(input, disallowed))
                return false;
            switch (DataEntryMode)
            {
                case SmartTextBoxDataEntryMode.NumericOnly:
                    return input.All(c => char.IsDigit(c) || c == '.') && result.Count(c => c == '.') <= 1;
                case SmartTextBoxDataEntryMode.AlphaNumeric:
                    return input.All(char.IsLetterOrDigit);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Brings the clear button, the alert clue and the watermark up to date when one of the
        /// properties they follow changes.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsClearTextVisualAlwaysVisibleProperty || e.Property == IsClearTextVisualRenderingFeatureEnabledProperty
                || e.Property == IsAlertClueImageRenderingEnabledProperty || e.Property == AlertClueImageSourceProperty
                || e.Property == AlertClueImageSourceOnErrorProperty || e.Property == DataEntryModeProperty
                || e.Property == DisallowedInputRegularExpressionProperty || e.Property == AlertFlagToolTipContentProperty)
                HandleTextChanged(this, null);
        }
    }
}
