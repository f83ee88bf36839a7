/*
 * Extends the standard button with styling values stored as dependency properties. These cover a
 * foreground brush for each of the normal, hover and pressed states, two glow-animation switches,
 * corner and glass radii, a pair of glass mix colors per state and a brush for disabled mode. The
 * class only stores these values: no property has a change callback and no member reads them, so
 * their effect comes from whatever style or template binds to them. The static constructor points
 * the default style lookup at this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

#pragma warning disable CS8632, CS0067

namespace Dorralor.WPF.Controls.CommandVisuals
{
    public class ExtendedButton : Button
    {
        /// <summary>
        /// The default is null, so anything bound to these three foreground properties receives
        /// null until a style, binding or caller supplies a brush.
        /// </summary>
        public static readonly DependencyProperty ForegroundOnNormalBrushProperty =
            DependencyProperty.Register("ForegroundOnNormalBrush", typeof(Brush), typeof(ExtendedButton),
                 new PropertyMetadata(default(object)));

        public static readonly DependencyProperty ForegroundOnHoverBrushProperty =
            DependencyProperty.Register("ForegroundOnHoverBrush", typeof(Brush), typeof(ExtendedButton),
                 new PropertyMetadata(default(object)));

        public static readonly DependencyProperty ForegroundOnPressedBrushProperty =
            DependencyProperty.Register("ForegroundOnPressedBrush", typeof(Brush), typeof(ExtendedButton),
                 new PropertyMetadata(default(object)));

        /// <summary>
        /// Both glow switches default to false. The default passed to the metadata must be a bool,
        /// since registration rejects a default whose type does not match the property type.
        /// </summary>
        public static readonly DependencyProperty IsGlowAnimationEnabledProperty =
            DependencyProperty.Register("IsGlowAnimationEnabled", typeof(bool), typeof(ExtendedButton),
                 new PropertyMetadata(false));

        public static readonly DependencyProperty IsGlowAnimationContinuousProperty =
            DependencyProperty.Register("IsGlowAnimationContinuous", typeof(bool), typeof(ExtendedButton),
                 new PropertyMetadata(false));


        /// <summary>
        /// Radii are uniform: CornerRadius(5) rounds all four corners by 5 device-independent
        /// units, and GlassRadius defaults to 7 on each corner.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ExtendedButton), new PropertyMetadata(new CornerRadius(5)));

        public static readonly DependencyProperty GlassRadiusProperty =
            DependencyProperty.Register("GlassRadius", typeof(CornerRadius), typeof(ExtendedButton), new PropertyMetadata(new CornerRadius(7)));

        /// <summary>
        /// Each color default is parsed once, when the type is initialized. The hex strings are
        /// ARGB. #99FFFFFF is white with alpha 0x99 = 153 of 255, about 60 percent opaque, and
        /// #11FFFFFF gives 17/255, about 7 percent.
        /// </summary>
        public static readonly DependencyProperty OnHoverGlassMixPartColorProperty =
            DependencyProperty.Register("OnHoverGlassMixPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("#99FFFFFF")));

        public static readonly DependencyProperty OnHoverGlassMixExtendedPartColorProperty =
            DependencyProperty.Register("OnHoverGlassMixExtendedPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("#11FFFFFF")));

        public static readonly DependencyProperty OnNormalGlassMixPartColorProperty =
            DependencyProperty.Register("OnNormalGlassMixPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("#99FFFFFF")));

        /// <summary>
        /// Alpha 0x75 = 117 of 255 is about 46 percent, so the extended part is far more opaque in
        /// the normal state than in the hover state's 7 percent.
        /// </summary>
        public static readonly DependencyProperty OnNormalGlassMixExtendedPartColorProperty =
            DependencyProperty.Register("OnNormalGlassMixExtendedPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("#75FFFFFF")));

        /// <summary>
        /// The pressed defaults are named colors and fully opaque, unlike the translucent white
        /// used for normal and hover.
        /// </summary>
        public static readonly DependencyProperty OnPressedGlassMixPartColorProperty =
            DependencyProperty.Register("OnPressedGlassMixPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("Red")));

        public static readonly DependencyProperty OnPressedGlassMixExtendedPartColorProperty =
            DependencyProperty.Register("OnPressedGlassMixExtendedPartColor", typeof(Color), typeof(ExtendedButton), new PropertyMetadata((Color)ColorConverter.ConvertFromString("Black")));

        /// <summary>
        /// The metadata default is one brush object, taken from the system colors at registration
        /// and shared by every instance that does not set its own value.
        /// </summary>
        public static readonly DependencyProperty OnDisabledModeBrushProperty =
            DependencyProperty.Register("OnDisabledModeBrush", typeof(Brush), typeof(ExtendedButton), new PropertyMetadata(SystemColors.GrayTextBrush));

        /// <summary>
        /// This is a CLR wrapper around the dependency property. XAML and data binding call
        /// SetValue directly and skip this setter, so extra logic placed here would not run for
        /// them; the same holds for every wrapper below.
        /// </summary>
        public Brush ForegroundOnNormalBrush
        {
            get { return (Brush)GetValue(ForegroundOnNormalBrushProperty); }
            set { SetValue(ForegroundOnNormalBrushProperty, value); }
        }

        public Brush ForegroundOnHoverBrush
        {
            get { return (Brush)GetValue(ForegroundOnHoverBrushProperty); }
            set { SetValue(ForegroundOnHoverBrushProperty, value); }
        }

        public Brush ForegroundOnPressedBrush
        {
            get { return (Brush)GetValue(ForegroundOnPressedBrushProperty); }
            set { SetValue(ForegroundOnPressedBrushProperty, value); }
        }


        /// <summary>
        /// This is a stored flag only: nothing in this class starts, stops or repeats an animation
        /// when it changes.
        /// </summary>
        public bool IsGlowAnimationEnabled
        {
            get { return (bool)GetValue(IsGlowAnimationEnabledProperty); }
            set { SetValue(IsGlowAnimationEnabledProperty, value); }
        }


        public bool IsGlowAnimationContinuous
        {
            get { return (bool)GetValue(IsGlowAnimationContinuousProperty); }
            set { SetValue(IsGlowAnimationContinuousProperty, value); }
        }


        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public CornerRadius GlassRadius
        {
            get { return (CornerRadius)GetValue(GlassRadiusProperty); }
            set { SetValue(GlassRadiusProperty, value); }
        }

        public Color OnHoverGlassMixPartColor
        {
            get { return (Color)GetValue(OnHoverGlassMixPartColorProperty); }
            set { SetValue(OnHoverGlassMixPartColorProperty, value); }
        }

        public Color OnHoverGlassMixExtendedPartColor
        {
            get { return (Color)GetValue(OnHoverGlassMixExtendedPartColorProperty); }
            set { SetValue(OnHoverGlassMixExtendedPartColorProperty, value); }
        }

        public Color OnNormalGlassMixPartColor
        {
            get { return (Color)GetValue(OnNormalGlassMixPartColorProperty); }
            set { SetValue(OnNormalGlassMixPartColorProperty, value); }
        }

        public Color OnNormalGlassMixExtendedPartColor
        {
            get { return (Color)GetValue(OnNormalGlassMixExtendedPartColorProperty); }
            set { SetValue(OnNormalGlassMixExtendedPartColorProperty, value); }
        }

        public Color OnPressedGlassMixPartColor
        {
            get { return (Color)GetValue(OnPressedGlassMixPartColorProperty); }
            set { SetValue(OnPressedGlassMixPartColorProperty, value); }
        }

        public Color OnPressedGlassMixExtendedPartColor
        {
            get { return (Color)GetValue(OnPressedGlassMixExtendedPartColorProperty); }
            set { SetValue(OnPressedGlassMixExtendedPartColorProperty, value); }
        }

        public Brush OnDisabledModeBrush
        {
            get { return (Brush)GetValue(OnDisabledModeBrushProperty); }
            set { SetValue(OnDisabledModeBrushProperty, value); }
        }


        public ExtendedButton()
        {
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up the control's theme style under the
        /// ExtendedButton type rather than Button. Without it, the control would render with
        /// Button's template, which does not use the properties above.
        /// </summary>
        static ExtendedButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedButton),
                new FrameworkPropertyMetadata(typeof(ExtendedButton)));
        }
    }
}
