/*
 * Extends the stock WPF tab control with styling dependency properties: brushes for tab items,
 * close buttons, scroll arrows and the add-item button, two tooltip strings, a ControlTemplate and
 * a rendering mode. The static constructor registers every one of these properties and points the
 * default style lookup at this class, so the control's look comes from a style keyed on this type.
 * Values from XAML, styles or bindings live in the dependency property system and are read back
 * through thin CLR wrappers. Of all the registrations, only the rendering mode has a change
 * callback, and that callback hands off to ApplyRenderingMode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// Provide a visually rich custom Template to a dynamic TabControl that can add and remove items dynamically.
    /// </summary>
    public partial class TabControl : System.Windows.Controls.TabControl
    {
        #region dependency properties

        /// <summary>
        /// Each identifier below is assigned once, in the static constructor, and is the key that
        /// the wrappers and any template bindings use to read and write the stored value; it stays
        /// null until that constructor has run.
        /// </summary>
        public static DependencyProperty TabItemControlTemplateProperty;
        public static DependencyProperty RenderingModeProperty;
        public static readonly DependencyProperty TabItemCloseButtonFillOnMouseOverBrushProperty;
        public static DependencyProperty TabItemFillOnMouseOverBrushProperty;
        public static DependencyProperty CloseButtonStrokeBrushProperty;
        public static DependencyProperty CloseButtonCrossMarkColorBrushProperty;
        public static DependencyProperty TabItemTextForegroundProperty;
        public static DependencyProperty TabItemSelectedFillProperty;
        public static DependencyProperty TabControlBackgroundProperty;
        public static DependencyProperty TabItemBorderBrushProperty;
        public static DependencyProperty TabItemBorderOnMouseOverBrushProperty;
        public static DependencyProperty TabItemPathBrushProperty;
        public static DependencyProperty AddNewItemContentBrushProperty;
        public static DependencyProperty ButtonLeftArrowGeometryPathStrokeBrushProperty;
        public static DependencyProperty ButtonLeftArrowGeometryPathFillBrushProperty;
        public static DependencyProperty ScrollButtonBrushProperty;
        public static DependencyProperty ScrollButtonOnMouseOverBrushProperty;
        public static DependencyProperty ButtonRightArrowGeometryPathStrokeBrushProperty;
        public static DependencyProperty ButtonRightArrowGeometryPathFillBrushProperty;
        public static DependencyProperty CloseTabTooltipTextProperty;
        public static readonly DependencyProperty AddNewItemButtonBackgroundProperty;
        public static DependencyProperty AddNewTabItemTooltipTextProperty;

        #endregion dependency properties

        #region properties
        
        /// <summary>
        /// Stores a ControlTemplate; it is registered without metadata, so it reads as null until
        /// something sets it.
        /// </summary>
        public ControlTemplate TabItemControlTemplate
        {
            get => (ControlTemplate)GetValue(TabItemControlTemplateProperty);
            set => SetValue(TabItemControlTemplateProperty, value);
        }

        /// <summary>
        /// Unboxes the stored enum value; a read never yields null, because the registration
        /// supplies TabControlRenderingMode.Default as the default.
        /// </summary>
        public TabControlRenderingMode RenderingMode
        {
            get => (TabControlRenderingMode)GetValue(RenderingModeProperty);
            set => SetValue(RenderingModeProperty, value);
        }

        /// <summary>
        /// WPF invokes this only when the effective value actually changes. Assigning the current
        /// value again, or leaving the default in place from construction, does not run
        /// ApplyRenderingMode. Switching to another mode and then back to Default runs it each
        /// time.
        /// </summary>
        private static void RenderingModePropertyChanged(object o, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((TabControl)o).ApplyRenderingMode();
        }

        /// <summary>
        /// Like every wrapper here, it only forwards to GetValue and SetValue. XAML, styles and
        /// bindings write the property through the property system without calling this setter, so
        /// logic added to the setter would be skipped for them.
        /// </summary>
        public Brush TabItemCloseButtonFillOnMouseOverBrush
        {
            get => (Brush)GetValue(TabItemCloseButtonFillOnMouseOverBrushProperty);
            set => SetValue(TabItemCloseButtonFillOnMouseOverBrushProperty, value);
        }

        public Brush TabItemFillOnMouseOverBrush
        {
            get => (Brush)GetValue(TabItemFillOnMouseOverBrushProperty);
            set => SetValue(TabItemFillOnMouseOverBrushProperty, value);
        }

        public Brush CloseButtonStrokeBrush
        {
            get => (Brush)GetValue(CloseButtonStrokeBrushProperty);
            set => SetValue(CloseButtonStrokeBrushProperty, value);
        }

        public Brush CloseButtonCrossMarkColorBrush
        {
            get => (Brush)GetValue(CloseButtonCrossMarkColorBrushProperty);
            set => SetValue(CloseButtonCrossMarkColorBrushProperty, value);
        }

        /// <summary>
        /// The cast to Brush passes null through unchanged, so an unset foreground reads as null
        /// rather than throwing.
        /// </summary>
        public Brush TabItemTextForeground
        {
            get => (Brush)GetValue(TabItemTextForegroundProperty);
            set => SetValue(TabItemTextForegroundProperty, value);
        }

        public Brush TabItemSelectedFill
        {
            get => (Brush)GetValue(TabItemSelectedFillProperty);
            set => SetValue(TabItemSelectedFillProperty, value);
        }

        public Brush TabControlBackground
        {
            get => (Brush)GetValue(TabControlBackgroundProperty);
            set => SetValue(TabControlBackgroundProperty, value);
        }

        public Brush TabItemBorderBrush
        {
            get => (Brush)GetValue(TabItemBorderBrushProperty);
            set => SetValue(TabItemBorderBrushProperty, value);
        }

        public Brush TabItemBorderOnMouseOverBrush
        {
            get => (Brush)GetValue(TabItemBorderOnMouseOverBrushProperty);
            set => SetValue(TabItemBorderOnMouseOverBrushProperty, value);
        }

        public Brush TabItemPathBrush
        {
            get => (Brush)GetValue(TabItemPathBrushProperty);
            set => SetValue(TabItemPathBrushProperty, value);
        }

        public Brush AddNewItemContentBrush
        {
            get => (Brush)GetValue(AddNewItemContentBrushProperty);
            set => SetValue(AddNewItemContentBrushProperty, value);
        }

        public Brush ButtonLeftArrowGeometryPathStrokeBrush
        {
            get => (Brush)GetValue(ButtonLeftArrowGeometryPathStrokeBrushProperty);
            set => SetValue(ButtonLeftArrowGeometryPathStrokeBrushProperty, value);
        }

        public Brush ButtonLeftArrowGeometryPathFillBrush
        {
            get => (Brush)GetValue(ButtonLeftArrowGeometryPathFillBrushProperty);
            set => SetValue(ButtonLeftArrowGeometryPathFillBrushProperty, value);
        }
        public Brush ScrollButtonBrush
        {
            get => (Brush)GetValue(ScrollButtonBrushProperty);
            set => SetValue(ScrollButtonBrushProperty, value);
        }

        public Brush ScrollButtonOnMouseOverBrush
        {
            get => (Brush)GetValue(ScrollButtonOnMouseOverBrushProperty);
            set => SetValue(ScrollButtonOnMouseOverBrushProperty, value);
        }

        public Brush ButtonRightArrowGeometryPathStrokeBrush
        {
            get => (Brush)GetValue(ButtonRightArrowGeometryPathStrokeBrushProperty);
            set => SetValue(ButtonRightArrowGeometryPathStrokeBrushProperty, value);
        }

        public Brush ButtonRightArrowGeometryPathFillBrush
        {
            get => (Brush)GetValue(ButtonRightArrowGeometryPathFillBrushProperty);
            set => SetValue(ButtonRightArrowGeometryPathFillBrushProperty, value);
        }

        /// <summary>
        /// Registered without a default, so unset tooltip text reads as null, not as an empty
        /// string.
        /// </summary>
        public string CloseTabTooltipText
        {
            get => (string)GetValue(CloseTabTooltipTextProperty);
            set => SetValue(CloseTabTooltipTextProperty, value);
        }

        public Brush AddNewItemButtonBackground
        {
            get => (Brush)GetValue(AddNewItemButtonBackgroundProperty);
            set => SetValue(AddNewItemButtonBackgroundProperty, value);
        }


        public string AddNewTabItemTooltipText
        {
            get => (string)GetValue(AddNewTabItemTooltipTextProperty);
            set => SetValue(AddNewTabItemTooltipTextProperty, value);
        }

        #endregion properties

        /// <summary>
        /// Runs once before the type is first used, so every property is registered before any
        /// instance exists. DependencyProperty.Register throws if the same name is registered twice
        /// for one owner, so each name must stay unique. Using nameof keeps each registered name
        /// equal to its wrapper's name, which is the name bindings and XAML look up.
        /// </summary>
        static TabControl()
        {
            TabItemControlTemplateProperty = DependencyProperty.Register(nameof(TabItemControlTemplate), typeof(ControlTemplate), typeof(TabControl));
            // The default value TabControlRenderingMode.Default means an untouched control reports
            // that mode without ApplyRenderingMode ever having run for it.
            RenderingModeProperty = DependencyProperty.Register(nameof(RenderingMode), typeof(TabControlRenderingMode), typeof(TabControl), new PropertyMetadata(TabControlRenderingMode.Default, RenderingModePropertyChanged));
            // The explicit PropertyMetadata(null) gives the same null default as the registrations
            // without metadata, so an unset brush paints nothing wherever the template binds it.
            TabItemCloseButtonFillOnMouseOverBrushProperty = DependencyProperty.Register(nameof(TabItemCloseButtonFillOnMouseOverBrush), typeof(Brush), typeof(TabControl), new PropertyMetadata(null));
            TabItemFillOnMouseOverBrushProperty = DependencyProperty.Register(nameof(TabItemFillOnMouseOverBrush), typeof(Brush), typeof(TabControl));
            CloseButtonStrokeBrushProperty = DependencyProperty.Register(nameof(CloseButtonStrokeBrush), typeof(Brush), typeof(TabControl));
            CloseButtonCrossMarkColorBrushProperty = DependencyProperty.Register(nameof(CloseButtonCrossMarkColorBrush), typeof(Brush), typeof(TabControl));
            TabItemTextForegroundProperty = DependencyProperty.Register(nameof(TabItemTextForeground), typeof(Brush), typeof(TabControl));
            TabItemSelectedFillProperty = DependencyProperty.Register(nameof(TabItemSelectedFill), typeof(Brush), typeof(TabControl));
            TabControlBackgroundProperty = DependencyProperty.Register(nameof(TabControlBackground), typeof(Brush), typeof(TabControl));
            TabItemBorderBrushProperty = DependencyProperty.Register(nameof(TabItemBorderBrush), typeof(Brush), typeof(TabControl));
            TabItemBorderOnMouseOverBrushProperty = DependencyProperty.Register(nameof(TabItemBorderOnMouseOverBrush), typeof(Brush), typeof(TabControl));
            TabItemPathBrushProperty = DependencyProperty.Register(nameof(TabItemPathBrush), typeof(Brush), typeof(TabControl));

            // Overrides the default style key with this derived type. WPF then looks up a style
            // keyed on this class in the theme resources instead of reusing the base tab control's
            // style. Without this line, that class-keyed style would not be applied automatically.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControl), new FrameworkPropertyMetadata(typeof(TabControl)));

            // Placing these registrations after the style key override changes nothing, because
            // all of them complete before the static constructor returns and before any instance
            // is built.
            AddNewItemContentBrushProperty = DependencyProperty.Register(nameof(AddNewItemContentBrush), typeof(Brush), typeof(TabControl));
            ButtonLeftArrowGeometryPathStrokeBrushProperty = DependencyProperty.Register(nameof(ButtonLeftArrowGeometryPathStrokeBrush), typeof(Brush), typeof(TabControl));
            ButtonLeftArrowGeometryPathFillBrushProperty = DependencyProperty.Register(nameof(ButtonLeftArrowGeometryPathFillBrush), typeof(Brush), typeof(TabControl));
            ScrollButtonBrushProperty = DependencyProperty.Register(nameof(ScrollButtonBrush), typeof(Brush), typeof(TabControl));
            ScrollButtonOnMouseOverBrushProperty = DependencyProperty.Register(nameof(ScrollButtonOnMouseOverBrush), typeof(Brush), typeof(TabControl));
            ButtonRightArrowGeometryPathStrokeBrushProperty = DependencyProperty.Register(nameof(ButtonRightArrowGeometryPathStrokeBrush), typeof(Brush), typeof(TabControl));
            ButtonRightArrowGeometryPathFillBrushProperty = DependencyProperty.Register(nameof(ButtonRightArrowGeometryPathFillBrush), typeof(Brush), typeof(TabControl));
            // Registered as string, so a direct SetValue call with a value of another type throws
            // an ArgumentException instead of converting it.
            CloseTabTooltipTextProperty = DependencyProperty.Register(nameof(CloseTabTooltipText), typeof(string), typeof(TabControl));
            // Also given an explicit null default, so the add-item button background reads as null
            // until it is set.
            AddNewItemButtonBackgroundProperty = DependencyProperty.Register(nameof(AddNewItemButtonBackground), typeof(Brush), typeof(TabControl), new PropertyMetadata(null));
            // Last registration; a new property needs both a field above and a Register call in
            // this constructor, otherwise its field stays null and GetValue on it throws.
            AddNewTabItemTooltipTextProperty = DependencyProperty.Register(nameof(AddNewTabItemTooltipText), typeof(string), typeof(TabControl));
        }
    }
}
