using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Dorralor.Demo.WPF
{
    // A small design system used by the demo pages.
    internal static class DemoTheme
    {
        /// <summary>
        /// Font sizes in WPF device-independent units, from smallest to largest: small, body,
        /// heading, title.
        /// </summary>
        public const double BodySize = 14.0;
        public const double SmallSize = 12.0;
        public const double HeadingSize = 17.0;
        public const double TitleSize = 24.0;
        public const double OptionsRailWidth = 320.0;

        /// <summary>
        /// Three dark backgrounds that get lighter in this order: deep, base, raised.
        /// </summary>
        public static readonly Brush StageDeep = new SolidColorBrush(Color.FromRgb(0x16, 0x1A, 0x23));
        public static readonly Brush Stage = new SolidColorBrush(Color.FromRgb(0x20, 0x26, 0x32));
        public static readonly Brush StageRaised = new SolidColorBrush(Color.FromRgb(0x2C, 0x34, 0x44));

        public static readonly Brush PageBackground = new SolidColorBrush(Color.FromRgb(0xF3, 0xF5, 0xF9));
        /// <summary>
        /// Brushes.White is a frozen brush that WPF shares, unlike the brushes created here.
        /// </summary>
        public static readonly Brush CardBackground = Brushes.White;
        public static readonly Brush CardBorder = new SolidColorBrush(Color.FromRgb(0xD7, 0xDD, 0xE8));

        public static readonly Brush TextOnDark = new SolidColorBrush(Color.FromRgb(0xEA, 0xEF, 0xF7));
        public static readonly Brush MutedOnDark = new SolidColorBrush(Color.FromRgb(0x96, 0xA2, 0xB8));

        public static readonly Brush TextOnLight = new SolidColorBrush(Color.FromRgb(0x1C, 0x23, 0x30));
        public static readonly Brush MutedOnLight = new SolidColorBrush(Color.FromRgb(0x68, 0x74, 0x88));

        /// <summary>
        /// Colours are kept as Color values so they can be passed to Gradient; the Accent,
        /// AccentDeep, Violet and Teal brushes below reuse them, and the status colours have no
        /// brush here.
        /// </summary>
        public static readonly Color AccentColour = Color.FromRgb(0x3B, 0x8E, 0xF3);
        public static readonly Color AccentDeepColour = Color.FromRgb(0x1F, 0x5E, 0xB2);
        public static readonly Color VioletColour = Color.FromRgb(0x7E, 0x60, 0xF0);
        public static readonly Color TealColour = Color.FromRgb(0x16, 0xAD, 0xA5);
        public static readonly Color SuccessColour = Color.FromRgb(0x26, 0xAF, 0x76);
        public static readonly Color WarningColour = Color.FromRgb(0xE2, 0x94, 0x14);
        public static readonly Color DangerColour = Color.FromRgb(0xDB, 0x4C, 0x4C);

        public static readonly Brush Accent = new SolidColorBrush(AccentColour);
        public static readonly Brush AccentDeep = new SolidColorBrush(AccentDeepColour);
        public static readonly Brush Violet = new SolidColorBrush(VioletColour);
        public static readonly Brush Teal = new SolidColorBrush(TealColour);

        /// <summary>
        /// PageMargin and CardPadding are the same on all four sides; RowMargin adds space only
        /// below each row.
        /// </summary>
        public static readonly Thickness PageMargin = new Thickness(22);
        public static readonly Thickness CardPadding = new Thickness(20);
        public static readonly Thickness RowMargin = new Thickness(0, 0, 0, 14);

        public static Brush Gradient(Color @from, Color to)
        {
            // Start and end points are in relative bounding-box coordinates, so the gradient runs
            // straight down from the top centre to the bottom centre of whatever it paints.
            var brush = new LinearGradientBrush { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };
            brush.GradientStops.Add(new GradientStop(@from, 0));
            brush.GradientStops.Add(new GradientStop(to, 1));
            // Each call returns a new brush; freezing makes it immutable and lets any thread use
            // it.
            brush.Freeze();
            return brush;
        }

        // Icons resolve straight from the CommonResources assembly. Failures are counted and
        // recorded rather than thrown.
        public static BitmapImage Icon(string folder, string name)
        {
            // The pack URI points into the CommonResources assembly, for example folder "Toolbar"
            // and name "Save" load Images/Toolbar/Save.png. Any exception while loading or
            // freezing is caught below.
            try
            {
                // Freeze so the image can be shared across controls and threads.
                var image = new BitmapImage(new Uri(string.Format(
                    "pack://application:,,,/Dorralor.WPF.Controls.CommonResources;Component/Images/{0}/{1}.png",
                    folder, name), UriKind.Absolute));
                image.Freeze();
                // This counts successful calls, not distinct icons, so loading the same icon twice
                // adds two.
                IconsResolved++;
                return image;
            }
            catch (Exception ex)
            {
                // This also counts every failed call. If "a/b" fails twice, IconsFailed becomes 2,
                // IconFailures holds "a/b" once, and FirstIconFailure keeps the message from the
                // first failure only.
                IconsFailed++;
                if (FirstIconFailure == null)
                {
                    FirstIconFailure = folder + "/" + name + " - " + ex.Message;
                }

                string label = folder + "/" + name;
                if (!IconFailures.Contains(label))
                {
                    IconFailures.Add(label);
                }

                // Callers receive null for a missing icon and must handle it.
                return null;
            }
        }

        public static int IconsResolved
        {
            get;
            private set;
        }

        public static int IconsFailed
        {
            get;
            private set;
        }

        public static string FirstIconFailure
        {
            get;
            private set;
        }

        /// <summary>
        /// This returns the live backing list itself, not a copy, so callers see later failures and
        /// can change the list.
        /// </summary>
        public static List<string> IconFailures => Failures;

        private static readonly List<string> Failures = new List<string>();

        // Slide photography. Degrades to null.
        public static BitmapImage Photograph(string name)
        {
            try
            {
                // Photos load from the application's own images/slides folder as .jpg files;
                // unlike Icon, failures are not counted or recorded.
                var image = new BitmapImage(new Uri(
                    "pack://application:,,,/images/slides/" + name + ".jpg", UriKind.Absolute));
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
