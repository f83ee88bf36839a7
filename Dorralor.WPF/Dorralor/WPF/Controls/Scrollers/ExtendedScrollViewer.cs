/*
 * Extends the standard scroll viewer with dependency properties for scroll bar sizes, thumb
 * rounding, an overlay flag and per-state brushes. Every property is registered once in the static
 * constructor, each with a default, and exposed through a plain GetValue/SetValue wrapper. After
 * the template is applied, and again whenever a bar size or minimum changes, the named vertical
 * and horizontal scroll bar parts get a minimum width or height. That minimum is zero for a bar
 * whose size came from any source other than the registered default, and the configured minimum
 * otherwise.
 */
namespace Dorralor.WPF.Controls.Scrollers
{
    /// <summary>
    /// The minimums only take effect when the applied template contains parts named
    /// PART_VerticalScrollBar and PART_HorizontalScrollBar.
    /// </summary>
    public class ExtendedScrollViewer : System.Windows.Controls.ScrollViewer
    {
        /// <summary>
        /// The identifiers are assigned in the static constructor rather than inline; that still
        /// runs before any instance or wrapper property reads them.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsHorizontalLineScrollerVisualsAvailableProperty;
        public static readonly System.Windows.DependencyProperty IsVerticalLineScrollerVisualsAvailableProperty;
        /// <summary>
        /// The four size properties are registered as int, so the property system rejects a value
        /// of any other type passed to SetValue.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HorizontalScrollBarHeightProperty;
        public static readonly System.Windows.DependencyProperty VerticalScrollBarWidthProperty;
        public static readonly System.Windows.DependencyProperty HorizontalScrollBarMinHeightProperty;
        public static readonly System.Windows.DependencyProperty VerticalScrollBarMinWidthProperty;
        public static readonly System.Windows.DependencyProperty ThumbCornerRadiusProperty;
        public static readonly System.Windows.DependencyProperty ShouldOverlayContentProperty;
        public static readonly System.Windows.DependencyProperty TrackBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty ThumbOnNormalFillBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnNormalBorderBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnNormalBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnMouseOverBorderBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnMouseOverBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnPressedBorderBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerOnPressedBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty ThumbOnMouseOverBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty ThumbOnPressedBackgroundBrushProperty;
        public static readonly System.Windows.DependencyProperty LineScrollerArrowFillBrushProperty;

        /// <summary>
        /// Runs once, before the type is first used. Registering the same name twice for this owner
        /// type throws, so each property is registered exactly once here.
        /// </summary>
        static ExtendedScrollViewer()
        {
            // This class only stores the two line scroller flags, both false by default; no code
            // here reads them.
            IsHorizontalLineScrollerVisualsAvailableProperty = System.Windows.DependencyProperty.Register("IsHorizontalLineScrollerVisualsAvailable",typeof( bool), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(false));

            IsVerticalLineScrollerVisualsAvailableProperty = System.Windows.DependencyProperty.Register("IsVerticalLineScrollerVisualsAvailable", typeof(bool), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(false));

            // This size and the three after it all default to 42, so by default each bar's size
            // equals its minimum.
            HorizontalScrollBarHeightProperty = System.Windows.DependencyProperty.Register("HorizontalScrollBarHeight", typeof(int), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(42));

            VerticalScrollBarWidthProperty = System.Windows.DependencyProperty.Register("VerticalScrollBarWidth", typeof(int), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(42));

            HorizontalScrollBarMinHeightProperty = System.Windows.DependencyProperty.Register("HorizontalScrollBarMinHeight", typeof(int), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(42));

            VerticalScrollBarMinWidthProperty = System.Windows.DependencyProperty.Register("VerticalScrollBarMinWidth", typeof(int), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(42));

            // The default is a uniform radius of 50 on all four corners.
            ThumbCornerRadiusProperty = System.Windows.DependencyProperty.Register("ThumbCornerRadius", typeof(System.Windows.CornerRadius), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(new System.Windows.CornerRadius(50)));

            ShouldOverlayContentProperty = System.Windows.DependencyProperty.Register("ShouldOverlayContent", typeof(bool), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(false));

            // BrushConverter parses the hex text once, when the type initializes, and that single
            // brush is the default for every viewer that doesn't set its own.
            TrackBackgroundBrushProperty = System.Windows.DependencyProperty.Register("TrackBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata((System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#C1C1C1")));

            // A null default means this brush has no value until a caller or style supplies one.
            ThumbOnNormalFillBrushProperty = System.Windows.DependencyProperty.Register("ThumbOnNormalFillBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            LineScrollerOnNormalBorderBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnNormalBorderBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            LineScrollerOnNormalBackgroundBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnNormalBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            // Only this property and the thumb mouse-over brush further down have non-null
            // state-brush defaults, Orange and Red.
            LineScrollerOnMouseOverBorderBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnMouseOverBorderBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(System.Windows.Media.Brushes.Orange));

            LineScrollerOnMouseOverBackgroundBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnMouseOverBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            LineScrollerOnPressedBorderBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnPressedBorderBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            LineScrollerOnPressedBackgroundBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerOnPressedBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            ThumbOnMouseOverBackgroundBrushProperty = System.Windows.DependencyProperty.Register("ThumbOnMouseOverBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(System.Windows.Media.Brushes.Red));

            ThumbOnPressedBackgroundBrushProperty = System.Windows.DependencyProperty.Register("ThumbOnPressedBackgroundBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            LineScrollerArrowFillBrushProperty = System.Windows.DependencyProperty.Register("LineScrollerArrowFillBrush", typeof(System.Windows.Media.Brush), typeof(ExtendedScrollViewer), new System.Windows.PropertyMetadata(null));

            // Default style lookup now uses this type instead of ScrollViewer. Without a style
            // keyed to ExtendedScrollViewer in the theme resources, the control gets no template,
            // and GetTemplateChild finds no parts.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedScrollViewer), new System.Windows.FrameworkPropertyMetadata(typeof(ExtendedScrollViewer)));
        }

        /// <summary>
        /// The wrappers only forward to GetValue and SetValue. XAML and bindings set the dependency
        /// property directly and skip these setters, so reactions to a change live in
        /// OnPropertyChanged.
        /// </summary>
        public bool IsHorizontalLineScrollerVisualsAvailable
        {
            get => (bool)GetValue(IsHorizontalLineScrollerVisualsAvailableProperty);
            set => SetValue(IsHorizontalLineScrollerVisualsAvailableProperty, value);
        }

        public bool IsVerticalLineScrollerVisualsAvailable
        {
            get => (bool)GetValue(IsVerticalLineScrollerVisualsAvailableProperty);
            set => SetValue(IsVerticalLineScrollerVisualsAvailableProperty, value);
        }

        public int HorizontalScrollBarHeight
        {
            get => (int)GetValue(HorizontalScrollBarHeightProperty);
            set => SetValue(HorizontalScrollBarHeightProperty, value);
        }

        public int VerticalScrollBarWidth
        {
            get => (int)GetValue(VerticalScrollBarWidthProperty);
            set => SetValue(VerticalScrollBarWidthProperty, value);
        }

        /// <summary>
        /// The Min variants are read only by ApplyScrollBarMinimums. Each counts only while the
        /// matching bar size is still at its registered default.
        /// </summary>
        public int HorizontalScrollBarMinHeight
        {
            get => (int)GetValue(HorizontalScrollBarMinHeightProperty);
            set => SetValue(HorizontalScrollBarMinHeightProperty, value);
        }

        public int VerticalScrollBarMinWidth
        {
            get => (int)GetValue(VerticalScrollBarMinWidthProperty);
            set => SetValue(VerticalScrollBarMinWidthProperty, value);
        }

        public bool ShouldOverlayContent
        {
            get => (bool)GetValue(ShouldOverlayContentProperty);
            set => SetValue(ShouldOverlayContentProperty, value);
        }

        public System.Windows.CornerRadius ThumbCornerRadius
        {
            get => (System.Windows.CornerRadius)GetValue(ThumbCornerRadiusProperty);
            set => SetValue(ThumbCornerRadiusProperty, value);
        }

        /// <summary>
        /// Brush getters return null for properties with a null default until something sets them.
        /// </summary>
        public System.Windows.Media.Brush TrackBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(TrackBackgroundBrushProperty);
            set => SetValue(TrackBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush ThumbOnNormalFillBrush
        {
            get => (System.Windows.Media.Brush)GetValue(ThumbOnNormalFillBrushProperty);
            set => SetValue(ThumbOnNormalFillBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnNormalBorderBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnNormalBorderBrushProperty);
            set => SetValue(LineScrollerOnNormalBorderBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnNormalBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnNormalBackgroundBrushProperty);
            set => SetValue(LineScrollerOnNormalBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnMouseOverBorderBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnMouseOverBorderBrushProperty);
            set => SetValue(LineScrollerOnMouseOverBorderBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnMouseOverBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnMouseOverBackgroundBrushProperty);
            set => SetValue(LineScrollerOnMouseOverBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnPressedBorderBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnPressedBorderBrushProperty);
            set => SetValue(LineScrollerOnPressedBorderBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerOnPressedBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerOnPressedBackgroundBrushProperty);
            set => SetValue(LineScrollerOnPressedBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush ThumbOnMouseOverBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(ThumbOnMouseOverBackgroundBrushProperty);
            set => SetValue(ThumbOnMouseOverBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush ThumbOnPressedBackgroundBrush
        {
            get => (System.Windows.Media.Brush)GetValue(ThumbOnPressedBackgroundBrushProperty);
            set => SetValue(ThumbOnPressedBackgroundBrushProperty, value);
        }

        public System.Windows.Media.Brush LineScrollerArrowFillBrush
        {
            get => (System.Windows.Media.Brush)GetValue(LineScrollerArrowFillBrushProperty);
            set => SetValue(LineScrollerArrowFillBrushProperty, value);
        }

        /// <summary>
        /// GetTemplateChild finds nothing until the template is applied, so size changes made
        /// earlier had no parts to update. The minimums are therefore applied here, after base has
        /// built the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyScrollBarMinimums();
        }

        /// <summary>
        /// WPF calls this for every dependency property change on the element, so the check limits
        /// the reapply to the four size properties. It is raised only when the effective value
        /// changes, so setting a size to its current value leaves the minimums as they were.
        /// </summary>
        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // The size properties are in this check because their value source, not only the
            // minimums, decides whether a bar gets zero or the minimum.
            if (e.Property == VerticalScrollBarWidthProperty || e.Property == VerticalScrollBarMinWidthProperty
                || e.Property == HorizontalScrollBarHeightProperty || e.Property == HorizontalScrollBarMinHeightProperty)
                ApplyScrollBarMinimums();
        }

        /// <summary>
        /// The minimums hold the bars whose size the caller left at its default; a bar size the
        /// caller set shows as set, however small.
        /// </summary>
        private void ApplyScrollBarMinimums()
        {
            // Example: with VerticalScrollBarWidth left alone and VerticalScrollBarMinWidth at 42,
            // the part gets MinWidth 42. Once a caller sets VerticalScrollBarWidth to 10, the part
            // gets MinWidth 0, so the width of 10 is not pushed back up to 42. A missing part, or
            // one that is not a FrameworkElement, is skipped.
            if (GetTemplateChild("PART_VerticalScrollBar") is System.Windows.FrameworkElement vertical)
                vertical.MinWidth = IsSetByCaller(VerticalScrollBarWidthProperty) ? 0 : VerticalScrollBarMinWidth;
            // The horizontal bar follows the same rule with the height pair. Each bar is handled
            // on its own, so a template with only one of the two parts still gets that one
            // updated.
            if (GetTemplateChild("PART_HorizontalScrollBar") is System.Windows.FrameworkElement horizontal)
                horizontal.MinHeight = IsSetByCaller(HorizontalScrollBarHeightProperty) ? 0 : HorizontalScrollBarMinHeight;
        }

        /// <summary>
        /// Any base source other than the registered default counts as set, including local values,
        /// bindings, style setters and the control's own default style. A size given by a style
        /// therefore also drops the minimum to zero, and ClearValue brings the source back to
        /// Default.
        /// </summary>
        private bool IsSetByCaller(System.Windows.DependencyProperty property) =>
            System.Windows.DependencyPropertyHelper.GetValueSource(this, property).BaseValueSource != System.Windows.BaseValueSource.Default;
    }
}
