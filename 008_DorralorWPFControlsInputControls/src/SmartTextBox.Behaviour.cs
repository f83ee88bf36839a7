using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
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
