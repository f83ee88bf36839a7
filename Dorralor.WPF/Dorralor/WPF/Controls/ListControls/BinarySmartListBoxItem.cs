/*
 * Holds the styling values of one list card as dependency properties, each registered with a
 * default through one generic helper. The only logic sets the border width of the template's
 * PART_Card part. That width is recomputed when the template is applied, when the thickness
 * changes, and when the selection changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.ListControls
{
    /// <summary>
    /// A card of a BinarySmartListBox: the image beside the title and body, in a border, each
    /// part with its own brush, font and spacing.
    /// </summary>
    public class BinarySmartListBoxItem : ListBoxItem
    {
        /// <summary>
        /// The helper takes the property's type from T, so a null default needs T written out.
        /// </summary>
        public static readonly DependencyProperty ItemTitleProperty = Register<string>(nameof(ItemTitle), null);
        public static readonly DependencyProperty ItemTitleBrushProperty = Register<Brush>(nameof(ItemTitleBrush), Brushes.Black);
        /// <summary>
        /// Numeric defaults are written as doubles (14.0) so the property is registered as double.
        /// A plain 14 would register an int, and the wrapper's (double) cast would then throw on
        /// read.
        /// </summary>
        public static readonly DependencyProperty ItemTitleFontSizeProperty = Register(nameof(ItemTitleFontSize), 14.0);
        public static readonly DependencyProperty ItemTitleFontWeightProperty = Register(nameof(ItemTitleFontWeight), FontWeights.SemiBold);
        public static readonly DependencyProperty ItemTitleTextMarginProperty = Register(nameof(ItemTitleTextMargin), new Thickness(0));
        public static readonly DependencyProperty ItemImageProperty = Register<ImageSource>(nameof(ItemImage), null);
        public static readonly DependencyProperty BodyContentProperty = Register<string>(nameof(BodyContent), null);
        public static readonly DependencyProperty ItemBodyContentBrushProperty = Register<Brush>(nameof(ItemBodyContentBrush), Brushes.DimGray);
        public static readonly DependencyProperty BodyContentFontSizeProperty = Register(nameof(BodyContentFontSize), 12.0);
        public static readonly DependencyProperty BodyContentMarginProperty = Register(nameof(BodyContentMargin), new Thickness(0));
        /// <summary>
        /// Defaults to no limit.
        /// </summary>
        public static readonly DependencyProperty BodyContentMaximumWidthForOneLineProperty = Register(nameof(BodyContentMaximumWidthForOneLine), double.PositiveInfinity);
        public static readonly DependencyProperty ItemBorderBrushProperty = Register<Brush>(nameof(ItemBorderBrush), Brushes.Silver);
        public static readonly DependencyProperty ItemBorderBackgroundBrushProperty = Register<Brush>(nameof(ItemBorderBackgroundBrush), Brushes.White);
        /// <summary>
        /// A plain number; ShowBorderThickness turns it into the same thickness on every side of
        /// the card.
        /// </summary>
        public static readonly DependencyProperty ItemBorderThicknessProperty = Register(nameof(ItemBorderThickness), 1.0);
        public static readonly DependencyProperty ItemBorderCornerRadiusProperty = Register(nameof(ItemBorderCornerRadius), new CornerRadius(4));
        public static readonly DependencyProperty ItemBorderMarginProperty = Register(nameof(ItemBorderMargin), new Thickness(4));
        public static readonly DependencyProperty ItemBorderPaddingProperty = Register(nameof(ItemBorderPadding), new Thickness(8));

        /// <summary>
        /// Registers no change callback; the border thickness is handled in OnPropertyChanged
        /// instead.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T value) =>
            DependencyProperty.Register(name, typeof(T), typeof(BinarySmartListBoxItem), new PropertyMetadata(value));

        static BinarySmartListBoxItem()
        {
            // Points the default style key at this type, so its own style and template are looked
            // up instead of those of the list box item.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinarySmartListBoxItem), new FrameworkPropertyMetadata(typeof(BinarySmartListBoxItem)));
        }

        /// <summary>
        /// The wrappers only get and set values; code that sets the dependency properties directly
        /// does not go through them.
        /// </summary>
        public string ItemTitle { get => (string)GetValue(ItemTitleProperty); set => SetValue(ItemTitleProperty, value); }
        public Brush ItemTitleBrush { get => (Brush)GetValue(ItemTitleBrushProperty); set => SetValue(ItemTitleBrushProperty, value); }
        public double ItemTitleFontSize { get => (double)GetValue(ItemTitleFontSizeProperty); set => SetValue(ItemTitleFontSizeProperty, value); }
        public FontWeight ItemTitleFontWeight { get => (FontWeight)GetValue(ItemTitleFontWeightProperty); set => SetValue(ItemTitleFontWeightProperty, value); }
        public Thickness ItemTitleTextMargin { get => (Thickness)GetValue(ItemTitleTextMarginProperty); set => SetValue(ItemTitleTextMarginProperty, value); }
        public ImageSource ItemImage { get => (ImageSource)GetValue(ItemImageProperty); set => SetValue(ItemImageProperty, value); }
        public string BodyContent { get => (string)GetValue(BodyContentProperty); set => SetValue(BodyContentProperty, value); }
        public Brush ItemBodyContentBrush { get => (Brush)GetValue(ItemBodyContentBrushProperty); set => SetValue(ItemBodyContentBrushProperty, value); }
        public double BodyContentFontSize { get => (double)GetValue(BodyContentFontSizeProperty); set => SetValue(BodyContentFontSizeProperty, value); }
        public Thickness BodyContentMargin { get => (Thickness)GetValue(BodyContentMarginProperty); set => SetValue(BodyContentMarginProperty, value); }
        public double BodyContentMaximumWidthForOneLine { get => (double)GetValue(BodyContentMaximumWidthForOneLineProperty); set => SetValue(BodyContentMaximumWidthForOneLineProperty, value); }
        public Brush ItemBorderBrush { get => (Brush)GetValue(ItemBorderBrushProperty); set => SetValue(ItemBorderBrushProperty, value); }
        public Brush ItemBorderBackgroundBrush { get => (Brush)GetValue(ItemBorderBackgroundBrushProperty); set => SetValue(ItemBorderBackgroundBrushProperty, value); }
        public double ItemBorderThickness { get => (double)GetValue(ItemBorderThicknessProperty); set => SetValue(ItemBorderThicknessProperty, value); }
        public CornerRadius ItemBorderCornerRadius { get => (CornerRadius)GetValue(ItemBorderCornerRadiusProperty); set => SetValue(ItemBorderCornerRadiusProperty, value); }
        public Thickness ItemBorderMargin { get => (Thickness)GetValue(ItemBorderMarginProperty); set => SetValue(ItemBorderMarginProperty, value); }
        public Thickness ItemBorderPadding { get => (Thickness)GetValue(ItemBorderPaddingProperty); set => SetValue(ItemBorderPaddingProperty, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The card part only exists once the template is applied, so the thickness is first
            // set here.
            ShowBorderThickness();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Watching IsSelected too makes the selected card's border double as soon as the
            // selection moves.
            if (e.Property == ItemBorderThicknessProperty || e.Property == IsSelectedProperty)
                ShowBorderThickness();
        }

        /// <summary>
        /// The card's border is ItemBorderThickness wide, twice that while selected.
        /// </summary>
        private void ShowBorderThickness()
        {
            // A template with no Border named PART_Card leaves the thickness alone. With thickness
            // 1.5 a selected card gets 3 on every side.
            if (GetTemplateChild("PART_Card") is Border card)
                card.BorderThickness = new Thickness(ItemBorderThickness * (IsSelected ? 2 : 1));
        }
    }
}
