/*
 * Builds the pages of the WPF control demo in code and hands them to the shell as a list of
 * DemoPage entries. Each entry carries a group, a title, a description, two icon names and the
 * method that builds the page. Most page methods follow one path: DemoLayout.Stage supplies a host
 * for the sample and an option panel, the sample control is configured and placed in the host, and
 * DemoLayout checkboxes, sliders, pickers and actions write straight to its properties from their
 * callbacks. The only static field that changes is the cached column header style, and the grouped
 * panel page keeps a settings object and rebuilds its whole list on each change. Some pages depend
 * on call order, such as rendering the org chart before selecting its root, and attaching the
 * list's selection handler before setting its first index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Dorralor.WPF.Controls.Containers;
using Dorralor.WPF.Controls.InputControls;
using Dorralor.WPF.Controls.InteractionControls;
using Dorralor.WPF.Controls.ListControls;
using Dorralor.WPF.Controls.Panels;
using Dorralor.WPF.Controls.Pickers;
using Dorralor.WPF.Controls.TreeControls;
using Dorralor.WPF.Data.DataExtensions;
using Dorralor.WPF.Shaders.Library.CustomEffects;

namespace Dorralor.Demo.WPF;

// Every page the demo shows.
internal static class DemoPages
{
    /// <summary>
    /// Cached GridViewColumnHeader style. It stays null until Column first runs and is then reused
    /// by every column built afterwards, including the columns of any later TreeListViewPage,
    /// because the field is static.
    /// </summary>
    private static Style? Headings;

    // ExtendedButton, GlassButton, BubbleControl
    private static UIElement CommandVisuals()
    {
        // Stage returns the page element and, through the out arguments, the host whose Child
        // receives the sample and the panel that every option helper below adds its controls to.
        var stage = DemoLayout.Stage("ExtendedButton, GlassButton and BubbleControl", out var stageHost, out var panel);

        // Both glow flags start true, matching the starting state of the two Glow checkboxes, and
        // its 6-pixel CornerRadius matches the CornerRadius slider's start. Every Glow and Shape
        // option on this page acts on this button alone.
        var glow = new Dorralor.WPF.Controls.CommandVisuals.ExtendedButton
        {
            Content = "Glow animation",
            Width = 220,
            Height = 52,
            FontSize = 15,
            CornerRadius = new CornerRadius(6),
            IsGlowAnimationEnabled = true,
            IsGlowAnimationContinuous = true,
        };
        // No option is wired to this button, so it keeps this look. The glass mix colours for the
        // normal and hover states are set to the two theme accents, with white text in both states
        // so the label stays readable over either mix.
        var glassBlended = new Dorralor.WPF.Controls.CommandVisuals.ExtendedButton
        {
            Content = "Recoloured",
            Width = 220,
            Height = 52,
            FontSize = 15,
            CornerRadius = new CornerRadius(26),
            GlassRadius = new CornerRadius(26),
            ForegroundOnNormalBrush = Brushes.White,
            ForegroundOnHoverBrush = Brushes.White,
            OnNormalGlassMixPartColor = DemoTheme.AccentDeepColour,
            OnHoverGlassMixPartColor = DemoTheme.AccentColour,
        };
        // Left at the control's defaults apart from size, font and text colour, as a baseline for
        // the recoloured copy beside it.
        var glass = new Dorralor.WPF.Controls.CommandVisuals.GlassButton
        {
            Content = "Glass button",
            Width = 210,
            Height = 92,
            FontSize = 15,
            Foreground = Brushes.White,
            FontWeight = FontWeights.SemiBold,
        };
        // Matches the default glass button except for OnNormalBackgroundFillPart1, which takes the
        // five-stop gradient from GlassBody, so the two tiles differ only in that fill.
        var glassTinted = new Dorralor.WPF.Controls.CommandVisuals.GlassButton
        {
            Content = "Recoloured glass",
            Width = 210,
            Height = 92,
            FontSize = 15,
            Foreground = Brushes.White,
            FontWeight = FontWeights.SemiBold,
            OnNormalBackgroundFillPart1 = GlassBody("#FFD6F2DE", "#FF8CCFA4", "#FF2E7D4F", "#FF1B5233", "#FF4FA372"),
        };

        // The content is a 260 by 100 tile inside a 300 by 130 control, which leaves 40 pixels of
        // width and 30 of height beyond the tile. BubbleExpansionFactor 1.6 is also the starting
        // value of its slider.
        var bubble = new Dorralor.WPF.Controls.CommandVisuals.BubbleControl
        {
            Width = 300,
            Height = 130,
            BubbleExpansionFactor = 1.6,
            BubbleOuterLayerBrush = new SolidColorBrush(Color.FromArgb(120, 0x3B, 0x8E, 0xF3)),
            BubbleInnerLayerBrush = new SolidColorBrush(Color.FromArgb(160, 0x1F, 0x5E, 0xB2)),
            Content = DemoLayout.Tile("Click me!", DemoTheme.VioletColour, 260, 100),
        };

        // The WrapPanel moves tiles onto a new line when the host runs out of width, and the
        // ScrollViewer that becomes the host's child lets the wrapped rows scroll vertically.
        var gallery = new WrapPanel();
        // GalleryTile takes the sample plus two strings: the control's type name and a short note
        // on what the tile shows.
        gallery.Children.Add(DemoLayout.GalleryTile(glow, "ExtendedButton", "IsGlowAnimationContinuous"));
        gallery.Children.Add(DemoLayout.GalleryTile(glassBlended, "ExtendedButton", "CornerRadius 26, recoloured glass mix"));
        gallery.Children.Add(DemoLayout.GalleryTile(glass, "GlassButton", "Defaults"));
        gallery.Children.Add(DemoLayout.GalleryTile(glassTinted, "GlassButton", "OnNormalBackgroundFillPart1"));
        gallery.Children.Add(DemoLayout.GalleryTile(bubble, "BubbleControl", "Click it - any content, wrapped in animated bubbles"));
        // With Auto, the vertical scroll bar appears only when the wrapped tiles are taller than
        // the host.
        stageHost.Child = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = gallery };

        // Sections and option controls appear in the panel in the order they are added here.
        DemoLayout.Section(panel, "Glow");
        // The third argument is the checkbox's starting state. It is kept equal to the value set
        // in the initializer, so the checkbox and the button agree when the page opens.
        DemoLayout.Check(panel, "IsGlowAnimationEnabled", true, v => glow.IsGlowAnimationEnabled = v);
        DemoLayout.Check(panel, "IsGlowAnimationContinuous", true, v => glow.IsGlowAnimationContinuous = v);

        DemoLayout.Section(panel, "Shape");
        // The arguments are minimum, maximum, start and callback. Each move builds a new uniform
        // CornerRadius from the value, so 12.5 gives 12.5 on all four corners.
        DemoLayout.Slider(panel, "CornerRadius", 0, 30, 6, v => glow.CornerRadius = new CornerRadius(v));
        // Acts only on the glow button, like the slider above.
        DemoLayout.Slider(panel, "GlassRadius", 0, 30, 6, v => glow.GlassRadius = new CornerRadius(v));

        DemoLayout.Section(panel, "Bubble");
        // The range runs from 0.5 to 3.0 and starts at the 1.6 the bubble was given.
        DemoLayout.Slider(panel, "BubbleExpansionFactor", 0.5, 3.0, 1.6, v => bubble.BubbleExpansionFactor = v);
        // The start is read from the control, so the checkbox shows the bubble's own default
        // ShouldRunOnTop rather than a fixed value.
        DemoLayout.Check(panel, "ShouldRunOnTop", bubble.ShouldRunOnTop, v => bubble.ShouldRunOnTop = v);

        // Only the outer stage is returned. The host and the panel were filled through the
        // references Stage handed out.
        return stage;
    }

    // A vertical glass gradient built from five colours -- highlight, line above,
    // line below, depth and foot -- each stopping at its own offset.
    private static LinearGradientBrush GlassBody(string top, string aboveLine, string belowLine, string deep, string foot)
    {
        // The fill runs top to bottom. The short step from 0.34 to 0.375 makes a sharp band that
        // reads as the glass line.
        var brush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
        // Stops are added in rising offset order from 0 to 1. Each colour goes through
        // GlassColour, so an argument ColorConverter cannot read fails while this page is being
        // built.
        brush.GradientStops.Add(new GradientStop(GlassColour(top), 0.0));
        brush.GradientStops.Add(new GradientStop(GlassColour(aboveLine), 0.34));
        brush.GradientStops.Add(new GradientStop(GlassColour(belowLine), 0.375));
        // The long run from 0.375 to 0.86 blends the colour below the line into the depth colour,
        // and the last 0.14 of the height blends into the foot.
        brush.GradientStops.Add(new GradientStop(GlassColour(deep), 0.86));
        brush.GradientStops.Add(new GradientStop(GlassColour(foot), 1.0));
        // A new brush is made on each call, so no two buttons share the same instance.
        return brush;
    }

    /// <summary>
    /// Throws on a string that ColorConverter cannot parse.
    /// </summary>
    private static Color GlassColour(string hex) => (Color)ColorConverter.ConvertFromString(hex);

    // RoundedCornerContainer
    private static UIElement Containers()
    {
        var stage = DemoLayout.Stage("RoundedCornerContainer", out var stageHost, out var panel);

        // The container and its tile are both 420 by 190, so the tile fills it and the clipping
        // shows at all four corners. Left alignment keeps it at the left of the host instead of
        // centring it.
        var rounded = new RoundedCornerContainer
        {
            Width = 420,
            Height = 190,
            CornerRadius = new CornerRadius(26),
            Content = DemoLayout.Tile("Clipped to a 26px corner radius", DemoTheme.AccentColour, 420, 190),
            HorizontalAlignment = HorizontalAlignment.Left,
        };

        // A vertical StackPanel holds the container so it sits at the top of the host.
        var holder = new StackPanel();
        holder.Children.Add(rounded);
        stageHost.Child = holder;

        DemoLayout.Section(panel, "Rounded container");
        // The slider runs from 0 to 60 and starts at 26. Even 60 is under half of the 190-pixel
        // height. Each change builds a new uniform CornerRadius.
        DemoLayout.Slider(panel, "CornerRadius", 0, 60, 26, v => rounded.CornerRadius = new CornerRadius(v));

        return stage;
    }

    // SmartInfoPanel
    private static UIElement SmartInfoPanelPage()
    {
        // The stage title tells the user that clicking the picture starts the turn.
        var stage = DemoLayout.Stage(
            "SmartInfoPanel - click the picture to turn it over",
            out var stageHost,
            out var panel);

        // The three content properties take separate elements: a 340 by 220 face and back that
        // turn, and a side panel that does not. The two shadows are independent, one under the
        // whole border and one under the turning picture, and each has its own checkbox and
        // softness slider below.
        var info = new SmartInfoPanel
        {
            Width = 700,
            Background = Brushes.White,
            BorderBrush = DemoTheme.CardBorder,

            IsBorderEdgeCurved = true,
            BorderEdgeCornerRadius = new CornerRadius(12),

            IsBorderDropShadowEnabled = true,
            BorderDropShadowColor = DemoTheme.AccentColour,
            BorderDropShadowSoftness = 24,

            IsRotatableContentDropShadowEnabled = true,
            RotatableContentDropShadowColor = Colors.Black,
            RotatableContentDropShadowSoftness = 14,

            RotatableContentFace = FlipPanelFace(),
            RotatableContentBack = FlipPanelBack(),
            NonRotatableContent = FlipPanelSide(),

            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Top,
            Margin = new Thickness(12),
        };

        stageHost.Child = info;

        DemoLayout.Section(panel, "Flip");
        // The picker starts on the name of the panel's current flip type. Its callback gets the
        // chosen enum value and casts it back to FlipType.
        DemoLayout.EnumPicker(panel, "RotateFlipType", typeof(SmartInfoPanel.FlipType), info.RotateFlipType.ToString(),
            v =>
            {
                info.RotateFlipType = (SmartInfoPanel.FlipType)v;
                // Flip is queued at Loaded priority, so it runs after the new RotateFlipType has
                // gone through pending layout. The turn then uses the type just picked.
                info.Dispatcher.BeginInvoke(new Action(info.Flip), DispatcherPriority.Loaded);
            });
        // Calls Flip() directly, so the picture can be turned without clicking the panel.
        DemoLayout.Action(panel, "Flip()", () => info.Flip());
        // Starts true, as in the initializer.
        DemoLayout.Check(panel, "IsBorderEdgeCurved", true, v => info.IsBorderEdgeCurved = v);

        DemoLayout.Section(panel, "Border shadow");
        DemoLayout.Check(panel, "IsBorderDropShadowEnabled", true, v => info.IsBorderDropShadowEnabled = v);
        // Softness runs from 0 to 40 and starts at the 24 the border shadow was given.
        DemoLayout.Slider(panel, "BorderDropShadowSoftness", 0, 40, 24, v => info.BorderDropShadowSoftness = v);

        DemoLayout.Section(panel, "Picture shadow");
        DemoLayout.Check(panel, "IsRotatableContentDropShadowEnabled", true, v => info.IsRotatableContentDropShadowEnabled = v);
        // Runs from 0 to 40 and starts at the 14 the picture shadow was given.
        DemoLayout.Slider(panel, "RotatableContentDropShadowSoftness", 0, 40, 14, v => info.RotatableContentDropShadowSoftness = v);

        return stage;
    }

    /// <summary>
    /// Face side of the flip panel: a photograph cropped to 340 by 220 with a caption band along
    /// the bottom.
    /// </summary>
    private static UIElement FlipPanelFace()
    {
        // ClipToBounds crops the UniformToFill image, which fills both dimensions and can overflow
        // one of them. StageDeep shows through when no photograph is found.
        var face = new Grid { Width = 340, Height = 220, ClipToBounds = true, Background = DemoTheme.StageDeep };

        // Photograph can return null, and that is checked before use, so a missing picture leaves
        // only the background and the caption.
        var photo = DemoTheme.Photograph("aurora");
        if (photo != null)
            face.Children.Add(new Image { Source = photo, Stretch = Stretch.UniformToFill });

        // The band's brush runs at 90 degrees, from fully transparent black at the top to black at
        // alpha 200 at the bottom. Its 30-pixel top padding gives the fade room above the text.
        face.Children.Add(new Border
        {
            VerticalAlignment = VerticalAlignment.Bottom,
            Background = new LinearGradientBrush(Color.FromArgb(0, 0, 0, 0), Color.FromArgb(200, 0, 0, 0), 90),
            Padding = new Thickness(16, 30, 16, 12),
            Child = new TextBlock
            {
                Text = "Aurora over a star field  -  click to turn over",
                Foreground = Brushes.White,
                FontSize = DemoTheme.BodySize,
                FontWeight = FontWeights.SemiBold,
            },
        });

        return face;
    }

    /// <summary>
    /// Back side of the flip panel, the same 340 by 220 as the face, so both sides of the turn have
    /// the same outline.
    /// </summary>
    private static UIElement FlipPanelBack()
    {
        // A 20-pixel margin on all sides keeps the text off the edges of the back face.
        var wrapper = new StackPanel { Margin = new Thickness(20) };
        wrapper.Children.Add(new TextBlock
        {
            Text = "The other side",
            Foreground = Brushes.White,
            FontSize = DemoTheme.HeadingSize,
            FontWeight = FontWeights.SemiBold,
            Margin = new Thickness(0, 0, 0, 10),
        });
        wrapper.Children.Add(new TextBlock
        {
            Text = "Any content can go on either face: a picture, a form, a chart or a summary. Click again to turn back.",
            Foreground = DemoTheme.TextOnDark,
            FontSize = DemoTheme.BodySize,
            TextWrapping = TextWrapping.Wrap,
        });

        // The background runs from the deep accent to a darkened copy of it, and the explicit size
        // matches the face.
        return new Border
        {
            Width = 340,
            Height = 220,
            Background = DemoTheme.Gradient(DemoTheme.AccentDeepColour, DemoLayout.Darken(DemoTheme.AccentDeepColour, 0.6)),
            Child = wrapper,
        };
    }

    /// <summary>
    /// Content beside the picture that stays put while the picture turns. The fixed 280-pixel width
    /// makes the wrapped text set the height.
    /// </summary>
    private static UIElement FlipPanelSide()
    {
        var wrapper = new StackPanel { Width = 280, Margin = new Thickness(4, 0, 8, 0) };
        wrapper.Children.Add(new TextBlock
        {
            Text = "Two faces, one panel",
            Foreground = DemoTheme.TextOnLight,
            FontSize = DemoTheme.HeadingSize,
            FontWeight = FontWeights.SemiBold,
            Margin = new Thickness(0, 0, 0, 8),
        });
        wrapper.Children.Add(new TextBlock
        {
            Text = "The picture turns over in 3D, lit as it turns, and this text stays where it is. Pick a different RotateFlipType on the right to change how it turns.",
            Foreground = DemoTheme.MutedOnLight,
            FontSize = DemoTheme.BodySize,
            TextWrapping = TextWrapping.Wrap,
        });
        return wrapper;
    }

    // A short heading above a sample; the first one has no top margin.
    private static TextBlock SheetLabel(string text, bool first) => new()
    {
        Text = text,
        FontSize = DemoTheme.BodySize,
        FontWeight = FontWeights.SemiBold,
        Foreground = DemoTheme.MutedOnLight,
        Margin = new Thickness(0, first ? 0 : 20, 0, 8),
    };

    // A grey title above a sample on the dark stage.
    private static TextBlock StageLabel(string text) => new()
    {
        Text = text,

        FontSize = DemoTheme.BodySize,
        FontWeight = FontWeights.SemiBold,
        Foreground = DemoTheme.MutedOnDark,
        Margin = new Thickness(0, 18, 0, 8),
    };

    // SmartTextBox, NumericSpinner and DomainSpinner on a white sheet.
    private static UIElement TextAndNumbers()
    {
        var stage = DemoLayout.Stage("SmartTextBox, NumericSpinner and DomainSpinner", out var stageHost, out var panel);

        // The clear glyph and the alert flag are switched on here, and the first and third Smart
        // text box checkboxes start true to match. The clear glyph's content is a short text
        // string, grey normally and red on hover.
        var smart = new SmartTextBox
        {
            Width = 460,
            Height = 34,
            FontSize = DemoTheme.BodySize,
            WatermarkContent = "Type a customer name...",
            IsClearTextVisualRenderingFeatureEnabled = true,
            IsAlertClueImageRenderingEnabled = true,
            ClearTextVisualContent = " x ",
            ClearTextVisualForeground = Brushes.Gray,
            ClearTextVisualOnHoverForeground = Brushes.Red,
            HorizontalAlignment = HorizontalAlignment.Left,
        };
        // NumericOnly limits typing to digits, as its watermark tells the user. No option controls
        // act on it, so the DataEntryMode picker below changes only the first box.
        var digits = new SmartTextBox
        {
            Width = 460,
            Height = 34,
            FontSize = DemoTheme.BodySize,
            WatermarkContent = "Digits only - try typing a letter",
            DataEntryMode = SmartTextBoxDataEntryMode.NumericOnly,
            IsClearTextVisualRenderingFeatureEnabled = true,
            HorizontalAlignment = HorizontalAlignment.Left,
        };
        // The range is 0 to 5000 in steps of 25. The "N0" format shows whole numbers with group
        // separators, so 1250 reads as 1,250 in an English culture.
        var numeric = new NumericSpinner
        {
            Width = 220,
            Height = 34,
            FontSize = DemoTheme.BodySize,
            MinimumValue = 0,
            MaximumValue = 5000,
            Increment = 25,
            ValueFormat = "N0",
            HorizontalAlignment = HorizontalAlignment.Left,
        };
        // SelectedIndex 0 starts on the first of the four strings. This spinner has no option
        // controls on the page.
        var domain = new DomainSpinner
        {
            Width = 300,
            Height = 34,
            FontSize = DemoTheme.BodySize,
            Items = new List<object> { "net48", "net6.0-windows", "net8.0-windows", "net10.0-windows" },
            SelectedIndex = 0,
            HorizontalAlignment = HorizontalAlignment.Left,
        };

        // The white sheet stacks label and sample pairs from top to bottom.
        var sheet = new StackPanel { Margin = new Thickness(26, 22, 26, 26) };
        // Passing true drops this first label's top margin so it sits against the sheet padding.
        // The later labels get 20 pixels above them.
        sheet.Children.Add(SheetLabel("SmartTextBox - watermark, clear glyph and alert flag", true));
        sheet.Children.Add(smart);
        sheet.Children.Add(SheetLabel("SmartTextBox - DataEntryMode.NumericOnly", false));
        sheet.Children.Add(digits);
        sheet.Children.Add(SheetLabel("NumericSpinner", false));
        sheet.Children.Add(numeric);
        sheet.Children.Add(SheetLabel("DomainSpinner - cycles a fixed list", false));
        sheet.Children.Add(domain);

        // The sheet sits at the top left of the host, inside a white card with 10-pixel corners
        // and a one-pixel border.
        stageHost.Child = new Border
        {
            Background = Brushes.White,
            CornerRadius = new CornerRadius(10),
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Top,
            Child = sheet,
        };

        DemoLayout.Section(panel, "Smart text box");
        DemoLayout.Check(panel, "IsClearTextVisualRenderingFeatureEnabled", true, v => smart.IsClearTextVisualRenderingFeatureEnabled = v);
        DemoLayout.Check(panel, "IsClearTextVisualAlwaysVisible", false, v => smart.IsClearTextVisualAlwaysVisible = v);
        DemoLayout.Check(panel, "IsAlertClueImageRenderingEnabled", true, v => smart.IsAlertClueImageRenderingEnabled = v);
        // The picker starts from the mode read off the first box and writes only to that box.
        DemoLayout.EnumPicker(panel, "DataEntryMode", typeof(SmartTextBoxDataEntryMode), smart.DataEntryMode.ToString(),
            v => smart.DataEntryMode = (SmartTextBoxDataEntryMode)v);

        DemoLayout.Section(panel, "Numeric spinner");
        // The slider runs from 1 to 250 and starts at the 25 set above.
        DemoLayout.Slider(panel, "Increment", 1, 250, 25, v => numeric.Increment = v);
        // The range is 100 to 10000, starting at the 5000 set in the initializer.
        DemoLayout.Slider(panel, "MaximumValue", 100, 10000, 5000, v => numeric.MaximumValue = v);
        DemoLayout.Check(panel, "IsReadOnly", false, v => numeric.IsReadOnly = v);

        return stage;
    }

    // ExtendedOfficeColorPicker, with a tile that takes the picked colour.
    private static UIElement ColourPicking()
    {
        var stage = DemoLayout.Stage("ExtendedOfficeColorPicker", out var stageHost, out var panel);

        // The border flag starts true here and on its checkbox below.
        var picker = new ExtendedOfficeColorPicker
        {
            Width = 260,
            Height = 34,
            FontSize = DemoTheme.BodySize,
            HorizontalAlignment = HorizontalAlignment.Left,
            IsEnabledBorderAroundSelectedColorIndicatorFill = true,
        };

        // Falls back to the theme accent when the picker has no brush yet.
        var start = picker.SelectedColorBrush == null ? DemoTheme.AccentColour : picker.SelectedColorBrush.Color;
        // A 420 by 220 tile in the starting colour. Later changes replace its whole Background
        // with the picker's brush.
        var preview = DemoLayout.Tile("Selected colour", start, 420, 220);
        preview.HorizontalAlignment = HorizontalAlignment.Left;
        // Sits 18 pixels below the picker.
        preview.Margin = new Thickness(0, 18, 0, 0);

        // The readout is filled here once and again on each SelectedColorChanged, and a null name
        // shows as "(none)".
        var readout = new TextBlock
        {
            Text = "SelectedColorName: " + (picker.SelectedColorName ?? "(none)"),
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnDark,
            Margin = new Thickness(0, 14, 0, 0),
        };

        // The handler reads the picker's current properties instead of the event arguments, so the
        // tile and the text both show the picker's state after the change.
        picker.SelectedColorChanged += (_, _) =>
        {
            // When the brush is null the last colour is kept and only the name text changes.
            if (picker.SelectedColorBrush != null)
                preview.Background = picker.SelectedColorBrush;
            readout.Text = "SelectedColorName: " + (picker.SelectedColorName ?? "(none)");
        };

        // Top to bottom: label, picker, preview tile, name readout.
        var column = new StackPanel();
        column.Children.Add(StageLabel("Pick a colour from the drop-down"));
        column.Children.Add(picker);
        column.Children.Add(preview);
        column.Children.Add(readout);
        stageHost.Child = column;

        DemoLayout.Section(panel, "Appearance");
        DemoLayout.Check(panel, "IsEnabledBorderAroundSelectedColorIndicatorFill", true, v => picker.IsEnabledBorderAroundSelectedColorIndicatorFill = v);
        // The property is an int, so the slider value is truncated.
        DemoLayout.Slider(panel, "ColorsWindowPopupBorderThickness", 0, 8, picker.ColorsWindowPopupBorderThickness, v => picker.ColorsWindowPopupBorderThickness = (int)v);

        return stage;
    }

    // A tile that fills whatever it is placed in, with its text centred.
    private static Border Stretchy(string text, Color fill)
    {
        // Stretch on both axes makes the border take whatever size it is given, so as the resizer
        // grows or shrinks the tile follows and the centred text wraps inside it.
        return new Border
        {
            CornerRadius = new CornerRadius(6),
            Background = DemoTheme.Gradient(fill, DemoLayout.Darken(fill, 0.72)),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Child = new TextBlock
            {
                Text = text,
                Foreground = Brushes.White,
                FontSize = DemoTheme.BodySize,
                FontWeight = FontWeights.SemiBold,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            },
        };
    }

    // ControlVisualResizer -- here it wraps a plain Border
    private static UIElement ResizableContent()
    {
        var stage = DemoLayout.Stage("ControlVisualResizer - drag the edges of the tile", out var stageHost, out var panel);

        // It starts at 520 by 320, and the grips change that size. The grip flags and shadow
        // values match the starting state of the options below: both grip checkboxes true, shadow
        // on, depth 6 and opacity 0.35.
        var resizer = new ControlVisualResizer
        {
            Width = 520,
            Height = 320,
            IsGripperEnabled = true,
            IsGripperVisible = true,
            IsDropShadowEnabled = true,
            DropShadowDepth = 6,
            DropShadowOpacity = 0.35,
            GripperBrush = DemoTheme.Accent,
            Content = Stretchy("Drag my edges and corners", DemoTheme.AccentColour),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Top,
        };

        stageHost.Child = resizer;

        DemoLayout.Section(panel, "Grips");
        // Enabled and visible are separate flags, each with its own checkbox.
        DemoLayout.Check(panel, "IsGripperEnabled", true, v => resizer.IsGripperEnabled = v);
        DemoLayout.Check(panel, "IsGripperVisible", true, v => resizer.IsGripperVisible = v);

        DemoLayout.Section(panel, "Shadow");
        DemoLayout.Check(panel, "IsDropShadowEnabled", true, v => resizer.IsDropShadowEnabled = v);
        // Depth runs from 0 to 24.
        DemoLayout.Slider(panel, "DropShadowDepth", 0, 24, 6, v => resizer.DropShadowDepth = v);
        // Opacity covers its full 0 to 1 range, starting at 0.35.
        DemoLayout.Slider(panel, "DropShadowOpacity", 0, 1, 0.35, v => resizer.DropShadowOpacity = v);

        return stage;
    }

    // ExtendedScrollViewer
    private static UIElement ScrollViewerPage()
    {
        var stage = DemoLayout.Stage("ExtendedScrollViewer", out var stageHost, out var panel);

        // Holds the thirty rows that the scroller wraps.
        var content = new StackPanel();
        var hues = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour, DemoTheme.DangerColour };
        // Thirty rows of 52 pixels, each with an 8-pixel bottom margin, take 30 × 60 = 1800 pixels
        // of height to scroll through.
        for (var i = 0; i < 30; i++)
        {
            // Labels count from 1, and colours cycle through the six hues by index, so row 7 (i =
            // 6) takes hues[6 % 6 = 0], the same colour as row 1.
            var row = DemoLayout.Tile($"Scrollable row {i + 1}", hues[i % hues.Length], 620, 52);
            row.HorizontalAlignment = HorizontalAlignment.Left;
            row.Margin = new Thickness(0, 0, 0, 8);
            content.Children.Add(row);
        }

        // ShouldOverlayContent true draws the scroll bar over the rows instead of beside them, and
        // the checkbox below starts true to match. The 26-pixel width and 6-pixel thumb radius are
        // also the starting values of their sliders.
        var scroller = new Dorralor.WPF.Controls.Scrollers.ExtendedScrollViewer
        {
            VerticalAlignment = VerticalAlignment.Stretch,
            ShouldOverlayContent = true,
            ThumbCornerRadius = new CornerRadius(6),
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarWidth = 26,
            ThumbOnNormalFillBrush = DemoTheme.Accent,
            Content = content,
        };

        stageHost.Child = scroller;

        DemoLayout.Section(panel, "Scroll bars");
        DemoLayout.Check(panel, "ShouldOverlayContent", true, v => scroller.ShouldOverlayContent = v);
        // VerticalScrollBarWidth takes an int, so the slider value is cast and its fraction
        // dropped: 25.7 becomes 25.
        DemoLayout.Slider(panel, "VerticalScrollBarWidth", 8, 48, 26, v => scroller.VerticalScrollBarWidth = (int)v);
        // The radius runs from 0 to 20 and starts at 6, as in the initializer.
        DemoLayout.Slider(panel, "ThumbCornerRadius", 0, 20, 6, v => scroller.ThumbCornerRadius = new CornerRadius(v));
        // The checkbox starts from the scroller's own current value.
        DemoLayout.Check(panel, "IsVerticalLineScrollerVisualsAvailable", scroller.IsVerticalLineScrollerVisualsAvailable,
            v => scroller.IsVerticalLineScrollerVisualsAvailable = v);

        return stage;
    }

    // One entry per page, grouped under its first argument.
    public static IEnumerable<DemoPage> All(ShellWindow shell)
    {
        // Throws ArgumentNullException when no shell is passed in.
        if (shell == null)
            throw new ArgumentNullException(nameof(shell));

        // Pages appear in list order, grouped by the first argument.
        return new List<DemoPage>
        {
            new("Home", "Overview", "Twenty-five WPF control assemblies, each built for .NET Framework 4.8 and .NET 6, 8 and 10.", "home", "application", Overview),
            new("Home", "Ribbon", "The ribbon you are using is one of the controls. Application menu, quick access toolbar, contextual tabs and fifteen skins.", "window-execute", "window-execute", RibbonPage),

            new("Buttons", "Command visuals", "Two button styles that derive from the stock Button, and a bubble effect that wraps any content.", "application-add", "application-new", CommandVisuals),

            new("Input", "Text and numbers", "A text box with watermark content, an inline clear button and an alert flag, plus two spinners.", "document_color_green-add", "document_text_image-new", TextAndNumbers),
            new("Input", "Colour picking", "A drop-down colour picker with a standard palette and a custom-colour window.", "document_color_green-add", "filter", ColourPicking),

            new("Containers", "Flip panel", "A panel whose picture side turns over in 3D to show a second face, with fixed content beside it.", "network_document", "application", SmartInfoPanelPage),
            new("Containers", "Rounded corners", "A container that clips any content to rounded corners.", "network_document", "application", Containers),
            new("Containers", "Resizable content", "Wraps any element and gives it drag grips, so content with no resizing behaviour of its own gains it.", "computers", "window-execute", ResizableContent),
            new("Containers", "Scroll viewer", "A scroll viewer with drawn scroll bars of its own, which can overlay the content rather than take space beside it.", "window-execute", "document_stack", ScrollViewerPage),
            new("Containers", "Tab control", "A tab control with sixteen tab styles, a close button on every tab, and tabs on any side of the content.", "application-share", "document_stack", TabControlPage),
            new("Data", "Tree list view", "A tree whose rows are divided into grid columns, with multi-selection and connecting lines.", "network_computer", "document_stack", TreeListViewPage),
            new("Data", "Organisation tree", "An organisation chart laid out from a node hierarchy, top-down or bottom-up, with collapsible branches.", "network_computer", "document_stack", OrganisationTreePage),
            new("Data", "Smart list box", "A list box that animates its items into view and supplies its own navigation buttons.", "customers-add", "address_book-add", SmartListBoxPage),

            new("Virtualising", "Virtualising wrap panel", "A wrap panel that only realises the items currently in view - two thousand of them here.", "archive-execute", "archive", VirtualisingPanel),
            new("Virtualising", "Grouped panel", "The same virtualising panel over a grouped source - the group headers are virtualised too, so a hundred groups cost no more than the one on screen.", "network_document", "archive-add", GroupedPanel),

            new("3D and motion", "Carousel", "An items control that arranges its items in a ring in 3D space, with a perspective camera and reflections.", "history", "application", CarouselPage),
            new("3D and motion", "Circular panel", "A layout panel that positions its children around a circle, with the ring's rotation as a property.", "calendar2", "alarm-ok", CircularPanelPage),
            new("3D and motion", "Slide show", "Cycles through slides with pixel-shader transitions - twelve of them, all from the shader library.", "book_open-search", "document_stack", SlideShowPage),
            new("3D and motion", "Zoom and pan", "Wraps any content and makes it zoomable and pannable, with remappable keys.", "book_open-search", "filter", ZoomAndPan),

            new("Effects", "Shader effects", "Real HLSL pixel shaders, applied to identical content so the only difference is the effect.", "social_share", "filter", ShaderEffects),
        };
    }

    // One gallery tile per shader effect, plus one without an effect for comparison.
    private static UIElement ShaderEffects()
    {
        // Gallery returns the page element and a panel that takes the tiles directly. This page
        // has no option panel.
        var stage = DemoLayout.Gallery(out var panel);

        // The null tile gets no effect and no animation, so it stays as a still reference beside
        // the others.
        panel.Children.Add(EffectTile(null, "No effect", "The unmodified sample"));
        // Each tile gets its own new effect instance, so animating one tile's effect never touches
        // another.
        panel.Children.Add(EffectTile(new ColorToBlackAndWhiteEffect(), "ColorToBlackAndWhiteEffect", "Desaturates on the GPU"));
        // No case in AnimateEffect names this effect, so its tile gets the fading spare copy.
        panel.Children.Add(EffectTile(new NegativeToPositiveEffect(), "NegativeToPositiveEffect", "Inverts every channel"));
        panel.Children.Add(EffectTile(new PixellatingEffect(), "PixellatingEffect", "Quantises to blocks"));
        panel.Children.Add(EffectTile(new TwirlEffect(), "TwirlEffect", "Rotates around the centre"));
        panel.Children.Add(EffectTile(new BandsEffect(), "BandsEffect", "Posterises into bands"));
        panel.Children.Add(EffectTile(new WaterRippleEffect(), "WaterRippleEffect", "Concentric ripple distortion"));
        panel.Children.Add(EffectTile(new WaterWaveEffect(), "WaterWaveEffect", "Sine displacement"));
        panel.Children.Add(EffectTile(new RainFloorEffect(), "RainFloorEffect", "Falling-rain distortion"));
        panel.Children.Add(EffectTile(new GlowingEdgesEffect(), "GlowingEdgesEffect", "Outlines what it finds"));
        panel.Children.Add(EffectTile(new KaleidoscopeEffect(), "KaleidoscopeEffect", "Folds into mirrored wedges"));
        panel.Children.Add(EffectTile(new ChromaticSplitEffect(), "ChromaticSplitEffect", "Radial colour fringing"));
        panel.Children.Add(EffectTile(new RadialBlurEffect(), "RadialBlurEffect", "Twelve-tap zoom streak"));
        panel.Children.Add(EffectTile(new VignetteEffect(), "VignetteEffect", "Lens falloff at the corners"));
        panel.Children.Add(EffectTile(new HexPixellateEffect(), "HexPixellateEffect", "Hexagonal mosaic"));
        panel.Children.Add(EffectTile(new DuotoneEffect(), "DuotoneEffect", "Brightness onto two colours"));
        panel.Children.Add(EffectTile(new HueRotateEffect(), "HueRotateEffect", "Turns the colour wheel"));
        panel.Children.Add(EffectTile(new BulgeEffect(), "BulgeEffect", "Lens bulge and pinch"));
        panel.Children.Add(EffectTile(new FrostedGlassEffect(), "FrostedGlassEffect", "Etched-glass scatter"));
        // The last tile. Its blend colour is animated by alpha only, so the wash fades in and out.
        panel.Children.Add(EffectTile(new ColorBlendEffect(), "ColorBlendEffect", "Washes a colour over the input"));

        return stage;
    }

    /// <summary>
    /// Builds one gallery tile: a 300 by 170 grid holding one or two sample copies, with the effect
    /// on the top copy and either the effect's own properties animated or the copy's opacity faded.
    /// </summary>
    private static UIElement EffectTile(Effect? effect, string caption, string detail)
    {
        // The same size as EffectSample, so stacked copies cover each other exactly.
        var host = new Grid { Width = 300, Height = 170 };

        // The effect counts as animated only when AnimateEffect finds a property to drive. A null
        // effect is neither animated nor spare.
        var animated = effect != null && AnimateEffect(effect, host);
        // Spare means an effect with nothing to animate, which gets the fade treatment instead.
        var spare = effect != null && !animated;

        // An effect with no property to animate fades in and out over an unaffected copy
        // of the sample, so the tile still shows what the effect does.
        if (spare)
            host.Children.Add(EffectSample());

        // The effect goes on the top copy. With a spare copy underneath, fading this one shows the
        // effect coming and going.
        var sample = EffectSample();
        // A null effect is assigned as null, which leaves the sample unaffected.
        sample.Effect = effect;
        // It is added after any spare copy, so it sits above it in the grid.
        host.Children.Add(sample);

        if (spare)
        {
            // Runs from 0 to 1 over 1.6 seconds and then back, so one full fade in and out takes
            // 3.2 seconds.
            var fade = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(1.6)))
            {
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };

            // Only the effect copy fades from 0 to 1 and back, over 1.6 s each way.
            AnimateWhileShown(host, sample, UIElement.OpacityProperty, fade);
        }

        // The grid is wrapped with the effect's type name as caption and the short note as detail.
        return DemoLayout.GalleryTile(host, caption, detail);
    }

    /// <summary>
    /// The shared sample: a photograph cropped to 300 by 170, or an accent tile when the photo is
    /// missing, with a large bold word centred over it.
    /// </summary>
    private static Grid EffectSample()
    {
        // ClipToBounds crops the UniformToFill photo to the grid's size.
        var grid = new Grid { Width = 300, Height = 170, ClipToBounds = true };

        var photo = DemoTheme.Photograph("nebula");
        // The fallback tile has empty text because the centred word added below already labels the
        // sample.
        if (photo != null)
            grid.Children.Add(new Image { Source = photo, Stretch = Stretch.UniformToFill });
        else
            grid.Children.Add(DemoLayout.Tile(string.Empty, DemoTheme.AccentColour, 300, 170));

        // Added last, so it renders over the picture or the fallback tile.
        grid.Children.Add(new TextBlock
        {
            Text = "Hypernova",
            FontSize = 30,
            FontWeight = FontWeights.Bold,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
        });

        return grid;
    }

    // Drives the effect's own properties. Returns false for effects with nothing to
    // animate, leaving them at their defaults.
    private static bool AnimateEffect(Effect effect, FrameworkElement host)
    {
        // Each sweep covers its duration in one direction and then reverses, so a full cycle takes
        // 6 seconds for slow and 4 seconds for quick.
        var slow = new Duration(TimeSpan.FromSeconds(3));
        var quick = new Duration(TimeSpan.FromSeconds(2));

        // Each case tests the effect's type, starts its animations through AnimateWhileShown on
        // the host and returns true. The first matching case ends the method.
        if (effect is ColorToBlackAndWhiteEffect monochrome)
        {
            // DesaturationFactor runs from 0 to 1 and back.
            AnimateWhileShown(host, monochrome, ColorToBlackAndWhiteEffect.DesaturationFactorProperty, Sweep(0, 1, quick));
            return true;
        }

        if (effect is PixellatingEffect pixellate)
        {
            // These pixel counts are float properties, so they need a SingleAnimation. They run
            // from 160 blocks down to 14 and back.
            AnimateWhileShown(host, pixellate, PixellatingEffect.HorizontalPixelCountsProperty, SweepSingle(160, 14, slow));
            // Both axes use the same counts, so the blocks change evenly in both directions.
            AnimateWhileShown(host, pixellate, PixellatingEffect.VerticalPixelCountsProperty, SweepSingle(160, 14, slow));
            return true;
        }

        if (effect is TwirlEffect twirl)
        {
            // Angle runs from 0 to 6 and back, 3 seconds each way.
            AnimateWhileShown(host, twirl, TwirlEffect.AngleProperty, Sweep(0, 6, slow));
            return true;
        }

        if (effect is BandsEffect bands)
        {
            // BandIntensity runs from 0 to 1 and back over the quick duration.
            AnimateWhileShown(host, bands, BandsEffect.BandIntensityProperty, Sweep(0, 1, quick));
            return true;
        }

        if (effect is WaterRippleEffect ripple)
        {
            // The ripple centre moves across the middle line from the left edge (0) to the right
            // edge (1), in relative coordinates.
            var moving = new PointAnimation(new Point(0, 0.5), new Point(1, 0.5), slow)
            {
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };

            // CenterXY is a Point property, which is why this case uses a PointAnimation instead
            // of Sweep.
            AnimateWhileShown(host, ripple, WaterRippleEffect.CenterXYProperty, moving);
            return true;
        }

        if (effect is WaterWaveEffect wave)
        {
            // WaveFactor only goes up to 0.06, a small displacement.
            AnimateWhileShown(host, wave, WaterWaveEffect.WaveFactorProperty, Sweep(0, 0.06, quick));
            return true;
        }

        if (effect is RainFloorEffect rain)
        {
            // The rain activity factor runs from 0 to 1 over the slow duration.
            AnimateWhileShown(host, rain, RainFloorEffect.RainFloorActivityFactorProperty, Sweep(0, 1.0, slow));
            return true;
        }

        if (effect is GlowingEdgesEffect glow)
        {
            // Set once, before the animation starts. Only the intensity moves.
            glow.EdgeColor = DemoTheme.WarningColour;
            // Edge intensity runs from 0 to 3 and back.
            AnimateWhileShown(host, glow, GlowingEdgesEffect.EdgeIntensityProperty, Sweep(0, 3, quick));
            return true;
        }

        if (effect is KaleidoscopeEffect kaleidoscope)
        {
            // 6.2831853 is 2π, so one sweep turns the wedges through a full circle.
            AnimateWhileShown(host, kaleidoscope, KaleidoscopeEffect.RotationProperty, Sweep(0, 6.2831853, slow));
            return true;
        }

        if (effect is ChromaticSplitEffect chromatic)
        {
            // Displacement runs from 0 to 0.12 and back.
            AnimateWhileShown(host, chromatic, ChromaticSplitEffect.DisplacementProperty, Sweep(0, 0.12, quick));
            return true;
        }

        if (effect is RadialBlurEffect blur)
        {
            // Blur amount runs from 0 to 0.45 and back.
            AnimateWhileShown(host, blur, RadialBlurEffect.BlurAmountProperty, Sweep(0, 0.45, quick));
            return true;
        }

        if (effect is VignetteEffect vignette)
        {
            // Vignette amount runs from 0 to 0.9, so the corners never go fully to the falloff's
            // maximum of 1.
            AnimateWhileShown(host, vignette, VignetteEffect.AmountProperty, Sweep(0, 0.9, quick));
            return true;
        }

        if (effect is HexPixellateEffect hex)
        {
            // This sweep starts above zero, at 0.006, and grows to 0.07.
            AnimateWhileShown(host, hex, HexPixellateEffect.HexSizeProperty, Sweep(0.006, 0.07, slow));
            return true;
        }

        if (effect is DuotoneEffect duotone)
        {
            // Strength runs from 0 to 1, from the untouched picture to the full duotone.
            AnimateWhileShown(host, duotone, DuotoneEffect.StrengthProperty, Sweep(0, 1, quick));
            return true;
        }

        if (effect is HueRotateEffect hue)
        {
            // A sweep to 2π takes the hue round the whole wheel and back.
            AnimateWhileShown(host, hue, HueRotateEffect.AngleProperty, Sweep(0, 6.2831853, slow));
            return true;
        }

        if (effect is BulgeEffect bulge)
        {
            // Runs from a pinch (negative) to a bulge (positive) and back through zero.
            AnimateWhileShown(host, bulge, BulgeEffect.AmountProperty, Sweep(-0.6, 0.8, slow));
            // The range is not symmetric: the bulge reaches 0.8 while the pinch only reaches 0.6.
            return true;
        }

        if (effect is FrostedGlassEffect frosted)
        {
            AnimateWhileShown(host, frosted, FrostedGlassEffect.FrostinessProperty, Sweep(0, 0.03, quick));
            // Frostiness only goes up to 0.03.
            return true;
        }

        if (effect is ColorBlendEffect blend)
        {
            // Only alpha changes, from 0 to 200. The wash fades in and out in one colour.
            AnimateWhileShown(host, blend, ColorBlendEffect.BlendColorProperty, SweepColour(Color.FromArgb(0, 0xFF, 0xD6, 0x7A), Color.FromArgb(200, 0xFF, 0xD6, 0x7A), quick));
            return true;
        }

        // No case names NegativeToPositiveEffect, so that gallery tile gets here and takes the
        // fade instead. A false return leaves the effect's properties untouched.
        return false;
    }

    /// <summary>
    /// All three sweep helpers run forward, then back, forever. The stated duration covers one
    /// direction only.
    /// </summary>
    private static DoubleAnimation Sweep(double from, double to, Duration duration) =>
        new(from, to, duration) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever };

    /// <summary>
    /// The same forward, back and repeat pattern as Sweep, for float properties, with the ends
    /// passed as float.
    /// </summary>
    private static SingleAnimation SweepSingle(float from, float to, Duration duration) =>
        new(from, to, duration) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever };

    /// <summary>
    /// The same pattern for Color properties. ColorAnimation blends each channel, including alpha,
    /// between the two colours.
    /// </summary>
    private static ColorAnimation SweepColour(Color from, Color to, Duration duration) =>
        new(from, to, duration) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever };

    // Runs the animation while the element is loaded and stops it when it is unloaded.
    private static void AnimateWhileShown(FrameworkElement shown, IAnimatable target, DependencyProperty property, AnimationTimeline animation)
    {
        // The same animation object is started again on every Loaded, so a page that is shown
        // again resumes its motion.
        shown.Loaded += (_, _) => target.BeginAnimation(property, animation);
        // Passing null removes the animation, so an unloaded page does not keep running shader
        // animations.
        shown.Unloaded += (_, _) => target.BeginAnimation(property, null);
    }

    // Carousel
    private static UIElement CarouselPage()
    {
        var stage = DemoLayout.Stage("Carousel - items arranged in a ring in 3D", out var stageHost, out var panel);

        // The item dimension follows the photographs' aspect ratio.
        var carousel = new Carousel
        {
            Height = 480,
            ItemDimension = new Size(280, 200),
            DistanceFromCentreToUser = 1.02,
            GapBetweenItems = 1.54,
            GapBetweenCurrentDisplayFrontItemAndOthers = 0,
            ItemRenderAngle = 0,
            IsReflectionRenderingEnabled = true,
            CarouselViewport3DAmbientLightColor = Colors.White,
        };

        // Each row pairs a photograph name for DemoTheme.Photograph with the caption drawn over
        // it.
        var slides = new[,]
        {
            { "nebula", "Nebula" },
            { "dusk-ridges", "Ridge lines" },
            { "aurora", "Aurora" },
            { "dusk-sea", "Still water" },
            { "bokeh", "Bokeh" },
            { "contours", "Contours" },
        };

        // GetLength(0) is the number of rows, 6, so six slides are added, each 280 by 200 to match
        // ItemDimension.
        for (var i = 0; i < slides.GetLength(0); i++)
            carousel.Items.Add(Slide(slides[i, 0], slides[i, 1], 280, 200));

        // The first photograph starts at the front.
        carousel.SelectedIndex = 0;
        stageHost.Child = carousel;

        DemoLayout.Section(panel, "Geometry");
        // The slider runs from 0.2 to 3.0 and starts at 1.02, as in the initializer.
        DemoLayout.Slider(panel, "DistanceFromCentreToUser", 0.2, 3.0, 1.02, v => carousel.DistanceFromCentreToUser = v);
        DemoLayout.Slider(panel, "GapBetweenItems", 0.2, 4.0, 1.54, v => carousel.GapBetweenItems = v);
        DemoLayout.Slider(panel, "GapBetweenCurrentDisplayFrontItemAndOthers", 0, 12, 0, v => carousel.GapBetweenCurrentDisplayFrontItemAndOthers = v);
        // Starts from the carousel's current angle, which is the 0 set above.
        DemoLayout.Slider(panel, "ItemRenderAngle", 0, 360, carousel.ItemRenderAngle, v => carousel.ItemRenderAngle = v);

        DemoLayout.Section(panel, "Rendering");
        // Reflections start on, matching the initializer.
        DemoLayout.Check(panel, "IsReflectionRenderingEnabled", true, v => carousel.IsReflectionRenderingEnabled = v);

        DemoLayout.Section(panel, "Rotation");
        // Wraps from the last item to the first. With six items, index 5 goes to (5 + 1) % 6 = 0.
        DemoLayout.Action(panel, "Next item", () => carousel.SelectedIndex = (carousel.SelectedIndex + 1) % carousel.Items.Count);
        // Count is added before taking the modulo so the result never goes negative. From index 0
        // with six items, (0 + 6 - 1) % 6 = 5.
        DemoLayout.Action(panel, "Previous item", () => carousel.SelectedIndex = (carousel.SelectedIndex + carousel.Items.Count - 1) % carousel.Items.Count);

        return stage;
    }

    // CircularPanel
    private static UIElement CircularPanelPage()
    {
        var stage = DemoLayout.Stage("CircularPanel", out var stageHost, out var panel);

        // A 480 by 480 square. RenderAngle 0 matches the RenderAngle slider's start.
        var circular = new CircularPanel { Width = 480, Height = 480, RenderAngle = 0 };
        // Eight colours, with violet used twice, in second and last place. The array length sets
        // how many tiles go round the ring.
        var hues = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour, DemoTheme.DangerColour, DemoTheme.AccentDeepColour, DemoTheme.VioletColour };

        // Tiles are labelled 1 to 8 from the zero-based index, each 64 by 64.
        for (var i = 0; i < hues.Length; i++)
            circular.Children.Add(DemoLayout.Tile((i + 1).ToString(), hues[i], 64, 64));

        stageHost.Child = circular;

        DemoLayout.Section(panel, "Ring");
        DemoLayout.Slider(panel, "RenderAngle", 0, 360, 0, v => circular.RenderAngle = v);
        // These two sliders start from the panel's own defaults, since the initializer does not
        // set them.
        DemoLayout.Slider(panel, "ItemsClosenessFactor", 0.2, 3.0, circular.ItemsClosenessFactor, v => circular.ItemsClosenessFactor = v);
        DemoLayout.Slider(panel, "ItemsGapAngleFactor", 0, 10, circular.ItemsGapAngleFactor, v => circular.ItemsGapAngleFactor = v);

        return stage;
    }

    // BinarySlideShow -- seven photographs cycled with a pixel-shader transition
    private static UIElement SlideShowPage()
    {
        var stage = DemoLayout.Stage("BinarySlideShow", out var stageHost, out var panel);

        // Fade and 2600 are also the starting values of the transition picker and interval slider
        // below.
        var show = new BinarySlideShow
        {
            Width = 700,
            Height = 440,
            SlideTransitionEffect = SlideTransitionEffect.Fade,
            SlideTransitionTimerInterval = 2600,
            StartSlideShowOnceInstantiated = true,
            HorizontalAlignment = HorizontalAlignment.Left,
        };

        // Seven rows, one more than the carousel, adding the "prism" photograph.
        var slides = new[,]
        {
            { "dusk-ridges", "Ridge lines at dusk" },
            { "aurora", "Aurora over a star field" },
            { "dusk-sea", "Still water, sun breaking across it" },
            { "nebula", "A warped fractal cloud" },
            { "contours", "A field drawn as contour lines" },
            { "bokeh", "Defocused highlights" },
            { "prism", "White light through a wedge" },
        };

        // Each slide is wrapped in a BinarySlideShowItem and sized to the show's 700 by 440.
        for (var i = 0; i < slides.GetLength(0); i++)
            show.Slides.Add(new BinarySlideShowItem { Content = Slide(slides[i, 0], slides[i, 1], 700, 440) });

        stageHost.Child = show;

        DemoLayout.Section(panel, "Transition");
        // The picker starts on the literal "Fade", which has to name the effect set in the
        // initializer for the two to agree.
        DemoLayout.EnumPicker(panel, "SlideTransitionEffect", typeof(SlideTransitionEffect), "Fade",
            v => show.SlideTransitionEffect = (SlideTransitionEffect)v);
        // The interval slider runs from 800 to 8000 and starts at 2600.
        DemoLayout.Slider(panel, "SlideTransitionTimerInterval", 800, 8000, 2600, v => show.SlideTransitionTimerInterval = v);

        DemoLayout.Section(panel, "Transport");
        // IsPaused and IsStopped are separate flags, each with its own checkbox starting false.
        DemoLayout.Check(panel, "IsPaused", false, v => show.IsPaused = v);
        DemoLayout.Check(panel, "IsStopped", false, v => show.IsStopped = v);

        return stage;
    }

    // One photograph with its caption over it; the overlay keeps the caption
    // readable whatever colour the picture is behind it.
    private static UIElement Slide(string picture, string caption, double width, double height)
    {
        // The caller supplies width and height, so the carousel and the slide show each get slides
        // of their own size. ClipToBounds crops the UniformToFill photo to that size.
        var grid = new Grid { Width = width, Height = height, ClipToBounds = true };
        var photo = DemoTheme.Photograph(picture);

        // A missing photo leaves only the caption band on an empty grid.
        if (photo != null)
            grid.Children.Add(new Image { Source = photo, Stretch = Stretch.UniformToFill });

        // The same transparent-to-dark band as the flip panel face, with more padding for the
        // larger slides.
        grid.Children.Add(new Border
        {
            VerticalAlignment = VerticalAlignment.Bottom,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Background = new LinearGradientBrush(Color.FromArgb(0, 0, 0, 0), Color.FromArgb(200, 0, 0, 0), 90),
            Padding = new Thickness(24, 40, 24, 18),
            Child = new TextBlock
            {
                Text = caption,
                Foreground = Brushes.White,
                FontSize = 19,
                FontWeight = FontWeights.SemiBold,
            },
        });

        return grid;
    }

    // Very large content -- a survey photograph, so there is something to zoom into
    private static UIElement ZoomAndPan()
    {
        var stage = DemoLayout.Stage(
            "ZoomPanControl - drag to pan, roll the wheel to zoom",
            out var stageHost, out var panel);

        // The content is a fixed 3200 by 2000 grid, giving the zoom room to work.
        var content = new Grid { Width = 3200, Height = 2000 };
        var survey = DemoTheme.Photograph("zoom-survey");

        // Stretch.Fill forces the photograph to exactly 3200 by 2000 whatever its own proportions.
        // When it cannot be loaded, a red tile of the same size with a message takes its place.
        if (survey != null)
            content.Children.Add(new Image { Source = survey, Stretch = Stretch.Fill });
        else
            content.Children.Add(DemoLayout.Tile("zoom-survey could not be loaded", DemoTheme.DangerColour, 3200, 2000));

        // ZoomStep, ZoomMinimumDepth and ZoomMaximumDepth start at the same values as their
        // sliders, and the two flags start true like their checkboxes.
        var zoom = new Dorralor.WPF.Controls.ContentControls.ZoomPanControl
        {
            IsPanningEnabled = true,
            IsInitialViewFitted = true,
            ZoomStep = 0.15,
            ZoomMinimumDepth = 0.15,
            ZoomMaximumDepth = 6.0,
            IsAutomaticZoomingoutByKeypressEnabled = true,
            Content = content,
        };

        stageHost.Child = zoom;

        DemoLayout.Section(panel, "Zoom");
        DemoLayout.Action(panel, "Show the whole sheet", () => zoom.ResetView());
        DemoLayout.Slider(panel, "ZoomStep", 0.05, 1.0, 0.15, v => zoom.ZoomStep = v);
        DemoLayout.Slider(panel, "ZoomMaximumDepth", 1.0, 20.0, 6.0, v => zoom.ZoomMaximumDepth = v);
        // The minimum's range stops at 1.0, where the maximum's range begins, so these sliders
        // cannot set the minimum above the maximum.
        DemoLayout.Slider(panel, "ZoomMinimumDepth", 0.1, 1.0, 0.15, v => zoom.ZoomMinimumDepth = v);
        DemoLayout.Check(panel, "IsPanningEnabled", true, v => zoom.IsPanningEnabled = v);
        // ResetView runs right after the flag changes, so the view is reset as soon as the setting
        // is toggled.
        DemoLayout.Check(panel, "IsInitialViewFitted", true, v =>
        {
            zoom.IsInitialViewFitted = v;
            zoom.ResetView();
        });
        DemoLayout.Check(panel, "IsAutomaticZoomingoutByKeypressEnabled", true, v => zoom.IsAutomaticZoomingoutByKeypressEnabled = v);

        return stage;
    }

    /// <summary>
    /// Org chart page. It builds and renders the tree, selects the root, then wires many appearance
    /// options, some of which need RenderTree again.
    /// </summary>
    private static UIElement OrganisationTreePage()
    {
        var stage = DemoLayout.Stage(
            "OrganizedTree - an organisation chart from a node hierarchy",
            out var stageHost,
            out var panel);

        // The spacings of 24 and 90 and the line thickness of 2 are also the starting values of
        // their sliders below.
        var tree = new OrganizedTree
        {
            SpacingBetweenSiblingNodes = 24,
            SpacingBetweenChildNodeToParent = 90,
            ConnectingLineBrush = new SolidColorBrush(DemoTheme.AccentColour),
            ConnectingLineThickness = 2,
            IsCollapseExpandOfNodesEnabled = true,

            BorderThickness = new Thickness(0),
            Margin = new Thickness(12),
        };

        // Set after the initializer. These match the starting state of the options further down:
        // Curved style, ports shown, white port outline and violet chevrons.
        tree.ConnectorStyle = ConnectorStyle.Curved;
        tree.ShowConnectorPorts = true;
        // SwatchBrush makes a new brush on each call, so no two properties share one instance.
        tree.ConnectorPortStrokeBrush = SwatchBrush(Swatch.White);
        tree.ConnectorPortStrokeThickness = 2;
        tree.ConnectorChevronBrush = SwatchBrush(Swatch.Violet);

        // Order matters here. The nodes are assigned first, then the tree is rendered, and only
        // then is the root selected, so the selection refers to a node in the drawn tree.
        var chief = CompanyHierarchy(false);
        // Set before the nodes are assigned, in Amber, which is also the name the path highlight
        // picker starts on.
        tree.PathHighlightBrush = SwatchBrush(Swatch.Amber);
        tree.Nodes = new List<OrganizedTreeNode> { chief };
        tree.RenderTree();
        tree.SelectedNode = chief;

        // Scroll bars on both axes, because the chart's size depends on the node set, the spacings
        // and the zoom factor.
        stageHost.Child = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            Content = tree,
        };

        DemoLayout.Section(panel, "Layout");
        // The picker starts from the tree's current layout direction.
        DemoLayout.EnumPicker(panel, "TreeLayoutDirection", typeof(TreeLayoutDirection), tree.TreeLayoutDirection.ToString(),
            v =>
            {
                tree.TreeLayoutDirection = (TreeLayoutDirection)v;
                // Changing layout or spacing needs an explicit RenderTree call. The other settings
                // on this page are applied without one.
                tree.RenderTree();
            });
        // Each spacing slider sets the value and then calls RenderTree straight away.
        DemoLayout.Slider(panel, "SpacingBetweenSiblingNodes", 0, 80, 24, v => { tree.SpacingBetweenSiblingNodes = v; tree.RenderTree(); });
        DemoLayout.Slider(panel, "SpacingBetweenChildNodeToParent", 16, 160, 90, v => { tree.SpacingBetweenChildNodeToParent = v; tree.RenderTree(); });

        DemoLayout.Section(panel, "Zoom and navigation");
        // Slider returns the Slider it created, kept here so the value-changed handler below can
        // move it. Its maximum is 2.0, and the handler passes at most that value.
        var zoomSlider = DemoLayout.Slider(panel, "ZoomFactor (or Ctrl + mouse wheel)", 0.1, 2.0, 1.0, v => tree.ZoomFactor = v);
        // Keeps the slider in step when ZoomFactor changes from Ctrl + mouse wheel or ZoomToFit.
        DependencyPropertyDescriptor
            .FromProperty(OrganizedTree.ZoomFactorProperty, typeof(OrganizedTree))
            .AddValueChanged(tree, (_, _) => zoomSlider.Value = Math.Min(zoomSlider.Maximum, tree.ZoomFactor));
        // Starts true, so Ctrl + mouse wheel zoom is on from the start.
        DemoLayout.Check(panel, "IsMouseWheelZoomEnabled", true, v => tree.IsMouseWheelZoomEnabled = v);
        DemoLayout.Action(panel, "ZoomToFit()", () => tree.ZoomToFit());
        // Centres on whichever node is selected when the action runs.
        DemoLayout.Action(panel, "CenterOnNode(SelectedNode)", () => tree.CenterOnNode(tree.SelectedNode));

        DemoLayout.Section(panel, "Animation and highlight");
        DemoLayout.Check(panel, "IsCollapseExpandAnimated", true, v => tree.IsCollapseExpandAnimated = v);
        // The duration runs from 0 to 800 milliseconds and starts at 220.
        DemoLayout.Slider(panel, "CollapseExpandAnimationDuration (ms)", 0, 800, 220, v => tree.CollapseExpandAnimationDuration = v);
        DemoLayout.Check(panel, "IsPathToRootHighlighted", true, v => tree.IsPathToRootHighlighted = v);
        // Starts on Amber, the brush set before the nodes were assigned.
        DemoLayout.EnumPicker(panel, "PathHighlightBrush", typeof(Swatch), Swatch.Amber.ToString(), v => tree.PathHighlightBrush = SwatchBrush((Swatch)v));

        DemoLayout.Section(panel, "Connecting lines");
        DemoLayout.Check(panel, "IsShowConnectingLines", true, v => tree.IsShowConnectingLines = v);
        DemoLayout.Slider(panel, "ConnectingLineThickness", 1, 6, 2, v => tree.ConnectingLineThickness = v);
        // Starts on Blue, whose brush is the accent colour, the same colour the initializer gave
        // the lines.
        DemoLayout.EnumPicker(panel, "ConnectingLineBrush", typeof(Swatch), Swatch.Blue.ToString(), v => tree.ConnectingLineBrush = SwatchBrush((Swatch)v));
        DemoLayout.Check(panel, "Dashed (ConnectingLineStrokeDashArray)", false, v =>
        {
            // A {1, 0} dash array is one unit drawn and no gap, which gives a solid line. The tree
            // is redrawn so the lines pick up the new array.
            tree.ConnectingLineStrokeDashArray = v ? new DoubleCollection { 3, 2 } : new DoubleCollection { 1, 0 };
            tree.RenderTree();
        });

        DemoLayout.Section(panel, "Connector style");
        // Declared before the picker so the picker's callback can capture it. The slider is
        // created just below, before any selection can be made.
        Slider? cornerRadius = null;
        // The picker starts on Curved, the style set above, so the corner radius slider starts
        // disabled.
        DemoLayout.EnumPicker(panel, "ConnectorStyle", typeof(ConnectorStyle), tree.ConnectorStyle.ToString(),
            v =>
            {
                tree.ConnectorStyle = (ConnectorStyle)v;
                // The corner radius only applies to RoundedElbow, so the slider is enabled only
                // for that style.
                cornerRadius!.IsEnabled = tree.ConnectorStyle == ConnectorStyle.RoundedElbow;
            });
        // The radius runs from 0 to 20 and starts at 10.
        cornerRadius = DemoLayout.Slider(panel, "ConnectorCornerRadius (RoundedElbow)", 0, 20, 10, v => tree.ConnectorCornerRadius = v);
        // Sets the starting enabled state, since the picker callback has not run yet.
        cornerRadius.IsEnabled = tree.ConnectorStyle == ConnectorStyle.RoundedElbow;

        DemoLayout.Section(panel, "Ports");
        DemoLayout.Check(panel, "ShowConnectorPorts", true, v => tree.ShowConnectorPorts = v);
        // Port size runs from 5 to 16 and starts at 9.
        DemoLayout.Slider(panel, "ConnectorPortSize", 5, 16, 9, v => tree.ConnectorPortSize = v);
        DemoLayout.EnumPicker(panel, "ConnectorPortBrush", typeof(Swatch), Swatch.Blue.ToString(), v => tree.ConnectorPortBrush = SwatchBrush((Swatch)v));
        DemoLayout.Slider(panel, "ConnectorPortStrokeThickness", 0, 4, 2, v => tree.ConnectorPortStrokeThickness = v);
        // Starts on White, matching the port outline brush set above.
        DemoLayout.EnumPicker(panel, "ConnectorPortStrokeBrush", typeof(Swatch), Swatch.White.ToString(),
            v => tree.ConnectorPortStrokeBrush = SwatchBrush((Swatch)v));

        DemoLayout.Section(panel, "Arrows and chevrons");
        // Arrows start off.
        DemoLayout.Check(panel, "ShowConnectorArrows", false, v => tree.ShowConnectorArrows = v);
        DemoLayout.EnumPicker(panel, "ConnectorArrowBrush", typeof(Swatch), Swatch.Blue.ToString(), v => tree.ConnectorArrowBrush = SwatchBrush((Swatch)v));
        // The picker starts from the tree's current chevron style.
        DemoLayout.EnumPicker(panel, "ConnectorChevrons", typeof(ConnectorChevronStyle), tree.ConnectorChevrons.ToString(), v => tree.ConnectorChevrons = (ConnectorChevronStyle)v);
        DemoLayout.Slider(panel, "ConnectorChevronSize", 5, 16, 8, v => tree.ConnectorChevronSize = v);
        // Chevron thickness starts at 0.
        DemoLayout.Slider(panel, "ConnectorChevronThickness", 0, 5, 0, v => tree.ConnectorChevronThickness = v);
        // Starts on Violet, matching the chevron brush set above.
        DemoLayout.EnumPicker(panel, "ConnectorChevronBrush", typeof(Swatch), Swatch.Violet.ToString(), v => tree.ConnectorChevronBrush = SwatchBrush((Swatch)v));

        DemoLayout.Section(panel, "Nodes and selection");
        // Small wrapped text that follows the selection.
        var selected = new TextBlock { FontSize = DemoTheme.SmallSize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 10) };
        // The root was selected before this text existed, so its first text is set by hand here
        // rather than by the handler below.
        selected.Text = "Selected: Alex Morgan. Click a card, or use the arrow keys; Enter collapses or expands.";
        panel.Children.Add(selected);
        // The new value is null when the selection is cleared.
        tree.SelectedNodeChanged += (_, e) => selected.Text = e.NewValue == null ? "Selected: none." : $"Selected: {e.NewValue.Title}. Click a card, or use the arrow keys; Enter collapses or expands.";

        // Starts false because the tree was first built with CompanyHierarchy(false).
        DemoLayout.Check(panel, "Custom node elements (NodeElement)", false, v =>
        {
            // A fresh hierarchy is built, because the node objects carry either built-in or custom
            // cards and cannot switch between them.
            var root = CompanyHierarchy(v);
            // The new list replaces the old nodes, and RenderTree has to run before the root is
            // selected, the same order as at page start.
            tree.Nodes = new List<OrganizedTreeNode> { root };
            tree.RenderTree();
            // Reselecting the root keeps the "Selected" text in step with the new node set.
            tree.SelectedNode = root;
        });
        DemoLayout.Check(panel, "IsNodeSelectionEnabled", true, v => tree.IsNodeSelectionEnabled = v);
        // Starts on Blue, the accent colour.
        DemoLayout.EnumPicker(panel, "NodeSelectionBrush", typeof(Swatch), Swatch.Blue.ToString(), v => tree.NodeSelectionBrush = SwatchBrush((Swatch)v));
        // Selection thickness runs from 1 to 4 and starts at 2.
        DemoLayout.Slider(panel, "NodeSelectionThickness", 1, 4, 2, v => tree.NodeSelectionThickness = v);
        DemoLayout.Check(panel, "IsNodeHoverEffectEnabled", true, v => tree.IsNodeHoverEffectEnabled = v);
        DemoLayout.Check(panel, "IsCollapseExpandOfNodesEnabled", true, v => tree.IsCollapseExpandOfNodesEnabled = v);

        DemoLayout.Section(panel, "Built-in node cards");
        // The card size sliders start at 180 by 58. The height of 58 is also what OrgNode reports
        // for custom cards.
        DemoLayout.Slider(panel, "NodeCardWidth", 120, 260, 180, v => tree.NodeCardWidth = v);
        DemoLayout.Slider(panel, "NodeCardHeight", 40, 90, 58, v => tree.NodeCardHeight = v);
        DemoLayout.Slider(panel, "NodeCardCornerRadius", 0, 24, 8, v => tree.NodeCardCornerRadius = v);
        DemoLayout.Check(panel, "ShowNodeCardAvatar", true, v => tree.ShowNodeCardAvatar = v);
        DemoLayout.Check(panel, "ShowNodeCardAccentStripe", true, v => tree.ShowNodeCardAccentStripe = v);
        DemoLayout.Check(panel, "ShowNodeCardShadow", true, v => tree.ShowNodeCardShadow = v);

        DemoLayout.Section(panel, "Collapse / expand buttons");
        // Button size runs from 14 to 34 and starts at 22.
        DemoLayout.Slider(panel, "ExpanderButtonSize", 14, 34, 22, v => tree.ExpanderButtonSize = v);
        DemoLayout.Slider(panel, "ExpanderButtonBorderThickness", 0, 5, 2, v => tree.ExpanderButtonBorderThickness = v);
        DemoLayout.EnumPicker(panel, "ExpanderButtonBorderBrush", typeof(Swatch), Swatch.Blue.ToString(), v => tree.ExpanderButtonBorderBrush = SwatchBrush((Swatch)v));
        DemoLayout.Check(panel, "ShowCollapsedChildCount", true, v => tree.ShowCollapsedChildCount = v);
        // The count badge brush starts on Red.
        DemoLayout.EnumPicker(panel, "CollapsedChildCountBrush", typeof(Swatch), Swatch.Red.ToString(), v => tree.CollapsedChildCountBrush = SwatchBrush((Swatch)v));

        return stage;
    }

    /// <summary>
    /// Any swatch without its own case, including Blue, falls back to the accent colour. Each call
    /// creates a new brush.
    /// </summary>
    private static Brush SwatchBrush(Swatch swatch) => swatch switch
    {
        Swatch.DeepBlue => new SolidColorBrush(DemoTheme.AccentDeepColour),
        Swatch.Violet => new SolidColorBrush(DemoTheme.VioletColour),
        Swatch.Teal => new SolidColorBrush(DemoTheme.TealColour),
        Swatch.Green => new SolidColorBrush(DemoTheme.SuccessColour),
        Swatch.Amber => new SolidColorBrush(DemoTheme.WarningColour),
        Swatch.Red => new SolidColorBrush(DemoTheme.DangerColour),
        Swatch.White => new SolidColorBrush(Colors.White),
        _ => new SolidColorBrush(DemoTheme.AccentColour),
    };

    // The sample organisation; with customElements every node carries its own card element,
    // otherwise the tree draws its built-in card.
    private static OrganizedTreeNode CompanyHierarchy(bool customElements)
    {
        // Root of the sample chart, coloured with the deep accent. Every node goes through Person
        // with the same customElements flag, so the whole tree uses one kind of card.
        var ceo = Person("Alex Morgan", "Chief Executive", DemoTheme.AccentDeepColour, customElements);
        var tech = Person("Priya Shah", "Technology", DemoTheme.VioletColour, customElements);
        var finance = Person("Tom Evans", "Finance", DemoTheme.TealColour, customElements);
        var operations = Person("Maria Lopez", "Operations", DemoTheme.SuccessColour, customElements);

        // Each department head gets its leaves before it is attached to the root. Three heads with
        // two, one and two leaves, plus the root, make nine nodes.
        tech.Children.Add(Person("Sam Lee", "Engineering", DemoTheme.VioletColour, customElements));
        tech.Children.Add(Person("Nina Brooks", "Design", DemoTheme.VioletColour, customElements));
        finance.Children.Add(Person("Owen Hart", "Accounts", DemoTheme.TealColour, customElements));
        operations.Children.Add(Person("Leah Kim", "Support", DemoTheme.SuccessColour, customElements));
        operations.Children.Add(Person("Raj Patel", "Logistics", DemoTheme.SuccessColour, customElements));

        // The three heads become the root's children in this order.
        ceo.Children.Add(tech);
        ceo.Children.Add(finance);
        ceo.Children.Add(operations);
        return ceo;
    }

    /// <summary>
    /// Builds one node. Without customElement it uses the constructor that takes name, role and
    /// accent, so the tree draws its built-in card. Otherwise the card element comes from OrgNode.
    /// </summary>
    private static OrganizedTreeNode Person(string name, string role, Color accent, bool customElement)
    {
        if (!customElement)
            return new OrganizedTreeNode(name, role, accent);

        var node = OrgNode(name, role, accent);
        // Title and Subtitle are set on custom-element nodes too, so the selection text can still
        // read the name.
        node.Title = name;
        node.Subtitle = role;
        return node;
    }

    // A rounded card with a coloured stripe down its left edge.
    private static OrganizedTreeNode OrgNode(string name, string role, Color accent)
    {
        // Name above role, with a left margin that clears the stripe.
        var text = new StackPanel { Margin = new Thickness(12, 8, 10, 8), VerticalAlignment = VerticalAlignment.Center };
        text.Children.Add(new TextBlock { Text = name, FontSize = DemoTheme.BodySize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnLight });
        text.Children.Add(new TextBlock { Text = role, FontSize = DemoTheme.SmallSize, Foreground = DemoTheme.MutedOnLight });

        // A DockPanel with the stripe docked left. The text, added last, fills the rest.
        var body = new DockPanel();
        // Only the left corners are rounded, 6 pixels like the card, so the stripe follows the
        // card's left edge.
        var stripe = new Border { Width = 5, Background = new SolidColorBrush(accent), CornerRadius = new CornerRadius(6, 0, 0, 6) };
        DockPanel.SetDock(stripe, Dock.Left);
        body.Children.Add(stripe);
        body.Children.Add(text);

        // The card has no fixed size. The 160 by 58 passed with it is the room the node claims in
        // the layout.
        var card = new Border
        {
            Background = Brushes.White,
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(6),
            Child = body
        };

        // The size tells the tree how much room each custom card needs in the layout.
        return new OrganizedTreeNode(card, new Size(160, 58));
    }

    /// <summary>
    /// Home page: a dark banner with title and intro text above a wrap of six statistic cards, all
    /// in a vertical scroll viewer.
    /// </summary>
    private static UIElement Overview()
    {
        // The same page margins as RibbonPage.
        var panel = new StackPanel { Margin = new Thickness(24, 0, 24, 22) };

        // Two fixed dark colours for the banner gradient, not theme colours.
        var banner = new Border
        {
            Background = DemoTheme.Gradient(Color.FromRgb(32, 38, 50), Color.FromRgb(20, 24, 33)),
            CornerRadius = new CornerRadius(12),
            Padding = new Thickness(34),
            Margin = new Thickness(0, 0, 0, 22)
        };
        var intro = new StackPanel();
        intro.Children.Add(new TextBlock { Text = "Hypernova for WPF", FontSize = 32, FontWeight = FontWeights.Bold, Foreground = DemoTheme.TextOnDark });
        // MaxWidth 900 stops the wrapped intro from running across very wide windows.
        intro.Children.Add(new TextBlock
        {
            Text = "Fifty-four controls - ribbon, carousel, tree list view, shader effects, containers and input. Every one loaded here from a NuGet package built from obfuscated release output, on the runtime named in the status bar.",
            FontSize = 16,
            Foreground = DemoTheme.MutedOnDark,
            TextWrapping = TextWrapping.Wrap,
            MaxWidth = 900,
            Margin = new Thickness(0, 14, 0, 0)
        });
        banner.Child = intro;
        panel.Children.Add(banner);

        // The WrapPanel puts as many 290-pixel cards on a row as fit.
        var stats = new WrapPanel();
        // The figures are literal strings. Nothing here counts them.
        stats.Children.Add(Stat("54", "controls", DemoTheme.AccentColour, "window-execute"));
        stats.Children.Add(Stat("151", "public types", DemoTheme.AccentDeepColour, "book_open-search"));
        stats.Children.Add(Stat("15", "ribbon skins", DemoTheme.TealColour, "application-share"));
        stats.Children.Add(Stat("12", "shader transitions", DemoTheme.SuccessColour, "history"));
        stats.Children.Add(Stat("4", "target frameworks", DemoTheme.WarningColour, "computers"));
        stats.Children.Add(Stat("87", "bundled icons", DemoTheme.DangerColour, "archive-execute"));
        panel.Children.Add(stats);

        return new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = panel };
    }

    /// <summary>
    /// One statistic card: an icon square on the left, value and caption on the right, 290 pixels
    /// wide.
    /// </summary>
    private static UIElement Stat(string value, string caption, Color accent, string icon)
    {
        var text = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        text.Children.Add(new TextBlock { Text = value, FontSize = 38, FontWeight = FontWeights.Bold, Foreground = new SolidColorBrush(accent) });
        text.Children.Add(new TextBlock { Text = caption, FontSize = DemoTheme.BodySize, Foreground = DemoTheme.MutedOnLight, Margin = new Thickness(0, 4, 0, 0) });

        var panel = new DockPanel();
        // The square's background is the accent at alpha 28 out of 255, a faint tint behind the
        // 40-pixel icon.
        var mark = new Border
        {
            Width = 64,
            Height = 64,
            CornerRadius = new CornerRadius(14),
            Background = new SolidColorBrush(Color.FromArgb(28, accent.R, accent.G, accent.B)),
            Margin = new Thickness(0, 0, 18, 0),
            VerticalAlignment = VerticalAlignment.Center,
            Child = new Image { Source = DemoTheme.Icon("48x48", icon), Width = 40, Height = 40 }
        };
        // Docked left, so the text added after it fills the rest.
        DockPanel.SetDock(mark, Dock.Left);
        panel.Children.Add(mark);
        panel.Children.Add(text);

        // The 20-pixel right and bottom margins space the cards in the wrap.
        return new Border
        {
            Width = 290,
            Background = DemoTheme.CardBackground,
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(10),
            Padding = DemoTheme.CardPadding,
            Margin = new Thickness(0, 0, 20, 20),
            Child = panel
        };
    }

    /// <summary>
    /// Ribbon page. It has no sample of its own, only prose, four feature tiles and a code listing.
    /// </summary>
    private static UIElement RibbonPage()
    {
        var panel = new StackPanel { Margin = new Thickness(24, 0, 24, 22) };

        panel.Children.Add(Prose(
            "The ribbon above is not a picture of a ribbon.",
            "Every tab you can click, the orb menu at the top left, the quick access toolbar, the skin list on the View tab and the contextual tab group are all BinaryRibbon controls, assembled in C# from the ribbon's object model. The navigation of this application is the demonstration."));

        panel.Children.Add(new TextBlock
        {
            Text = "Try these, in the View tab",
            FontSize = DemoTheme.HeadingSize,
            FontWeight = FontWeights.SemiBold,
            Foreground = DemoTheme.TextOnLight,
            Margin = new Thickness(2, 4, 0, 12),
        });
        // Four 300-pixel tiles that wrap when the page is narrow.
        var features = new WrapPanel { Margin = new Thickness(0, 0, 0, 8) };
        features.Children.Add(FeatureTile("application-share", "Skin", DemoTheme.TealColour, "Retheme the whole application from one static property, across fifteen built-in skins."));
        features.Children.Add(FeatureTile("window-execute", "Glass", DemoTheme.AccentColour, "Render the non-client area with glass where the operating system supports it."));
        features.Children.Add(FeatureTile("network_document", "Contextual tabs", DemoTheme.VioletColour, "Show and hide the coloured tab group Office uses for a selected object."));
        features.Children.Add(FeatureTile("application-add", "Minimise", DemoTheme.WarningColour, "Collapse the ribbon to its tab headers, and open it again with a click."));
        panel.Children.Add(features);

        // The code sample is one string with \n breaks, shown as-is in the monospace text of Code.
        panel.Children.Add(Code("How it was built",
            "var ribbon = new BinaryRibbonBarPanel { TitleText = Title, CanMinimize = true };\n" +
            "var tab    = new BinaryRibbonTabItem { HeaderText = \"Data\" };\n" +
            "var group  = new BinaryRibbonGroup  { TitleText = \"Data\" };\n" +
            "group.Controls.Add(new BinaryRibbonButton { Content = \"Tree list view\" });\n" +
            "tab.AvailableRibbonGroups.Add(group);\n" +
            "ribbon.Tabs.Add(tab);"));

        return new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = panel };
    }

    /// <summary>
    /// A 300-pixel card with a tinted icon square, a heading and wrapped text.
    /// </summary>
    private static UIElement FeatureTile(string icon, string title, Color accent, string text)
    {
        var body = new StackPanel();
        // The same alpha-28 tint as Stat, here a 56-pixel square around a 36-pixel icon.
        var mark = new Border
        {
            Width = 56,
            Height = 56,
            CornerRadius = new CornerRadius(12),
            HorizontalAlignment = HorizontalAlignment.Left,
            Background = new SolidColorBrush(Color.FromArgb(28, accent.R, accent.G, accent.B)),
            Child = new Image { Source = DemoTheme.Icon("48x48", icon), Width = 36, Height = 36 }
        };
        body.Children.Add(mark);
        body.Children.Add(new TextBlock { Text = title, FontSize = DemoTheme.HeadingSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnLight, Margin = new Thickness(0, 14, 0, 6) });
        body.Children.Add(new TextBlock { Text = text, FontSize = DemoTheme.BodySize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap });

        return new Border
        {
            Width = 300,
            Background = DemoTheme.CardBackground,
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(10),
            Padding = new Thickness(22),
            Margin = new Thickness(0, 0, 18, 18),
            Child = body
        };
    }

    /// <summary>
    /// A dark card with a title and a block of code text.
    /// </summary>
    private static UIElement Code(string title, string code)
    {
        var panel = new StackPanel();
        panel.Children.Add(new TextBlock { Text = title, FontSize = DemoTheme.HeadingSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnDark });
        // The font family string is a fallback list, and WPF uses the first family in it that is
        // available. LineHeight 22 fixes the spacing between code lines.
        panel.Children.Add(new TextBlock
        {
            Text = code,
            FontFamily = new FontFamily("Cascadia Mono, Consolas, Courier New"),
            FontSize = DemoTheme.BodySize,
            Foreground = new SolidColorBrush(Color.FromRgb(184, 212, 255)),
            Margin = new Thickness(0, 12, 0, 0),
            LineHeight = 22
        });

        return new Border
        {
            Background = DemoTheme.Stage,
            CornerRadius = new CornerRadius(10),
            Padding = new Thickness(24),
            Margin = new Thickness(0, 0, 0, 18),
            Child = panel
        };
    }

    /// <summary>
    /// A light card with a heading and wrapped body text.
    /// </summary>
    private static UIElement Prose(string title, string body)
    {
        var panel = new StackPanel();
        panel.Children.Add(new TextBlock { Text = title, FontSize = DemoTheme.HeadingSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnLight });
        panel.Children.Add(new TextBlock { Text = body, FontSize = DemoTheme.BodySize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 10, 0, 0), LineHeight = 22 });

        return new Border
        {
            Background = DemoTheme.CardBackground,
            BorderBrush = DemoTheme.CardBorder,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(10),
            Padding = new Thickness(24),
            Margin = new Thickness(0, 0, 0, 18),
            Child = panel
        };
    }

    // BinarySmartListBox -- eight items, each carrying its own icon, title and body,
    // with the selected one shown enlarged below the list.
    private static UIElement SmartListBoxPage()
    {
        var stage = DemoLayout.Stage("BinarySmartListBox", out var stageHost, out var panel);

        // The fixed height of 236 limits how many cards show at once. The drop-shadow flag and
        // softness of 10 match the options below.
        var list = new BinarySmartListBox
        {
            Height = 236,
            FontSize = DemoTheme.BodySize,
            Background = Brushes.White,
            BorderThickness = new Thickness(0),
            NavigationButtonHasDropShadow = true,
            NavigationButtonDropShadowColor = Color.FromRgb(20, 28, 42),
            NavigationButtonDropShadowSoftness = 10,
        };

        // Each row holds a title, an icon name in the 48x48 set and a body text.
        var entries = new[,]
        {
            { "Windows Forms controls", "computers", "Twenty-nine controls for Windows Forms, from editors and grids to a full window chrome, every one of them designer-aware." },
            { "WPF controls", "window-execute", "Twenty-five control assemblies for WPF, templated throughout and skinnable without touching a line of code." },
            { "Source licence", "document_color_green-add", "The complete source to every control, so nothing you ship depends on us still being here to fix it." },
            { "Perpetual runtime licence", "archive-execute", "Royalty-free distribution, for as long as the application lives. No seat count, no annual renewal." },
            { "Escrow deposit", "contract-to_mail", "The source lodged with an escrow agent, released to you on the conditions your own legal team sets." },
            { "Documentation site", "book_open-search", "Every public member documented and searchable, generated from the same XML comments the compiler reads." },
            { "Priority support", "comment-add", "Straight to the people who wrote the control. No tier one, and no ticket that closes itself after a week." },
            { "Designer integration", "application-add", "Toolbox icons, property categories and smart tags, so the controls behave like the ones in the box." },
        };

        // Eight accents for eight rows, with AccentColour first and last.
        var accents = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour, DemoTheme.AccentDeepColour, DemoTheme.DangerColour, DemoTheme.AccentColour };

        for (var i = 0; i < entries.GetLength(0); i++)
        {
            // With eight entries and eight accents, i % 8 is just i. The modulo only matters if
            // more rows are added.
            var accent = accents[i % accents.Length];

            // Content and ItemTitle both take the title string. The border and background tint use
            // the accent at alpha 90 and 26, and the title uses a darkened accent.
            list.Items.Add(new BinarySmartListBoxItem
            {
                Content = entries[i, 0],
                ItemTitle = entries[i, 0],
                ItemImage = DemoTheme.Icon("48x48", entries[i, 1]),
                BodyContent = entries[i, 2],
                ItemTitleBrush = new SolidColorBrush(DemoLayout.Darken(accent, 0.62)),
                ItemTitleFontSize = 16,
                ItemTitleFontWeight = FontWeights.SemiBold,
                ItemTitleTextMargin = new Thickness(2, 0, 0, 0),
                ItemBodyContentBrush = DemoTheme.MutedOnLight,
                BodyContentFontSize = 13,
                BodyContentMargin = new Thickness(10, 4, 6, 0),
                BodyContentMaximumWidthForOneLine = 268,
                ItemBorderBrush = new SolidColorBrush(Color.FromArgb(90, accent.R, accent.G, accent.B)),
                ItemBorderBackgroundBrush = DemoTheme.Gradient(Color.FromArgb(26, accent.R, accent.G, accent.B), Colors.White),
                ItemBorderThickness = 1,
                ItemBorderCornerRadius = new CornerRadius(10),
                ItemBorderMargin = new Thickness(10),
                ItemBorderPadding = new Thickness(18, 22, 18, 22),
                VerticalContentAlignment = VerticalAlignment.Top,
            });
        }

        // The selected item, shown at full size - the same content, just enlarged.
        var previewImage = new Image { Width = 64, Height = 64, VerticalAlignment = VerticalAlignment.Top };
        // The preview reuses the item's own image, title, title brush, body and border brush, at
        // larger font sizes.
        var previewTitle = new TextBlock { FontSize = DemoTheme.TitleSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnLight };
        var previewBody = new TextBlock { FontSize = DemoTheme.HeadingSize, Foreground = DemoTheme.MutedOnLight, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 6, 0, 0) };
        // The position line sits above the title.
        var previewPosition = new TextBlock { FontSize = DemoTheme.SmallSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.AccentDeep, Margin = new Thickness(0, 0, 0, 4) };

        var detail = new StackPanel { Margin = new Thickness(20, 0, 0, 0) };
        detail.Children.Add(previewPosition);
        detail.Children.Add(previewTitle);
        detail.Children.Add(previewBody);

        var showing = new DockPanel();
        DockPanel.SetDock(previewImage, Dock.Left);
        showing.Children.Add(previewImage);
        showing.Children.Add(detail);

        // Border brush and thickness stay unset until the first selection sets them.
        var preview = new Border
        {
            Background = Brushes.White,
            CornerRadius = new CornerRadius(12),
            Padding = new Thickness(26, 22, 26, 22),
            Margin = new Thickness(8, 16, 8, 0),
            VerticalAlignment = VerticalAlignment.Top,
            Child = showing,
        };

        // Runs on each selection change and copies the selected item's properties into the preview
        // elements, which keep no reference to the item.
        list.SelectionChanged += (_, _) =>
        {
            // Returns early when nothing is selected, for example while the selection is cleared,
            // and the preview keeps its last item.
            if (list.SelectedItem is not BinarySmartListBoxItem item)
                return;

            previewImage.Source = item.ItemImage;
            previewTitle.Text = item.ItemTitle;
            previewTitle.Foreground = item.ItemTitleBrush;
            previewBody.Text = item.BodyContent;
            // One-based, for display: index 0 shows as "ITEM 1 OF 8".
            previewPosition.Text = $"ITEM {list.SelectedIndex + 1} OF {list.Items.Count}";

            // Only a 4-pixel bottom edge, in the item's accent border brush.
            preview.BorderBrush = item.ItemBorderBrush;
            preview.BorderThickness = new Thickness(0, 0, 0, 4);
        };
        // Set after the handler is attached, so the preview is filled for the first item from the
        // start.
        list.SelectedIndex = 0;

        // The DockPanel lays out children in the order they are added, so the order below decides
        // which edge each takes.
        var box = new DockPanel();
        var caption = new TextBlock { Text = "Eight items, four of them on screen. Move through them with the round buttons, the mouse wheel over the list, or the arrow keys; click a card to select it, and it is shown in full below the list.", FontSize = DemoTheme.BodySize, Foreground = DemoTheme.MutedOnDark, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(2, 12, 2, 0) };
        // The caption takes the bottom edge first.
        DockPanel.SetDock(caption, Dock.Bottom);
        // Docked ahead of the preview, which is added last and fills the remaining space.
        DockPanel.SetDock(list, Dock.Top);

        // Caption, then list, then preview. The last child fills what is left, which is the space
        // between the list and the caption.
        box.Children.Add(caption);
        box.Children.Add(list);
        box.Children.Add(preview);
        stageHost.Child = box;

        DemoLayout.Section(panel, "Navigation buttons");
        DemoLayout.Check(panel, "NavigationButtonHasDropShadow", true, v => list.NavigationButtonHasDropShadow = v);
        DemoLayout.Slider(panel, "NavigationButtonDropShadowSoftness", 0, 30, 10, v => list.NavigationButtonDropShadowSoftness = v);

        // Both pickers start from the list's current settings.
        DemoLayout.EnumPicker(panel, "NavigationOrientation", typeof(BinarySmartListBox.NavigationOrientationIs), list.NavigationOrientation.ToString(),
            v => list.NavigationOrientation = (BinarySmartListBox.NavigationOrientationIs)v);
        DemoLayout.EnumPicker(panel, "ControlAnimationType", typeof(BinarySmartListBox.ControlItemAnimationType), list.ControlAnimationType.ToString(),
            v => list.ControlAnimationType = (BinarySmartListBox.ControlItemAnimationType)v);

        DemoLayout.Section(panel, "About this page");
        panel.Children.Add(new TextBlock
        {
            Text = "A list box that pages through its items with its own navigation buttons. Each BinarySmartListBoxItem carries an icon, a title and a body, with their own brushes, fonts and margins, so a rich card needs no item template. Try the vertical orientation and the animation types.",
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnLight,
            TextWrapping = TextWrapping.Wrap
        });

        return stage;
    }

    // TabControl -- five tabs with close buttons and an add button after them.
    private static UIElement TabControlPage()
    {
        var stage = DemoLayout.Stage("TabControl", out var stageHost, out var panel);

        // Blended is the starting rendering mode, and the picker reads it back. The add button
        // starts visible, matching its checkbox.
        var tabs = new Dorralor.WPF.Controls.Containers.TabControl
        {
            Height = 380,
            FontSize = DemoTheme.BodySize,
            RenderingMode = TabControlRenderingMode.Blended,
            TabControlBackground = Brushes.White,
            TabStripBackground = new SolidColorBrush(Color.FromRgb(238, 241, 245)),
            CloseTabTooltipText = "Close this tab",
            AddNewTabItemTooltipText = "Add a tab",
            IsAddNewTabItemButtonVisible = true,
        };

        // (header, title, body)
        var pages = new[,]
        {
            { "Overview", "One suite, two stacks", "Controls for Windows Forms and WPF, each built for .NET Framework 4.8 and for .NET 6, 8 and 10, from the same source." },
            { "Licensing", "Per developer, royalty free", "A perpetual licence per developer, with royalty-free distribution of the runtime assemblies in the applications you build." },
            { "Source", "The complete source, if you want it", "A source licence and an escrow deposit are both available, so nothing you ship depends on a vendor still being there." },
            { "Documentation", "Every public member", "The API reference is generated from the same XML comments the compiler reads, and a sample shows each control in use." },
            { "Support", "Straight to the author", "Questions go to the person who wrote the controls, through the support page on dorralor.co.uk." },
        };

        // Five accents, one for each starting tab.
        var accents = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour };
        // The addTab closure captures this counter and it is never reset, not even by the restore
        // action.
        var added = 0;

        // Local function used for the starting, added and restored tabs, so all of them look
        // alike: an accent bar, a title and a wrapped body.
        Dorralor.WPF.Controls.Containers.TabItem makeTab(string header, string title, string body, Color accent)
        {
            var stack = new StackPanel { Margin = new Thickness(28, 24, 28, 24) };
            stack.Children.Add(new Border
            {
                Width = 48,
                Height = 5,
                CornerRadius = new CornerRadius(2.5),
                Background = new SolidColorBrush(accent),
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 0, 0, 14)
            });
            stack.Children.Add(new TextBlock { Text = title, FontSize = DemoTheme.TitleSize, FontWeight = FontWeights.SemiBold, Foreground = DemoTheme.TextOnLight });
            stack.Children.Add(new TextBlock
            {
                Text = body,
                FontSize = DemoTheme.HeadingSize,
                Foreground = DemoTheme.MutedOnLight,
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = 640,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 8, 0, 0)
            });

            // Each call builds a new TabItem and content, so removing one tab does not affect the
            // others.
            return new Dorralor.WPF.Controls.Containers.TabItem { Header = header, Content = stack };
        }

        // Tab i takes accents[i % 5], so the five starting tabs use the five colours in order.
        for (var i = 0; i < pages.GetLength(0); i++)
            tabs.Items.Add(makeTab(pages[i, 0], pages[i, 1], pages[i, 2], accents[i % accents.Length]));

        // The first tab starts selected.
        tabs.SelectedIndex = 0;
        // The handler is added on the control itself, so close events from its tabs that route up
        // to it, including tabs added later, reach one place.
        tabs.AddHandler(Dorralor.WPF.Controls.Containers.TabItem.CloseTabItemClickEvent,
            new RoutedEventHandler((_, e) =>
            {
                // OriginalSource is checked because the routed close event comes through the
                // control's handler. Only a TabItem source is removed.
                if (e.OriginalSource is Dorralor.WPF.Controls.Containers.TabItem tab)
                    tabs.Items.Remove(tab);
            }));

        // Shared by the add button and the "Add a tab" action, so both number and colour tabs the
        // same way. The second added tab is "New tab 2" with accents[2], teal.
        Action addTab = () =>
        {
            // The counter is incremented before use, so the first added tab is "New tab 1" and
            // takes accent 1 % 5 = violet.
            var tab = makeTab($"New tab {++added}", $"Tab {added}", "Added in the AddNewTabItemClick handler. Close it with the cross on its tab.", accents[added % accents.Length]);
            // Added at the end and selected at once.
            tabs.Items.Add(tab);
            tabs.SelectedItem = tab;
        };
        tabs.AddNewTabItemClick += (_, _) => addTab();

        var caption = new TextBlock
        {
            Text = "Click a tab's cross to close it, and the + after the tabs to add one. Change the tab shape with RenderingMode, and put the tabs on any side with TabStripPlacement.",
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnDark,
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(2, 12, 2, 0)
        };
        // The caption is docked at the bottom, and the tabs, added last, fill the rest.
        var box = new DockPanel();
        DockPanel.SetDock(caption, Dock.Bottom);
        box.Children.Add(caption);
        box.Children.Add(tabs);
        stageHost.Child = box;

        DemoLayout.Section(panel, "Tabs");
        DemoLayout.EnumPicker(panel, "RenderingMode", typeof(TabControlRenderingMode), tabs.RenderingMode.ToString(),
            v => tabs.RenderingMode = (TabControlRenderingMode)v);
        // Dock has Left, Top, Right and Bottom, so the picker lists the four sides.
        DemoLayout.EnumPicker(panel, "TabStripPlacement", typeof(Dock), tabs.TabStripPlacement.ToString(),
            v => tabs.TabStripPlacement = (Dock)v);
        // Starts false and loops over the tabs present when it is toggled.
        DemoLayout.Check(panel, "IsDimmedStateEnabledForUnSelectedItems", false, v =>
        {
            // Only tabs present at the time are changed. Tabs added later keep their own defaults.
            foreach (var item in tabs.Items)
                if (item is Dorralor.WPF.Controls.Containers.TabItem tab) tab.IsDimmedStateEnabledForUnSelectedItems = v;
        });
        DemoLayout.Check(panel, "IsAnimationEnabledOnMouseEnter", false, v =>
        {
            // Works the same way as the dimmed-state checkbox, over the tabs present at that
            // moment.
            foreach (var item in tabs.Items)
                if (item is Dorralor.WPF.Controls.Containers.TabItem tab) tab.IsAnimationEnabledOnMouseEnter = v;
        });

        DemoLayout.Section(panel, "Commands");
        DemoLayout.Check(panel, "IsAddNewTabItemButtonVisible", true, v => tabs.IsAddNewTabItemButtonVisible = v);
        DemoLayout.Action(panel, "Add a tab", () => addTab());
        // Rebuilds the five starting tabs and selects the first.
        DemoLayout.Action(panel, "Restore the five tabs", () =>
        {
            // Clearing also drops the added tabs, but the counter carries on, so the next tab
            // added continues the numbering.
            tabs.Items.Clear();
            for (var i = 0; i < pages.GetLength(0); i++)
                tabs.Items.Add(makeTab(pages[i, 0], pages[i, 1], pages[i, 2], accents[i % accents.Length]));
            tabs.SelectedIndex = 0;
        });

        DemoLayout.Section(panel, "About this page");
        panel.Children.Add(new TextBlock
        {
            Text = "A TabControl with sixteen tab styles, a close button on every tab, an add button after them, and tabs on any side of the content. The tab strip scrolls when the tabs do not fit.",
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnLight,
            TextWrapping = TextWrapping.Wrap
        });

        return stage;
    }

    // BinaryTreeListView -- fills the stage, with GridView columns over the rows.
    private static UIElement TreeListViewPage()
    {
        var stage = DemoLayout.Stage("BinaryTreeListView", out var stageHost, out var panel);

        // Both selection flags, connecting lines, rounded rows and first-column expanders start
        // true, matching their checkboxes. The remaining properties are brushes for lines,
        // expanders, hover and selection.
        var tree = new BinaryTreeListView
        {
            FontSize = DemoTheme.BodySize,
            IsMultiSelectionEnabled = true,
            IsShiftMultiSelectionEnabled = true,
            IsNodesConnectingLineVisible = true,
            TreeListViewItemIsRenderedWithRoundedCorner = true,
            RenderCollapseExpandVisualAlwaysInTheFirstColumn = true,

            NodesConnectingLineBrush = new SolidColorBrush(Color.FromRgb(23, 155, 160)),
            ExpandCollapsePlusMinusBrush = new SolidColorBrush(Color.FromRgb(52, 66, 88)),
            ExpandCollapseBorderBrush = new SolidColorBrush(Color.FromRgb(158, 175, 196)),
            ExpandCollapseControlFillBrush = DemoTheme.Gradient(Colors.White, Color.FromRgb(228, 235, 244)),
            MouseOverBackgroundBrush = new SolidColorBrush(Color.FromRgb(238, 244, 252)),
            MouseOverForegroundBrush = DemoTheme.TextOnLight,
            InactiveSelectionBackgroundBrush = new SolidColorBrush(Color.FromRgb(226, 236, 249)),
            InactiveSelectionForegroundBrush = DemoTheme.TextOnLight,
            SelectionBackgroundBrush = DemoTheme.Gradient(Color.FromRgb(214, 232, 255), Color.FromRgb(186, 214, 250)),
            SelectionForegroundBrush = DemoTheme.TextOnLight,

            Background = Brushes.White,
            Padding = new Thickness(12, 0, 6, 0),
        };

        // The plain text columns bind by ComponentRow property name, with widths in pixels.
        tree.Columns.Add(Column("Component", "Component", 280));
        tree.Columns.Add(Column("Area", "Area", 150));
        tree.Columns.Add(Column("Controls", "Controls", 90));
        tree.Columns.Add(Column("Frameworks", "Frameworks", 170));
        // The Status and Coverage cells bind their own properties inside their templates.
        tree.Columns.Add(Column(null, "Status", 120, StatusCell()));
        tree.Columns.Add(Column("Owner", "Owner", 150));
        tree.Columns.Add(Column("Updated", "Updated", 130));
        tree.Columns.Add(Column(null, "Coverage", 150, CoverageCell()));
        tree.Columns.Add(Column("Note", "Note", 300));
        // Column 0 holds the tree's expanders and indentation.
        tree.TreeListViewColumnIndex = 0;

        // Each top-level node is a row with its child rows. Children pass a seed that differs from
        // their name, so children that share a name with a row in another group, such as "Colour",
        // still get their own filler data.
        tree.Items.Add(TreeNode(
            Row("Windows Forms", "Desktop", "52", "net48, net6-10", "Shipping", DemoTheme.SuccessColour),
            new[]
            {
                Row("Containers and layout", "Layout", "16", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-layout"),
                Row("Text and input", "Editors", "14", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-input"),
                Row("Buttons and commands", "Commands", "6", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-buttons"),
                Row("Colour", "Pickers", "4", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-colour"),
                Row("Scrolling", "Scrolling", "4", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-scroll"),
                Row("Notifications and tips", "Feedback", "3", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-notify"),
                Row("Date and time", "Editors", "3", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-datetime"),
                Row("Lists and trees", "Data", "2", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wf-lists"),
            }));

        tree.Items.Add(TreeNode(
            Row("WPF", "Desktop", "53", "net48, net6-10", "Shipping", DemoTheme.SuccessColour),
            new[]
            {
                Row("Buttons and commands", "Commands", "26", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-buttons"),
                Row("Lists and trees", "Data", "9", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-lists"),
                Row("Containers and layout", "Layout", "7", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-layout"),
                Row("Media and effects", "Media", "3", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-media"),
                Row("Text and input", "Editors", "3", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-input"),
                Row("Information and navigation", "Navigation", "2", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-nav"),
                Row("Foundation", "Shared", "2", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-foundation"),
                Row("Colour", "Pickers", "1", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "wpf-colour"),
            }));

        tree.Items.Add(TreeNode(
            Row("Shader effects", "Media", "20", "net48, net6-10", "Shipping", DemoTheme.SuccessColour),
            new[]
            {
                Row("Filter and texture", "Media", "7", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "fx-filter"),
                Row("Colour", "Media", "6", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "fx-colour"),
                Row("Geometry", "Media", "6", "net48, net6-10", "Shipping", DemoTheme.SuccessColour, "fx-geometry"),
                Row("Pass-through", "Media", "1", "net48, net6-10", "Under review", DemoTheme.WarningColour, "fx-passthrough"),
            }));

        // These rows pass no seed, so each uses its component name as the seed.
        tree.Items.Add(TreeNode(
            Row("Packaging", "Release", "3", "all targets", "In progress", DemoTheme.WarningColour),
            new[]
            {
                Row("NuGet packages", "Release", "50", "all targets", "In progress", DemoTheme.WarningColour),
                Row("Release zip", "Release", "1", "all targets", "In progress", DemoTheme.WarningColour),
                Row("Escrow deposit", "Release", "1", "all targets", "Planned", DemoTheme.AccentColour),
            }));

        // Runs once, after every row is added. The shading reflects the expansion state at this
        // moment.
        Stripe(tree.Items, 0);

        stageHost.Child = tree;

        DemoLayout.Section(panel, "Selection");
        DemoLayout.Check(panel, "IsMultiSelectionEnabled", true, v => tree.IsMultiSelectionEnabled = v);
        DemoLayout.Check(panel, "IsShiftMultiSelectionEnabled", true, v => tree.IsShiftMultiSelectionEnabled = v);

        DemoLayout.Section(panel, "Drawing");
        DemoLayout.Check(panel, "IsNodesConnectingLineVisible", true, v => tree.IsNodesConnectingLineVisible = v);
        DemoLayout.Check(panel, "TreeListViewItemIsRenderedWithRoundedCorner", true, v => tree.TreeListViewItemIsRenderedWithRoundedCorner = v);
        DemoLayout.Check(panel, "RenderCollapseExpandVisualAlwaysInTheFirstColumn", true, v => tree.RenderCollapseExpandVisualAlwaysInTheFirstColumn = v);

        DemoLayout.Section(panel, "Nodes");
        DemoLayout.Action(panel, "Expand all", () => tree.ExpandAllNodes(true));
        DemoLayout.Action(panel, "Collapse all", () => tree.CollapseAllNodes());

        return stage;
    }

    /// <summary>
    /// Builds one grid column with a shared header style and either a cell template or a binding
    /// path.
    /// </summary>
    private static GridViewColumn Column(string? path, string header, double width, DataTemplate? cell = null)
    {
        // The header style is built on first use and then shared by every column.
        Headings ??= HeaderStyle();

        // Each column gets its own header template, while the container style is the shared cached
        // one.
        var column = new GridViewColumn
        {
            Header = header,
            Width = width,
            HeaderTemplate = HeaderCell(),
            HeaderContainerStyle = Headings,
        };

        // A cell template takes precedence. The path is used only when no template is given, which
        // is why Status and Coverage pass null.
        if (cell != null)
            column.CellTemplate = cell;
        else
            column.DisplayMemberBinding = new Binding(path);

        return column;
    }

    // Alternates white and a faint shade down the rows, numbering on through expanded children.
    private static int Stripe(System.Windows.Controls.ItemCollection items, int from)
    {
        // number is the running row count, carried across levels.
        var number = from;

        foreach (var item in items)
        {
            // Items that are not tree rows are skipped without taking a number, so they do not
            // break the alternation.
            if (item is not BinaryTreeListViewItem row)
                continue;

            // Even numbers get white and odd numbers get the faint shade, so the shade depends on
            // the running count rather than the depth.
            row.Background = number % 2 == 0 ? Brushes.White : new SolidColorBrush(Color.FromRgb(247, 249, 252));
            number++;

            // Collapsed children are not counted. With the four groups expanded, the first group
            // takes 0 to 8, the second header is 9 and shaded, the last child is 26, and the top
            // call returns 27.
            if (row.IsExpanded)
                number = Stripe(row.Items, number);
        }

        // Returns the next free number, so a caller carries on counting after a nested group.
        return number;
    }

    // Pale gradient column headers, bluer on hover and when pressed.
    private static Style HeaderStyle()
    {
        // Three two-colour gradients: resting, hover and pressed.
        var founding = DemoTheme.Gradient(Color.FromRgb(252, 253, 255), Color.FromRgb(232, 238, 246));
        var hover = DemoTheme.Gradient(Color.FromRgb(233, 242, 254), Color.FromRgb(206, 224, 248));
        var pressed = DemoTheme.Gradient(Color.FromRgb(198, 219, 247), Color.FromRgb(176, 203, 240));

        var stroke = new SolidColorBrush(Color.FromRgb(206, 215, 228));
        // Frozen because the same brush is shared by every header the template creates.
        stroke.Freeze();

        // FrameworkElementFactory describes the template's visual tree, and each header builds its
        // own elements from it.
        var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
        presenter.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 8, 0));
        presenter.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        presenter.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);

        // Named so the trigger setters below can target this border through "HeaderFill".
        var fill = new FrameworkElementFactory(typeof(Border), "HeaderFill");
        // The resting fill is set on the factory, and the triggers below replace it through the
        // border's name.
        fill.SetValue(Border.BackgroundProperty, founding);
        fill.SetValue(Border.BorderBrushProperty, stroke);
        // Only the right and bottom edges are drawn, so neighbouring headers share one 1-pixel
        // divider and the row has a line under it.
        fill.SetValue(Border.BorderThicknessProperty, new Thickness(0, 0, 1, 1));
        fill.SetValue(UIElement.SnapsToDevicePixelsProperty, true);
        fill.AppendChild(presenter);

        var template = new ControlTemplate(typeof(GridViewColumnHeader));
        template.VisualTree = fill;

        // Hover is added first and press second. When both are true the later trigger wins, so a
        // pressed header shows the pressed fill.
        var onHover = new Trigger { Property = UIElement.IsMouseOverProperty, Value = true };
        // The third argument names the border in the template that the setter targets.
        onHover.Setters.Add(new Setter(Border.BackgroundProperty, hover, "HeaderFill"));
        template.Triggers.Add(onHover);

        // GridViewColumnHeader derives from ButtonBase, which is why IsPressed is available as a
        // trigger here.
        var onPress = new Trigger { Property = System.Windows.Controls.Primitives.ButtonBase.IsPressedProperty, Value = true };
        onPress.Setters.Add(new Setter(Border.BackgroundProperty, pressed, "HeaderFill"));
        template.Triggers.Add(onPress);

        var style = new Style(typeof(GridViewColumnHeader));
        style.Setters.Add(new Setter(Control.TemplateProperty, template));
        // Written as 34.0 because a Setter on a double property needs a double value, and an int
        // 34 would be rejected.
        style.Setters.Add(new Setter(FrameworkElement.HeightProperty, 34.0));
        style.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Left));
        return style;
    }

    // Dark semibold text for the header.
    private static DataTemplate HeaderCell()
    {
        var text = new FrameworkElementFactory(typeof(TextBlock));
        // A Binding with no path binds to the data context itself, which for a header template is
        // the column's Header string.
        text.SetBinding(TextBlock.TextProperty, new Binding());
        // 14.0 is a double for the same reason as the header height.
        text.SetValue(TextBlock.FontSizeProperty, 14.0);
        text.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
        text.SetValue(TextBlock.ForegroundProperty, DemoTheme.TextOnLight);
        text.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 2, 4, 3));
        text.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);

        return new DataTemplate { VisualTree = text };
    }

    /// <summary>
    /// Coverage cell: a fixed grey track followed by the coverage text. Only the text is bound.
    /// </summary>
    private static DataTemplate CoverageCell()
    {
        var track = new FrameworkElementFactory(typeof(Border));
        track.SetValue(FrameworkElement.HeightProperty, 8.0);
        track.SetValue(FrameworkElement.WidthProperty, 84.0);
        track.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
        track.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromRgb(226, 232, 240)));
        track.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

        var value = new FrameworkElementFactory(typeof(TextBlock));
        // Binds the ComponentRow's Coverage string, for example "28%".
        value.SetBinding(TextBlock.TextProperty, new Binding("Coverage"));
        value.SetValue(TextBlock.FontSizeProperty, 12.0);
        value.SetValue(TextBlock.ForegroundProperty, DemoTheme.MutedOnLight);
        value.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 0, 0));
        value.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

        var panel = new FrameworkElementFactory(typeof(StackPanel));
        panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
        panel.AppendChild(track);
        panel.AppendChild(value);

        return new DataTemplate { VisualTree = panel };
    }

    // A coloured capsule behind the status text.
    private static DataTemplate StatusCell()
    {
        var label = new FrameworkElementFactory(typeof(TextBlock));
        label.SetBinding(TextBlock.TextProperty, new Binding("Status"));
        label.SetValue(TextBlock.ForegroundProperty, Brushes.White);
        label.SetValue(TextBlock.FontSizeProperty, 12.0);
        label.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);

        var capsule = new FrameworkElementFactory(typeof(Border));
        capsule.SetValue(Border.CornerRadiusProperty, new CornerRadius(8));
        capsule.SetValue(Border.PaddingProperty, new Thickness(11, 2, 11, 3));
        capsule.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 0, 0));
        capsule.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);
        capsule.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        // The capsule's colour comes from the row's StatusFill gradient, so each status shows the
        // colour its Row call chose.
        capsule.SetBinding(Border.BackgroundProperty, new Binding("StatusFill"));
        capsule.AppendChild(label);

        return new DataTemplate { VisualTree = capsule };
    }

    /// <summary>
    /// Short overload in which the component name doubles as the seed.
    /// </summary>
    private static ComponentRow Row(string component, string area, string controls, string frameworks, string status, Color fill)
        => Row(component, area, controls, frameworks, status, fill, seed: component);

    /// <summary>
    /// Builds one row. The visible columns come from the arguments, while Owner, Updated, Coverage
    /// and Note are chosen from the seed's hash.
    /// </summary>
    private static ComponentRow Row(string component, string area, string controls, string frameworks, string status, Color fill, string seed)
    {
        // Filler figures derived from the row's seed.
        var spread = seed.GetHashCode() & 0x7FFFFFFF;

        // The mask clears the sign bit, so every modulo below is non-negative. With spread 37:
        // Owners[37 % 5 = 2], day (37 % 28) + 1 = 10, coverage (37 % 9) × 10 + 18 = 28%, Notes[37
        // % 5 = 2]. Coverage always lands between 18% and 98%. String hash codes are randomised
        // per process on .NET Core and later, so the picks can change from run to run there.
        return new ComponentRow
        {
            Component = component,
            Area = area,
            Controls = controls,
            Frameworks = frameworks,
            Status = status,
            StatusFill = DemoTheme.Gradient(fill, DemoLayout.Darken(fill, 0.78)),

            Owner = Owners[spread % Owners.Length],
            Updated = $"{(spread % 28) + 1:00} Sep 2026",
            Coverage = $"{(spread % 9) * 10 + 18}%",
            Note = Notes[spread % Notes.Length],
        };
    }

    /// <summary>
    /// Owner strings picked by the seed's hash.
    /// </summary>
    private static readonly string[] Owners = { "R. Hartley", "Controls team", "Packaging", "Documentation", "Release" };

    /// <summary>
    /// Picked the same way. Both arrays have five entries, so one hash picks the same position in
    /// each.
    /// </summary>
    private static readonly string[] Notes =
    {
        "Templated throughout; no code-behind required.",
        "Designer-aware, with toolbox icons and categories.",
        "Obfuscated in the release build and smoke-tested after.",
        "Source deposited with the escrow agent each release.",
        "Covered by the demo's own page for this control.",
    };

    /// <summary>
    /// Children are added as plain rows with no expansion state set.
    /// </summary>
    private static BinaryTreeListViewItem TreeNode(ComponentRow header, ComponentRow[] children)
    {
        // Only top-level nodes start expanded. Their children are leaves.
        var node = new BinaryTreeListViewItem { Header = header, IsExpanded = true, FontSize = DemoTheme.BodySize };
        foreach (var child in children)
            node.Items.Add(new BinaryTreeListViewItem { Header = child, FontSize = DemoTheme.BodySize });

        return node;
    }

    // BinaryVirtualizingWrapPanel -- the items panel of a ListBox holding two thousand tiles.
    private static UIElement VirtualisingPanel()
    {
        var stage = DemoLayout.Stage("BinaryVirtualizingWrapPanel - 2,000 items", out var stageHost, out var panel);

        // Six colours cycled by item number.
        var palette = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour, DemoTheme.DangerColour };

        // Builds 2000 tiles, regular or irregular. It runs at start and again each time the size
        // checkbox changes.
        List<TileItem> build(bool irregular)
        {
            var items = new List<TileItem>();
            // Numbering starts at 1, so captions read "Item 1" to "Item 2000".
            for (var i = 1; i <= 2000; i++)
            {
                // Index i % 6 cycles the palette, so neighbouring tiles always differ in colour.
                var accent = palette[i % palette.Length];
                // The row label assumes five tiles to a row. Item 6 reads "row 2".
                var tile = new TileItem { Caption = $"Item {i}", Detail = irregular ? "irregular" : $"row {(i - 1) / 5 + 1}", Fill = DemoTheme.Gradient(accent, DemoLayout.Darken(accent, 0.7)) };
                // MakeIrregular sets varied sizes and a margin. Regular tiles keep 156 by 112 with
                // no margin.
                if (irregular)
                    tile.MakeIrregular(i);
                items.Add(tile);
            }

            return items;
        }

        var items = build(irregular: false);

        // Each ListBox built with this template gets its own panel from the factory.
        var panelTemplate = new FrameworkElementFactory(typeof(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel));
        // The item dimension is set in the panel template because the ListBox creates the panel
        // itself.
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ItemDimensionProperty, new System.Windows.Size(172, 128));
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ItemPositioningModeProperty, Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.ItemPositioningMode.Natural);
        // Horizontal matches the "Horizontal" the Orientation picker starts on.
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.OrientationProperty, Orientation.Horizontal);

        // ItemsSource is a plain list, so the panel sees the tiles without grouping.
        var host = new ListBox
        {
            FontSize = DemoTheme.BodySize,
            ItemsSource = items,
            Background = Brushes.Transparent,
            BorderThickness = new Thickness(0),
            ItemTemplate = TileCell(),
            ItemsPanel = new ItemsPanelTemplate(panelTemplate),
        };
        // Item-based scrolling keeps the ListBox's scroll viewer on the virtualising path. With
        // pixel scrolling the panel would not virtualise.
        ScrollViewer.SetCanContentScroll(host, true);
        stageHost.Child = host;

        DemoLayout.Section(panel, "Orientation");
        // The picker starts on the literal "Horizontal".
        DemoLayout.EnumPicker(panel, "Orientation", typeof(Orientation), "Horizontal", v =>
        {
            // The panel exists only once the ListBox template has been applied. Before that the
            // search returns null and the change is skipped.
            var wrap = FirstPanel(host);
            if (wrap != null)
                wrap.Orientation = (Orientation)v;
        });

        DemoLayout.Section(panel, "Item sizes");
        DemoLayout.Check(panel, "IsVariableItemSizeEnabled (irregular tiles)", false, v =>
        {
            var wrap = FirstPanel(host);
            if (wrap != null)
                wrap.IsVariableItemSizeEnabled = v;

            // A new list is built so the tiles carry sizes that match the chosen mode.
            host.ItemsSource = build(v);
        });

        DemoLayout.Section(panel, "About this page");
        panel.Children.Add(new TextBlock
        {
            Text = "Two thousand items, and only the ones in view are ever realised as visuals. Scroll to the end - the panel does not build the rows it has not shown you, which is why it can size the scrollbar correctly without doing so.",
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnLight,
            TextWrapping = TextWrapping.Wrap
        });

        return stage;
    }

    /// <summary>
    /// Template shared by both wrap panel pages. Size, margin and fill come from the TileItem, and
    /// the text shows caption over detail.
    /// </summary>
    private static DataTemplate TileCell()
    {
        var title = new FrameworkElementFactory(typeof(TextBlock));
        title.SetBinding(TextBlock.TextProperty, new Binding("Caption"));
        title.SetValue(TextBlock.ForegroundProperty, Brushes.White);
        title.SetValue(TextBlock.FontSizeProperty, 14.0);
        title.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
        title.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);

        var detail = new FrameworkElementFactory(typeof(TextBlock));
        detail.SetBinding(TextBlock.TextProperty, new Binding("Detail"));
        detail.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Color.FromArgb(190, 255, 255, 255)));
        detail.SetValue(TextBlock.FontSizeProperty, 12.0);
        detail.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 4, 0, 0));
        detail.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);

        var stack = new FrameworkElementFactory(typeof(StackPanel));
        stack.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        stack.AppendChild(title);
        stack.AppendChild(detail);

        var border = new FrameworkElementFactory(typeof(Border));
        // Width, height and margin bind to the item, which is how irregular tiles come out at
        // different sizes.
        border.SetBinding(FrameworkElement.WidthProperty, new Binding("TileWidth"));
        border.SetBinding(FrameworkElement.HeightProperty, new Binding("TileHeight"));
        border.SetBinding(FrameworkElement.MarginProperty, new Binding("TileMargin"));
        border.SetValue(Border.CornerRadiusProperty, new CornerRadius(8));
        // Fill is the per-item gradient set when the tile was built.
        border.SetBinding(Border.BackgroundProperty, new Binding("Fill"));
        border.AppendChild(stack);

        return new DataTemplate { VisualTree = border };
    }

    /// <summary>
    /// Depth-first search of the visual tree that returns the first wrap panel found, or null when
    /// there is none.
    /// </summary>
    private static Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel? FirstPanel(DependencyObject? host)
    {
        // A null argument returns null.
        if (host == null)
            return null;

        var count = VisualTreeHelper.GetChildrenCount(host);
        for (var i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(host, i);
            if (child is Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel wrap)
                return wrap;

            // Searches a child's whole subtree before moving on to its later siblings.
            var found = FirstPanel(child);
            if (found != null)
                return found;
        }

        return null;
    }

    /// <summary>
    /// Data item for the wrap panel pages, bound by TileCell.
    /// </summary>
    private sealed class TileItem
    {
        public string Caption { get; set; } = string.Empty;
        public string Detail { get; set; } = string.Empty;
        public Brush Fill { get; set; } = Brushes.Transparent;
        /// <summary>
        /// Set only by GroupedHost. The grouped view groups on it.
        /// </summary>
        public string Group { get; set; } = string.Empty;

        // The sizes live on the item so the tile template can bind to them.
        public double TileWidth { get; set; } = 156;
        public double TileHeight { get; set; } = 112;
        public Thickness TileMargin { get; set; }

        /// <summary>
        /// Picks the size from the index alone, so the same index always gives the same size.
        /// </summary>
        public void MakeIrregular(int index)
        {
            // Sizes are picked by index, so a given item always gets the same shape.
            var widths = new[] { 110.0, 156.0, 214.0, 268.0 };
            var heights = new[] { 84.0, 112.0, 146.0 };

            // Multiplying by 7 and 5 spreads the choices. Item 3 gets widths[21 % 4 = 1] = 156 and
            // heights[15 % 3 = 0] = 84.
            TileWidth = widths[index * 7 % widths.Length];
            // Index 4 gives widths[28 % 4 = 0] = 110 and heights[20 % 3 = 2] = 146. Because 7 and
            // 4 share no factor, four consecutive indices use all four widths, and the same holds
            // for 5 and 3 with the heights.
            TileHeight = heights[index * 5 % heights.Length];
            // Irregular tiles get a 6-pixel margin. Regular tiles keep the default margin of zero.
            TileMargin = new Thickness(6);
        }
    }

    // The options of the grouped page; every change rebuilds the list.
    private sealed class GroupedPanelSettings
    {
        /// <summary>
        /// These starting values are also the starting values of the grouped page's options.
        /// </summary>
        public GroupedPanelSettings()
        {
            // The defaults here match the starting state of the controls on the grouped page.
            Mode = Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.GroupVirtualizationMode.VirtualizedGroupHeader;
            ItemWidth = 172;
            HeaderHeight = 34;
            ExtraLineBeforeHeader = true;
            TrimLeadingRow = true;
        }

        /// <summary>
        /// When true, the group sizes come from the fixed table in GroupedHost instead of 120 per
        /// group.
        /// </summary>
        public bool Uneven { get; set; }
        public bool Variable { get; set; }
        public Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.GroupVirtualizationMode Mode { get; set; }
        /// <summary>
        /// Starts at 172, the item width slider's minimum. Wider items mean fewer per row.
        /// </summary>
        public double ItemWidth { get; set; }
        public double HeaderHeight { get; set; }
        public bool ExtraLineBeforeHeader { get; set; }
        /// <summary>
        /// SpacingAfterGroup and SpacingUnderHeader are not set in the constructor, so both start
        /// false.
        /// </summary>
        public bool SpacingAfterGroup { get; set; }
        public bool SpacingUnderHeader { get; set; }
        public bool TrimLeadingRow { get; set; }
    }

    private static UIElement GroupedPanel()
    {
        var stage = DemoLayout.Stage("BinaryVirtualizingWrapPanel - grouped", out var stageHost, out var panel);
        // One settings object captured by every callback below. Each callback sets one property
        // and then rebuilds.
        var settings = new GroupedPanelSettings();

        // Every setting is baked into a panel template when it is built, so a change replaces the
        // whole ListBox instead of editing the live one.
        Action rebuild = () => stageHost.Child = GroupedHost(settings);
        // First build, before any option control exists.
        rebuild();

        DemoLayout.Section(panel, "Groups");
        DemoLayout.Check(panel, "Uneven group sizes (1 to 120 items)", false, v => { settings.Uneven = v; rebuild(); });
        DemoLayout.EnumPicker(panel, "GroupVirtualizationMode", typeof(Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.GroupVirtualizationMode), settings.Mode.ToString(),
            v => { settings.Mode = (Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.GroupVirtualizationMode)v; rebuild(); });
        // The width slider runs from 172 to 400.
        DemoLayout.Slider(panel, "Item width (items per row)", 172, 400, settings.ItemWidth, v => { settings.ItemWidth = v; rebuild(); });
        DemoLayout.Check(panel, "IsVariableItemSizeEnabled (irregular tiles)", false, v => { settings.Variable = v; rebuild(); });
        // Header height runs from 20 to 60 and starts at 34.
        DemoLayout.Slider(panel, "GroupHeaderItemCustomHeight", 20, 60, settings.HeaderHeight, v => { settings.HeaderHeight = v; rebuild(); });

        DemoLayout.Section(panel, "Spacing around headers");
        DemoLayout.Check(panel, "ShouldRenderExtraLineBeforeHeader", settings.ExtraLineBeforeHeader, v => { settings.ExtraLineBeforeHeader = v; rebuild(); });
        DemoLayout.Check(panel, "ShouldRenderItemHeightSpacingAfterAGroupHasBeenRendered", settings.SpacingAfterGroup, v => { settings.SpacingAfterGroup = v; rebuild(); });
        DemoLayout.Check(panel, "IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabled", settings.SpacingUnderHeader, v => { settings.SpacingUnderHeader = v; rebuild(); });
        DemoLayout.Check(panel, "IsTrimExtraLinkbreakForLeadingRowWithOneChildEnabled", settings.TrimLeadingRow, v => { settings.TrimLeadingRow = v; rebuild(); });

        DemoLayout.Section(panel, "About this page");
        panel.Children.Add(new TextBlock
        {
            Text = "The headers are virtualised with the items - scroll and watch the group name change without the panel ever having built the groups above it. Uneven sizes end groups part-way along a row; each setting rebuilds the list.",
            FontSize = DemoTheme.BodySize,
            Foreground = DemoTheme.MutedOnLight,
            TextWrapping = TextWrapping.Wrap
        });

        return stage;
    }

    /// <summary>
    /// Builds a new ListBox for the current settings: tiles in ten groups, a grouped collection
    /// view, a panel template carrying every setting, and type-keyed templates for headers and
    /// tiles.
    /// </summary>
    private static ListBox GroupedHost(GroupedPanelSettings settings)
    {
        var palette = new[] { DemoTheme.AccentColour, DemoTheme.VioletColour, DemoTheme.TealColour, DemoTheme.SuccessColour, DemoTheme.WarningColour, DemoTheme.DangerColour };
        // Ten areas, one group each.
        var areas = new[] { "Input controls", "Navigation", "Containers", "Window chrome", "Data", "Media and effects", "Panels", "Pickers", "Scrollers", "Shell" };
        // Uneven size for each area, in the same order as the areas.
        var sizes = new[] { 7, 13, 1, 42, 5, 120, 3, 29, 11, 64 };

        var items = new List<TileItem>();
        // The number runs across groups, so captions carry on from one group to the next.
        var number = 0;

        for (var area = 0; area < areas.Length; area++)
        {
            // Uneven sizes total 295 items, as against 1,200 when every group has 120. A group of
            // 1 or 3 ends part-way along a row.
            var count = settings.Uneven ? sizes[area] : 120;
            for (var i = 0; i < count; i++)
            {
                // Incremented before use, so the first caption is "Item 1".
                number++;
                // The running number keeps the colours cycling across group boundaries.
                var accent = palette[number % palette.Length];
                // Detail shows the area name, and Group holds the key the view groups on.
                var tile = new TileItem { Caption = $"Item {number}", Detail = areas[area], Group = areas[area], Fill = DemoTheme.Gradient(accent, DemoLayout.Darken(accent, 0.7)) };
                if (settings.Variable)
                    tile.MakeIrregular(number);
                items.Add(tile);
            }
        }

        var view = new VirtualizingCollectionView(items);
        // Grouping uses TileItem.Group, which holds the area name.
        view.GroupDescriptions.Add(new PropertyGroupDescription("Group"));

        var panelTemplate = new FrameworkElementFactory(typeof(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel));
        // Item height is fixed at 128. Only the width comes from the settings.
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ItemDimensionProperty, new Size(settings.ItemWidth, 128));
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ItemPositioningModeProperty, Dorralor.WPF.Controls.Panels.VirtualizingWrapPanel.ItemPositioningMode.Natural);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.OrientationProperty, Orientation.Horizontal);
        // Set to true because the view carries a group description.
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.IsDataSourceGroupedProperty, true);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.GroupVirtualizationModeProperty, settings.Mode);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.GroupHeaderItemCustomHeightProperty, settings.HeaderHeight);
        // A fixed 8-pixel gap that does not come from the settings.
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRowProperty, 8.0);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ShouldRenderExtraLineBeforeHeaderProperty, settings.ExtraLineBeforeHeader);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.ShouldRenderItemHeightSpacingAfterAGroupHasBeenRenderedProperty, settings.SpacingAfterGroup);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabledProperty, settings.SpacingUnderHeader);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.IsTrimExtraLinkbreakForFirstRowEnabledProperty, settings.TrimLeadingRow);
        panelTemplate.SetValue(Dorralor.WPF.Controls.Panels.BinaryVirtualizingWrapPanel.IsVariableItemSizeEnabledProperty, settings.Variable);

        var host = new ListBox
        {
            FontSize = DemoTheme.BodySize,
            ItemsSource = view,
            Background = Brushes.Transparent,
            BorderThickness = new Thickness(0),
            ItemsPanel = new ItemsPanelTemplate(panelTemplate),

            // Containers that hold a virtualised group header are not focusable.
            ItemContainerStyle = GroupAwareContainers(),
        };

        // Item-based scrolling, as on the ungrouped page.
        ScrollViewer.SetCanContentScroll(host, true);

        // With no ItemTemplate set, templates are chosen by data type: group headers arrive as
        // CollectionViewGroup, and tiles as TileItem.
        host.Resources.Add(new DataTemplateKey(typeof(CollectionViewGroup)), GroupHeader());
        // Tiles use the same TileCell template as the ungrouped page.
        host.Resources.Add(new DataTemplateKey(typeof(TileItem)), TileCell());

        return host;
    }

    /// <summary>
    /// Header row: a fixed label, the group name and an item-count chip.
    /// </summary>
    private static DataTemplate GroupHeader()
    {
        var label = new FrameworkElementFactory(typeof(TextBlock));
        // A fixed label with two trailing spaces before the name.
        label.SetValue(TextBlock.TextProperty, "Area:  ");
        label.SetValue(TextBlock.FontSizeProperty, 12.0);
        label.SetValue(TextBlock.ForegroundProperty, DemoTheme.MutedOnDark);
        label.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

        var value = new FrameworkElementFactory(typeof(TextBlock));
        // Name is the group key, which is the area text here.
        value.SetBinding(TextBlock.TextProperty, new Binding("Name"));
        value.SetValue(TextBlock.FontSizeProperty, 14.0);
        value.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
        value.SetValue(TextBlock.ForegroundProperty, Brushes.White);
        value.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

        var badge = new FrameworkElementFactory(typeof(TextBlock));
        // ItemCount is the number of items in the group.
        badge.SetBinding(TextBlock.TextProperty, new Binding("ItemCount") { StringFormat = "{0} items" });
        badge.SetValue(TextBlock.FontSizeProperty, 12.0);
        badge.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
        badge.SetValue(TextBlock.ForegroundProperty, DemoTheme.TextOnDark);
        badge.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

        var chip = new FrameworkElementFactory(typeof(Border));
        // A semi-transparent chip colour at alpha 90.
        chip.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(90, 59, 142, 243)));
        chip.SetValue(Border.CornerRadiusProperty, new CornerRadius(9));
        chip.SetValue(Border.PaddingProperty, new Thickness(9, 1, 9, 2));
        chip.SetValue(FrameworkElement.MarginProperty, new Thickness(12, 0, 0, 0));
        chip.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        chip.AppendChild(badge);

        var panel = new FrameworkElementFactory(typeof(StackPanel));
        panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
        panel.SetValue(FrameworkElement.MarginProperty, new Thickness(14, 0, 10, 0));
        panel.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
        panel.AppendChild(label);
        panel.AppendChild(value);
        panel.AppendChild(chip);

        return new DataTemplate { VisualTree = panel };
    }

    // Containers that hold a virtualised group header are made unfocusable,
    // unpadded, stretched and shaded dark.
    private static Style GroupAwareContainers()
    {
        var style = new Style(typeof(ListBoxItem));
        // This turns on the header check for every container, so the trigger below can see
        // IsCurrentItemAVirtualizedGroupHeader.
        style.Setters.Add(new Setter(VirtualizingCollectionView.CheckForVirtualizedGroupHeadersProperty, true));

        var currentHeader = new Trigger
        {
            Property = VirtualizingCollectionView.IsCurrentItemAVirtualizedGroupHeaderProperty,
            Value = true
        };
        // Header containers cannot take focus, so keyboard navigation passes over them.
        currentHeader.Setters.Add(new Setter(UIElement.FocusableProperty, false));
        // Zero padding lets the dark header fill its container.
        currentHeader.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(0)));
        // The dark gradient marks header containers apart from tiles.
        currentHeader.Setters.Add(new Setter(Control.BackgroundProperty, DemoTheme.Gradient(Color.FromRgb(44, 52, 68), Color.FromRgb(32, 38, 50))));
        // Stretch makes the header container take the full width available to it.
        currentHeader.Setters.Add(new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch));

        style.Triggers.Add(currentHeader);
        return style;
    }

    /// <summary>
    /// Row data for the tree list view. Its property names are the binding paths used by the
    /// columns and cell templates.
    /// </summary>
    private sealed class ComponentRow
    {
        public string Component { get; set; } = string.Empty;
        public string Area { get; set; } = string.Empty;
        public string Controls { get; set; } = string.Empty;
        public string Frameworks { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        /// <summary>
        /// Nullable, although every Row call sets it.
        /// </summary>
        public Brush? StatusFill { get; set; }
        public string Owner { get; set; } = string.Empty;
        public string Updated { get; set; } = string.Empty;
        public string Coverage { get; set; } = string.Empty;
        public string Note { get; set; } = string.Empty;
    }

    /// <summary>
    /// Colour names offered by the org chart's brush pickers.
    /// </summary>
    private enum Swatch
    {
        /// <summary>
        /// The first member, value 0.
        /// </summary>
        Blue,
        DeepBlue,
        Violet,
        Teal,
        Green,
        Amber,
        Red,
        /// <summary>
        /// The names used by the brush pickers. SwatchBrush maps each one to a colour.
        /// </summary>
        White,
    }
}
