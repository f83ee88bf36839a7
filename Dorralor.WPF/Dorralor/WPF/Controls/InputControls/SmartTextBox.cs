/*
 * A text box that filters what may be typed or pasted and shows three optional template parts: a
 * clear button, an alert image and a content presenter. Input is checked before it reaches the
 * text: PreviewTextInput, PreviewKeyDown and the pasting hook all run first and can block it.
 * After any text change, HandleTextChanged refreshes the template parts from the current Text,
 * each part being skipped while its template part is absent. OnApplyTemplate looks the parts up by
 * name and must run before any of them can react, which is why it ends by replaying the
 * text-change refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Dorralor.WPF.Controls.InputControls.Properties;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
namespace Dorralor.WPF.Controls.InputControls
{
    public partial class SmartTextBox : TextBox
    {
        /// <summary>
        /// Template part named "ClearTextButton"; stays null until OnApplyTemplate finds it, and
        /// again if the template has no such part, so every use is null-checked.
        /// </summary>
        internal Button ClearTextButton;

        /// <summary>
        /// Template part named "AlertClueImage", located in OnApplyTemplate; its source, tooltip
        /// and visibility are driven only by UpdateAlertClue.
        /// </summary>
        internal Image AlertClueImage;

        /// <summary>
        /// Template part named "contentPresenter"; shown while Text is null or empty and collapsed
        /// otherwise.
        /// </summary>
        private ContentPresenter contentPresenter;

        public static readonly DependencyProperty DataEntryModeProperty;

        public static readonly DependencyProperty AlertFlagToolTipContentProperty;

        public static readonly DependencyProperty DisallowedInputRegularExpressionProperty;

        public static readonly DependencyProperty IsAlertClueImageRenderingEnabledProperty;

        public static readonly DependencyProperty AlertClueImageSourceProperty;

        public static readonly DependencyProperty ClearTextVisualOnHoverForegroundProperty;

        public static readonly DependencyProperty ClearTextVisualForegroundProperty;

        public static readonly DependencyProperty IsClearTextVisualAlwaysVisibleProperty;

        public static readonly DependencyProperty AlertClueImageSourceOnErrorProperty;

        public static readonly DependencyProperty IsClearTextVisualRenderingFeatureEnabledProperty;

        public static readonly DependencyProperty ClearTextVisualContentProperty;

        public static readonly DependencyProperty WatermarkContentProperty;

        public static readonly DependencyProperty WatermarkContentTemplateProperty;

        /// <summary>
        /// Registers every dependency property once per type, with defaults AlphaNumeric entry
        /// mode, clear button enabled, a red hover brush, and everything else off or null.
        /// </summary>
        static SmartTextBox()
        {
            DataEntryModeProperty = DependencyProperty.Register("DataEntryMode", typeof(SmartTextBoxDataEntryMode), typeof(SmartTextBox), new UIPropertyMetadata(SmartTextBoxDataEntryMode.AlphaNumeric));
            AlertFlagToolTipContentProperty = DependencyProperty.Register("AlertFlagToolTipContent", typeof(object), typeof(SmartTextBox), new UIPropertyMetadata(null));
            DisallowedInputRegularExpressionProperty = DependencyProperty.Register("DisallowedInputRegularExpression", typeof(string), typeof(SmartTextBox), new UIPropertyMetadata(null));
            IsAlertClueImageRenderingEnabledProperty = DependencyProperty.Register("IsAlertClueImageRenderingEnabled", typeof(bool), typeof(SmartTextBox), new UIPropertyMetadata(false));
            AlertClueImageSourceProperty = DependencyProperty.Register("AlertClueImageSource", typeof(BitmapSource), typeof(SmartTextBox), new UIPropertyMetadata(null));
            ClearTextVisualOnHoverForegroundProperty = DependencyProperty.Register("ClearTextVisualOnHoverForeground", typeof(Brush), typeof(SmartTextBox), new UIPropertyMetadata(new SolidColorBrush(Colors.Red)));
            // CreateDefaultBrush runs once here, so the one brush it returns is the default for
            // every SmartTextBox that does not set its own.
            ClearTextVisualForegroundProperty = DependencyProperty.Register("ClearTextVisualForeground", typeof(Brush), typeof(SmartTextBox), new UIPropertyMetadata(CreateDefaultBrush()));
            IsClearTextVisualAlwaysVisibleProperty = DependencyProperty.Register("IsClearTextVisualAlwaysVisible", typeof(bool), typeof(SmartTextBox), new UIPropertyMetadata(false));
            AlertClueImageSourceOnErrorProperty = DependencyProperty.Register("AlertClueImageSourceOnError", typeof(BitmapSource), typeof(SmartTextBox), new UIPropertyMetadata(null));
            IsClearTextVisualRenderingFeatureEnabledProperty = DependencyProperty.Register("IsClearTextVisualRenderingFeatureEnabled", typeof(bool), typeof(SmartTextBox), new UIPropertyMetadata(true));
            ClearTextVisualContentProperty = DependencyProperty.Register("ClearTextVisualContent", typeof(object), typeof(SmartTextBox), new UIPropertyMetadata(null));
            WatermarkContentProperty = DependencyProperty.Register("WatermarkContent", typeof(object), typeof(SmartTextBox), new UIPropertyMetadata(null));
            WatermarkContentTemplateProperty = DependencyProperty.Register("WatermarkContentTemplate", typeof(DataTemplate), typeof(SmartTextBox), new UIPropertyMetadata(null));
            // Overriding the default style key makes WPF look for a style keyed by SmartTextBox
            // rather than TextBox; that style's template is what supplies the named parts
            // OnApplyTemplate looks for.
            TextBox.DefaultStyleKeyProperty.OverrideMetadata(typeof(SmartTextBox), new FrameworkPropertyMetadata(typeof(SmartTextBox)));
        }

        /// <summary>
        /// Hooks input filtering onto the control itself, so it works even before a template is
        /// applied.
        /// </summary>
        public SmartTextBox()
        {
            // Preview events run before TextBox inserts anything, so setting Handled there keeps
            // the text from changing.
            PreviewTextInput += HandlePreviewTextInput;
            PreviewKeyDown += HandlePreviewSpace;
            // Pasted text arrives through the clipboard rather than PreviewTextInput, so it needs
            // its own hook to be filtered too.
            DataObject.AddPastingHandler(this, HandlePasting);
            TextChanged += HandleTextChanged;
        }

        public SmartTextBoxDataEntryMode DataEntryMode
        {
            get
            {
                return (SmartTextBoxDataEntryMode)GetValue(DataEntryModeProperty);
            }
            set
            {
                SetValue(DataEntryModeProperty, value);
            }
        }

        /// <summary>
        /// Blocks a composition whenever Accepts rejects its text; accepted text passes through
        /// unchanged to the base TextBox.
        /// </summary>
        private void HandlePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Accepts(e.Text);
        }

        public object AlertFlagToolTipContent
        {
            get
            {
                return GetValue(AlertFlagToolTipContentProperty);
            }
            set
            {
                SetValue(AlertFlagToolTipContentProperty, value);
            }
        }

        public string DisallowedInputRegularExpression
        {
            get
            {
                return (string)GetValue(DisallowedInputRegularExpressionProperty);
            }
            set
            {
                SetValue(DisallowedInputRegularExpressionProperty, value);
            }
        }

        public bool IsAlertClueImageRenderingEnabled
        {
            get
            {
                return (bool)GetValue(IsAlertClueImageRenderingEnabledProperty);
            }
            set
            {
                SetValue(IsAlertClueImageRenderingEnabledProperty, value);
            }
        }

        public BitmapSource AlertClueImageSource
        {
            get
            {
                return (BitmapSource)GetValue(AlertClueImageSourceProperty);
            }
            set
            {
                SetValue(AlertClueImageSourceProperty, value);
            }
        }

        public Brush ClearTextVisualOnHoverForeground
        {
            get
            {
                return (Brush)GetValue(ClearTextVisualOnHoverForegroundProperty);
            }
            set
            {
                SetValue(ClearTextVisualOnHoverForegroundProperty, value);
            }
        }

        public Brush ClearTextVisualForeground
        {
            get
            {
                return (Brush)GetValue(ClearTextVisualForegroundProperty);
            }
            set
            {
                SetValue(ClearTextVisualForegroundProperty, value);
            }
        }

        public bool IsClearTextVisualAlwaysVisible
        {
            get
            {
                return (bool)GetValue(IsClearTextVisualAlwaysVisibleProperty);
            }
            set
            {
                SetValue(IsClearTextVisualAlwaysVisibleProperty, value);
            }
        }

        public BitmapSource AlertClueImageSourceOnError
        {
            get
            {
                return (BitmapSource)GetValue(AlertClueImageSourceOnErrorProperty);
            }
            set
            {
                SetValue(AlertClueImageSourceOnErrorProperty, value);
            }
        }

        /// <summary>
        /// Runs on every text change and once from OnApplyTemplate with null event args, which is
        /// harmless because e is never read. For example, typing into an empty box shows the clear
        /// button, re-evaluates the alert clue and collapses the content presenter.
        /// </summary>
        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateClearTextVisual(!string.IsNullOrEmpty(Text));
            UpdateAlertClue(Text, IsValidInput(Text, Text));
            if (contentPresenter != null)
                contentPresenter.Visibility = string.IsNullOrEmpty(Text) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// WPF can apply a template more than once, so handlers come off the previous button before
        /// the field is overwritten. Without that, a replaced button would keep calling into this
        /// control, and reusing one button would fire Click twice.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (ClearTextButton != null)
            {
                ClearTextButton.Click -= HandleClearTextButtonClick;
                ClearTextButton.MouseEnter -= HandleClearTextButtonMouseEnter;
                ClearTextButton.MouseLeave -= HandleClearTextButtonMouseLeave;
            }
            ClearTextButton = GetTemplateChild("ClearTextButton") as Button;
            AlertClueImage = GetTemplateChild("AlertClueImage") as Image;
            contentPresenter = GetTemplateChild("contentPresenter") as ContentPresenter;
            if (ClearTextButton != null)
            {
                ClearTextButton.Click += HandleClearTextButtonClick;
                ClearTextButton.MouseEnter += HandleClearTextButtonMouseEnter;
                ClearTextButton.MouseLeave += HandleClearTextButtonMouseLeave;
            }
            // Text may have been set or changed before the parts existed, when the refresh found
            // nulls and did nothing, so the visuals are brought in line with the current Text
            // here.
            HandleTextChanged(this, null);
        }

        /// <summary>
        /// The feature flag outranks everything: when it is false the button is collapsed even if
        /// IsClearTextVisualAlwaysVisible is true. With the flag true, show false and
        /// always-visible false, the button collapses; setting either of the other two to true
        /// shows it.
        /// </summary>
        private void UpdateClearTextVisual(bool show)
        {
            if (ClearTextButton == null)
                return;
            ClearTextButton.Visibility = IsClearTextVisualRenderingFeatureEnabled && (show || IsClearTextVisualAlwaysVisible)
                ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// A valid result selects AlertClueImageSource and clears the tooltip; an invalid one
        /// selects AlertClueImageSourceOnError and shows AlertFlagToolTipContent. The image is
        /// visible only when rendering is enabled, the chosen source is non-null and text is
        /// non-empty. For example, invalid input with no error image set leaves the image
        /// collapsed.
        /// </summary>
        private void UpdateAlertClue(string text, bool isValid)
        {
            if (AlertClueImage == null)
                return;
            var source = isValid ? AlertClueImageSource : AlertClueImageSourceOnError;
            AlertClueImage.Source = source;
            AlertClueImage.ToolTip = isValid ? null : AlertFlagToolTipContent;
            AlertClueImage.Visibility = IsAlertClueImageRenderingEnabled && source != null && !string.IsNullOrEmpty(text)
                ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool IsClearTextVisualRenderingFeatureEnabled
        {
            get
            {
                return (bool)GetValue(IsClearTextVisualRenderingFeatureEnabledProperty);
            }
            set
            {
                SetValue(IsClearTextVisualRenderingFeatureEnabledProperty, value);
            }
        }

        public object ClearTextVisualContent
        {
            get
            {
                return GetValue(ClearTextVisualContentProperty);
            }
            set
            {
                SetValue(ClearTextVisualContentProperty, value);
            }
        }

        /// <summary>
        /// Clear empties Text, which raises TextChanged and so hides the button and alert clue;
        /// Focus then returns the keyboard to the text box, because clicking the button can move
        /// focus onto it.
        /// </summary>
        private void HandleClearTextButtonClick(object sender, RoutedEventArgs e)
        {
            Clear();
            Focus();
        }

        /// <summary>
        /// Swaps in the hover brush on entry; the leave handler below restores the normal brush, so
        /// both must stay attached together.
        /// </summary>
        private void HandleClearTextButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            ClearTextButton.Foreground = ClearTextVisualOnHoverForeground;
        }

        private void HandleClearTextButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            ClearTextButton.Foreground = ClearTextVisualForeground;
        }

        /// <summary>
        /// Content and template registered for the template to bind to; this class only reads
        /// neither, leaving their display entirely to the style.
        /// </summary>
        public object WatermarkContent
        {
            get
            {
                return GetValue(WatermarkContentProperty);
            }
            set
            {
                SetValue(WatermarkContentProperty, value);
            }
        }

        public DataTemplate WatermarkContentTemplate
        {
            get
            {
                return (DataTemplate)GetValue(WatermarkContentTemplateProperty);
            }
            set
            {
                SetValue(WatermarkContentTemplateProperty, value);
            }
        }

    }
}
