/*
 * Edits a number in a range through a template text box and up/down parts. Every change to Value
 * goes through CoerceIntoRange, and a change to either bound re-coerces it. The change callback
 * then reformats the text. Typed input is read only on Enter or on losing focus, and the text is
 * then always rewritten from Value, so the box never keeps an invalid entry.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Dorralor.WPF.Controls.InputControls
{
    /// <summary>
    /// A number between MinimumValue and MaximumValue, shown in ValueFormat: the up and down
    /// buttons (and the arrow keys) step it by Increment, and a typed number is taken on Enter or
    /// when the box loses focus, clamped to the range. IsReadOnly locks both.
    /// </summary>
    public class NumericSpinner : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(NumericSpinner),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (o, e) => ((NumericSpinner)o).ShowValue(), CoerceIntoRange));

        public static readonly DependencyProperty MinimumValueProperty =
            DependencyProperty.Register(nameof(MinimumValue), typeof(double), typeof(NumericSpinner), new PropertyMetadata(0.0, RangeChanged));

        public static readonly DependencyProperty MaximumValueProperty =
            DependencyProperty.Register(nameof(MaximumValue), typeof(double), typeof(NumericSpinner), new PropertyMetadata(100.0, RangeChanged));

        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register(nameof(Increment), typeof(double), typeof(NumericSpinner), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ValueFormatProperty =
            DependencyProperty.Register(nameof(ValueFormat), typeof(string), typeof(NumericSpinner), new PropertyMetadata("G", (o, e) => ((NumericSpinner)o).ShowValue()));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(NumericSpinner), new PropertyMetadata(false));

        private TextBox text;

        static NumericSpinner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericSpinner), new FrameworkPropertyMetadata(typeof(NumericSpinner)));
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double MinimumValue { get => (double)GetValue(MinimumValueProperty); set => SetValue(MinimumValueProperty, value); }
        public double MaximumValue { get => (double)GetValue(MaximumValueProperty); set => SetValue(MaximumValueProperty, value); }
        public double Increment { get => (double)GetValue(IncrementProperty); set => SetValue(IncrementProperty, value); }
        public string ValueFormat { get => (string)GetValue(ValueFormatProperty); set => SetValue(ValueFormatProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }

        private static object CoerceIntoRange(DependencyObject o, object value)
        {
            var spinner = (NumericSpinner)o;
            // For example, with the range 0 to 100, 150 becomes 100. If MinimumValue exceeds
            // MaximumValue, Math.Max makes the result MinimumValue.
            return Math.Max(spinner.MinimumValue, Math.Min(spinner.MaximumValue, (double)value));
        }

        /// <summary>
        /// Re-coercing moves a value that is now outside the range. Lowering the maximum to 50
        /// turns 80 into 50.
        /// </summary>
        private static void RangeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) => o.CoerceValue(ValueProperty);

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            text = GetTemplateChild("PART_Text") as TextBox;
            if (text != null)
            {
                text.LostFocus += (s, e) => TakeText();
                text.KeyDown += (s, e) => { if (e.Key == Key.Enter) TakeText(); };
            }
            if (GetTemplateChild("PART_Up") is ButtonBase up)
                up.Click += (s, e) => Step(1);
            if (GetTemplateChild("PART_Down") is ButtonBase down)
                down.Click += (s, e) => Step(-1);
            // A Value set before the template existed found no text box, so the box is filled
            // here.
            ShowValue();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // In the preview phase the arrows step the value even while the text box has focus.
            // Marking them handled stops the caret from moving.
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
        }

        private void Step(int direction)
        {
            if (!IsReadOnly)
                Value += direction * Increment;
        }

        private void TakeText()
        {
            if (text == null)
                return;
            // NumberStyles.Any accepts signs, thousands separators, exponents and currency symbols
            // in the current culture. Unparsable text leaves Value unchanged.
            if (!IsReadOnly && double.TryParse(text.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var typed))
                Value = typed;
            // The rewrite is needed even after Value is assigned. Typing 250 when the value is
            // already 100 coerces back to 100, no change event fires, and the box would keep
            // showing 250.
            ShowValue();
        }

        private void ShowValue()
        {
            if (text != null)
                text.Text = Value.ToString(ValueFormat, CultureInfo.CurrentCulture);
        }
    }
}
