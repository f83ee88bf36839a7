using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.Demo.WPF;

/// <summary>
///     A demo page: a title and a one line summary of what the control does.
/// </summary>
internal sealed class DemoPage {
    /// <summary>Initialises a new instance of the <see cref="DemoPage" /> class.</summary>
    /// <param name="category">The ribbon group and navigation branch the page sits under.</param>
    /// <param name="title">The caption of the control being demonstrated.</param>
    /// <param name="summary">What the control does.</param>
    /// <param name="largeIcon">The key of the control's large icon.</param>
    /// <param name="smallIcon">The key of the control's small icon.</param>
    /// <param name="build">Constructs the control.</param>
    public DemoPage(string category, string title, string summary, string largeIcon, string smallIcon,
        Func<UIElement> build) {
        // Only the builder is required, because the page cannot produce its control without it;
        // the text and icon keys may be null.
        if (build == null) {
            throw new ArgumentNullException(nameof(build));
        }

        Category = category;
        Title = title;
        Summary = summary;
        LargeIcon = largeIcon;
        SmallIcon = smallIcon;
        Build = build;
    }

    /// <summary>Gets the group the page sits under.</summary>
    public string Category { get; private set; }

    /// <summary>Gets the caption of the control being demonstrated.</summary>
    public string Title { get; private set; }

    /// <summary>Gets what the control does.</summary>
    public string Summary { get; private set; }

    /// <summary>Gets the key of the control's large icon.</summary>
    public string LargeIcon { get; private set; }

    /// <summary>Gets the key of the control's small icon.</summary>
    public string SmallIcon { get; private set; }

    /// <summary>Gets the function that constructs the control.</summary>
    public Func<UIElement> Build { get; private set; }
}

/// <summary>
///     The small layout and input helpers the per-control pages are built from.
/// </summary>
internal static class DemoLayout {
    /// <summary>
    ///     Lays a <see cref="Decorator" /> on a dark stage and puts an options panel beside it.
    /// </summary>
    /// <param name="stageCaption">The caption above the stage, carried so the page reads in context.</param>
    /// <param name="stage">Receives the stage, the decorator the control is hosted in.</param>
    /// <param name="options">Receives the panel beside it.</param>
    /// <returns>The composed page.</returns>
    public static UIElement Stage(string stageCaption, out Decorator stage, out StackPanel options) {
        Border card = new Border {
            Background = DemoTheme.Stage,
            CornerRadius = new CornerRadius(10),
            Margin = new Thickness(0, 0, 18, 0),
            Padding = new Thickness(18)
        };
        stage = new Border {
            Background = Brushes.Transparent
        };
        TextBlock caption = new TextBlock {
            Text = stageCaption,
            FontSize = DemoTheme.HeadingSize,
            FontWeight = FontWeights.SemiBold,
            Foreground = DemoTheme.TextOnDark,
            Margin = new Thickness(4, 0, 0, 14)
        };
        // The dock is set before the panel is filled, so the caption takes the top edge and the
        // stage, added last, fills what remains.
        DockPanel.SetDock(caption, Dock.Top);
        card.Child = new DockPanel {
            Children = {
                caption,
                stage
            }
        };

        options = new StackPanel { Margin = new Thickness(2) };
        Border controlCard = new Border {
            Width = DemoTheme.OptionsRailWidth,
            Background = DemoTheme.CardBackground,
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(10),
            Padding = DemoTheme.CardPadding,
            Child = new ScrollViewer {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Content = options
            }
        };
        // The options card is added before the stage card so that it claims the right edge first,
        // leaving the stage the rest of the width.
        DockPanel.SetDock(controlCard, Dock.Right);
        return new DockPanel {
            Margin = new Thickness(24, 0, 24, 22),
            Children = {
                controlCard,
                card
            }
        };
    }

    /// <summary>Lays a wrapping collection when more than one variant is wanted.</summary>
    public static UIElement Gallery(out WrapPanel surface) {
        surface = new WrapPanel {
            Margin = new Thickness(4)
        };
        Border card = new Border {
            Margin = new Thickness(24, 0, 24, 22),
            Background = DemoTheme.Stage,
            CornerRadius = new CornerRadius(10),
            Padding = new Thickness(18),
            Child = new ScrollViewer {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = surface
            }
        };
        return card;
    }

    /// <summary>Writes a section heading into an options panel.</summary>
    public static void Section(StackPanel host, string text) {
        host.Children.Add(new TextBlock {
            Text = text,
            FontSize = DemoTheme.BodySize,
            FontWeight = FontWeights.Bold,
            Foreground = DemoTheme.TextOnLight,
            Margin = new Thickness(0, host.Children.Count == 0 ? 0 : 18, 0, 10)
        });
    }

    /// <summary>Adds a slider with its current value shown beside it, updating live.</summary>
    public static Slider Slider(StackPanel host, string caption, double minimum, double maximum, double value,
        Action<double> changed) {
        TextBlock label = new TextBlock {
            Text = caption + $"   ({value:0.##})",
            FontSize = DemoTheme.SmallSize,
            FontWeight = FontWeights.SemiBold,
            Foreground = DemoTheme.MutedOnLight
        };
        Slider slider = new Slider {
            Minimum = minimum,
            Maximum = maximum,
            Value = value,
            Margin = new Thickness(0, 4, 0, 12),
            MinHeight = 26
        };
        // The label is refreshed before the callback runs, so it matches the slider even if the
        // callback throws.
        slider.ValueChanged += (s, e) => {
            label.Text = caption + $"   ({slider.Value:0.##})";
            changed(slider.Value);
        };
        host.Children.Add(label);
        host.Children.Add(slider);
        return slider;
    }

    /// <summary>Adds a check box.</summary>
    public static CheckBox Check(StackPanel host, string caption, bool isChecked, Action<bool> changed) {
        CheckBox box = new CheckBox {
            Content = caption,
            IsChecked = isChecked,
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.TextOnLight,
            Margin = new Thickness(0, 0, 0, 10),
            MinHeight = 24
        };
        // The callback fires only on a real change; the initial state is not reported, and an
        // indeterminate state raises neither event.
        box.Checked += (s, e) => changed(true);
        box.Unchecked += (s, e) => changed(false);
        host.Children.Add(box);
        return box;
    }

    /// <summary>
    ///     Adds a combo box bound to an enumeration, so the demo can vary an enumerated setting.
    /// </summary>
    public static ComboBox EnumPicker(StackPanel host, string caption, Type enumType, string initial,
        Action<object> changed) {
        host.Children.Add(new TextBlock {
            Text = caption,
            FontSize = DemoTheme.SmallSize,
            FontWeight = FontWeights.SemiBold,
            Foreground = DemoTheme.MutedOnLight
        });
        ComboBox combo = new ComboBox {
            Margin = new Thickness(0, 4, 0, 12),
            MinHeight = 28,
            FontSize = DemoTheme.BodySize
        };
        // The items are the plain member names, so initial must be one of these names to be
        // selected; any other value leaves nothing selected.
        foreach (string name in Enum.GetNames(enumType)) {
            combo.Items.Add(name);
        }

        // Set before the handler is attached, so choosing the initial item does not invoke the
        // callback.
        combo.SelectedItem = initial;
        combo.SelectionChanged += (s, e) => {
            // Clearing the selection gives null, and no callback is made for it.
            if (combo.SelectedItem is string name && !string.IsNullOrEmpty(name)) {
                // Each call yields a boxed value of enumType, which the caller casts back to the
                // enumeration.
                changed(Enum.Parse(enumType, name));
            }
        };

        host.Children.Add(combo);
        return combo;
    }

    /// <summary>Adds a button that performs an action.</summary>
    public static Button Action(StackPanel host, string caption, Action clicked) {
        Button button = new Button {
            Content = caption,
            MinWidth = 120,
            MinHeight = 32,
            FontSize = DemoTheme.BodySize,
            Padding = new Thickness(10, 4, 10, 4),
            Margin = new Thickness(0, 0, 0, 10),
            HorizontalAlignment = HorizontalAlignment.Stretch
        };
        button.Click += (s, e) => clicked();
        host.Children.Add(button);
        return button;
    }

    /// <summary>A flat coloured tile with a small caption.</summary>
    public static Border Tile(string text, Color fill, double width, double height) {
        Border tile = new Border {
            Width = width,
            Height = height,
            CornerRadius = new CornerRadius(6),
            Background = DemoTheme.Gradient(fill, Darken(fill, 0.72)),
            Effect = new DropShadowEffect {
                BlurRadius = 12,
                Opacity = 0.35,
                ShadowDepth = 3
            },
            Child = new TextBlock {
                Text = text,
                Foreground = Brushes.White,
                FontSize = DemoTheme.BodySize,
                FontWeight = FontWeights.SemiBold,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            }
        };
        return tile;
    }

    /// <summary>A gallery tile with a caption above the element and a detail line below it.</summary>
    public static UIElement GalleryTile(UIElement element, string caption, string detail) {
        StackPanel panel = new StackPanel {
            Margin = new Thickness(0, 0, 26, 26)
        };
        panel.Children.Add(new TextBlock {
            Text = caption,
            FontSize = DemoTheme.BodySize,
            FontWeight = FontWeights.SemiBold,
            Foreground = DemoTheme.TextOnDark,
            Margin = new Thickness(0, 0, 0, 8)
        });
        panel.Children.Add(element);
        panel.Children.Add(new TextBlock {
            Text = detail,
            FontSize = DemoTheme.SmallSize,
            Foreground = DemoTheme.MutedOnDark,
            TextWrapping = TextWrapping.Wrap,
            MaxWidth = 280,
            Margin = new Thickness(0, 8, 0, 0)
        });
        return panel;
    }

    /// <summary>Darkens a colour by a factor in the range 0 to 1.</summary>
    public static Color Darken(Color colour, double factor) {
        // Each channel is scaled and clamped to 0 to 255 before the cast, so a factor above 1
        // brightens up to full white instead of wrapping; the alpha channel is dropped and the
        // result is opaque.
        return Color.FromRgb((byte)Math.Max(0, Math.Min(255, colour.R * factor)),
            (byte)Math.Max(0, Math.Min(255, colour.G * factor)),
            (byte)Math.Max(0, Math.Min(255, colour.B * factor)));
    }
}
