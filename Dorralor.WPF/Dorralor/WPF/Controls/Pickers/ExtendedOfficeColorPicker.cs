/*
 * Builds the colour window of a templated drop-down picker from a fixed list of colour names and
 * records the colour the user picks. OnApplyTemplate finds the popup and the colour window parts,
 * fills the window with one swatch button per name, and applies the border thickness. A swatch
 * click goes through Pick, which sets both selection properties, closes the popup and then raises
 * SelectedColorChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Pickers
{
    /// <summary>
    /// A drop-down of named colours in Office's layout: the button shows the selected colour's
    /// swatch (framed when IsEnabledBorderAroundSelectedColorIndicatorFill) and name, and the
    /// window (PART_Popup, its border ColorsWindowPopupBorderThickness wide) offers the colours;
    /// a pick sets SelectedColorBrush and SelectedColorName and raises SelectedColorChanged.
    /// </summary>
    public class ExtendedOfficeColorPicker : Control
    {
        /// <summary>
        /// Each name is parsed with ColorConverter when its swatch is built; forty names fill four
        /// rows of the ten-column grid.
        /// </summary>
        private static readonly string[] PaletteNames =
        {
            "Black", "White", "DimGray", "Gray", "DarkGray", "Silver", "LightGray", "Gainsboro", "WhiteSmoke", "Snow",
            "DarkRed", "Red", "OrangeRed", "DarkOrange", "Orange", "Gold", "Yellow", "YellowGreen", "LimeGreen", "Green",
            "DarkGreen", "SeaGreen", "Teal", "DarkCyan", "DeepSkyBlue", "DodgerBlue", "RoyalBlue", "Blue", "Navy", "MidnightBlue",
            "Indigo", "DarkViolet", "Purple", "MediumVioletRed", "DeepPink", "HotPink", "Pink", "Tan", "Chocolate", "Brown",
        };

        public static readonly DependencyProperty SelectedColorBrushProperty =
            DependencyProperty.Register(nameof(SelectedColorBrush), typeof(SolidColorBrush), typeof(ExtendedOfficeColorPicker));

        public static readonly DependencyProperty SelectedColorNameProperty =
            DependencyProperty.Register(nameof(SelectedColorName), typeof(string), typeof(ExtendedOfficeColorPicker));

        public static readonly DependencyProperty IsEnabledBorderAroundSelectedColorIndicatorFillProperty =
            DependencyProperty.Register(nameof(IsEnabledBorderAroundSelectedColorIndicatorFill), typeof(bool), typeof(ExtendedOfficeColorPicker), new PropertyMetadata(true));

        public static readonly DependencyProperty ColorsWindowPopupBorderThicknessProperty =
            DependencyProperty.Register(nameof(ColorsWindowPopupBorderThickness), typeof(int), typeof(ExtendedOfficeColorPicker),
                new PropertyMetadata(1, (o, e) => ((ExtendedOfficeColorPicker)o).ShowBorder()));

        /// <summary>
        /// Template parts; they stay null when the template lacks them, and every use checks for
        /// that.
        /// </summary>
        private Popup popup;
        private Border colorsWindow;

        static ExtendedOfficeColorPicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedOfficeColorPicker), new FrameworkPropertyMetadata(typeof(ExtendedOfficeColorPicker)));
        }

        public SolidColorBrush SelectedColorBrush { get => (SolidColorBrush)GetValue(SelectedColorBrushProperty); set => SetValue(SelectedColorBrushProperty, value); }
        public string SelectedColorName { get => (string)GetValue(SelectedColorNameProperty); set => SetValue(SelectedColorNameProperty, value); }
        public bool IsEnabledBorderAroundSelectedColorIndicatorFill { get => (bool)GetValue(IsEnabledBorderAroundSelectedColorIndicatorFillProperty); set => SetValue(IsEnabledBorderAroundSelectedColorIndicatorFillProperty, value); }
        public int ColorsWindowPopupBorderThickness { get => (int)GetValue(ColorsWindowPopupBorderThicknessProperty); set => SetValue(ColorsWindowPopupBorderThicknessProperty, value); }

        public event EventHandler SelectedColorChanged;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            popup = GetTemplateChild("PART_Popup") as Popup;
            colorsWindow = GetTemplateChild("PART_ColorsWindow") as Border;
            if (colorsWindow != null)
            {
                // The grid is rebuilt and replaces the window's content each time a template is
                // applied.
                var swatches = new UniformGrid { Columns = 10, Margin = new Thickness(4) };
                foreach (var name in PaletteNames)
                    swatches.Children.Add(Swatch(name));
                colorsWindow.Child = swatches;
            }
            ShowBorder();
        }

        private Button Swatch(string name)
        {
            // ConvertFromString returns an object, so the result is cast to Color.
            var colour = (Color)ColorConverter.ConvertFromString(name);
            var swatch = new Button
            {
                Width = 18,
                Height = 18,
                Margin = new Thickness(1),
                ToolTip = name,
                Background = new SolidColorBrush(colour),
                BorderBrush = Brushes.Gray,
                Template = SwatchTemplate,
            };
            // The handler captures this swatch's colour and name.
            swatch.Click += (s, e) => Pick(colour, name);
            return swatch;
        }

        /// <summary>
        /// One template shared by every swatch: a Border whose background and border brush come
        /// from the Button through template bindings.
        /// </summary>
        private static readonly ControlTemplate SwatchTemplate = CreateSwatchTemplate();

        private static ControlTemplate CreateSwatchTemplate()
        {
            var face = new FrameworkElementFactory(typeof(Border));
            face.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            face.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            face.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            return new ControlTemplate(typeof(Button)) { VisualTree = face };
        }

        private void Pick(Color colour, string name)
        {
            // Each pick stores a new brush rather than the swatch's own Background brush.
            SelectedColorBrush = new SolidColorBrush(colour);
            SelectedColorName = name;
            // The popup closes before the event is raised, so handlers see it already closed.
            if (popup != null)
                popup.IsOpen = false;
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowBorder()
        {
            if (colorsWindow != null)
                colorsWindow.BorderThickness = new Thickness(ColorsWindowPopupBorderThickness);
        }
    }
}
