/*
 * Builds a Viewport3D scene inside the template's Decorator from the current items. The whole
 * scene is rebuilt whenever the items, the selection or any scene property changes. Each item is
 * hosted as a live 2D visual on a flat card, and all cards hang on one ring group. A card is
 * placed by tilting it by ItemRenderAngle, pushing it out to the ring radius, then swinging it
 * round to its slot angle. The ring's turn is one rotation object kept across rebuilds, so
 * TurnToSelected animates from the old angle to the selected slot. A click on an item sets
 * SelectedIndex, which triggers a rebuild and a turn.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace Dorralor.WPF.Controls.InteractionControls
{
    /// <summary>
    /// Shows its items on a ring in 3D: each item is ItemDimension in proportion, the ring is as
    /// wide as the items and GapBetweenItems between them need, and the camera stands
    /// DistanceFromCentreToUser in front of it. The selected item turns to the front (a click on an
    /// item selects it), standing GapBetweenCurrentDisplayFrontItemAndOthers out from the ring;
    /// every item is turned by ItemRenderAngle, lit by CarouselViewport3DAmbientLightColor, and
    /// mirrored below the ring when IsReflectionRenderingEnabled. The template's PART_Viewport
    /// (a Decorator) holds the scene.
    /// </summary>
    public class Carousel : Selector
    {
        /// <summary>
        /// No layout or render flags: scene changes are handled by rebuilding in the change
        /// callback, not by a layout pass.
        /// </summary>
        private const FrameworkPropertyMetadataOptions Scene = FrameworkPropertyMetadataOptions.None;

        public static readonly DependencyProperty ItemDimensionProperty =
            DependencyProperty.Register(nameof(ItemDimension), typeof(Size), typeof(Carousel), new FrameworkPropertyMetadata(new Size(200, 150), Scene, Rebuild));
        public static readonly DependencyProperty DistanceFromCentreToUserProperty =
            DependencyProperty.Register(nameof(DistanceFromCentreToUser), typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(1.0, Scene, Rebuild));
        public static readonly DependencyProperty GapBetweenItemsProperty =
            DependencyProperty.Register(nameof(GapBetweenItems), typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(1.0, Scene, Rebuild));
        public static readonly DependencyProperty GapBetweenCurrentDisplayFrontItemAndOthersProperty =
            DependencyProperty.Register(nameof(GapBetweenCurrentDisplayFrontItemAndOthers), typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(0.0, Scene, Rebuild));
        public static readonly DependencyProperty ItemRenderAngleProperty =
            DependencyProperty.Register(nameof(ItemRenderAngle), typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(0.0, Scene, Rebuild));
        public static readonly DependencyProperty IsReflectionRenderingEnabledProperty =
            DependencyProperty.Register(nameof(IsReflectionRenderingEnabled), typeof(bool), typeof(Carousel), new FrameworkPropertyMetadata(false, Scene, Rebuild));
        public static readonly DependencyProperty CarouselViewport3DAmbientLightColorProperty =
            DependencyProperty.Register(nameof(CarouselViewport3DAmbientLightColor), typeof(Color), typeof(Carousel), new FrameworkPropertyMetadata(Colors.White, Scene, Rebuild));

        /// <summary>
        /// Lives as long as the control and is reused by every rebuilt ring, so a turn carries on
        /// from its current angle instead of jumping.
        /// </summary>
        private readonly AxisAngleRotation3D ringTurn = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0);
        private Decorator host;

        static Carousel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Carousel), new FrameworkPropertyMetadata(typeof(Carousel)));
        }

        public Size ItemDimension { get => (Size)GetValue(ItemDimensionProperty); set => SetValue(ItemDimensionProperty, value); }
        public double DistanceFromCentreToUser { get => (double)GetValue(DistanceFromCentreToUserProperty); set => SetValue(DistanceFromCentreToUserProperty, value); }
        public double GapBetweenItems { get => (double)GetValue(GapBetweenItemsProperty); set => SetValue(GapBetweenItemsProperty, value); }
        public double GapBetweenCurrentDisplayFrontItemAndOthers { get => (double)GetValue(GapBetweenCurrentDisplayFrontItemAndOthersProperty); set => SetValue(GapBetweenCurrentDisplayFrontItemAndOthersProperty, value); }
        public double ItemRenderAngle { get => (double)GetValue(ItemRenderAngleProperty); set => SetValue(ItemRenderAngleProperty, value); }
        public bool IsReflectionRenderingEnabled { get => (bool)GetValue(IsReflectionRenderingEnabledProperty); set => SetValue(IsReflectionRenderingEnabledProperty, value); }
        public Color CarouselViewport3DAmbientLightColor { get => (Color)GetValue(CarouselViewport3DAmbientLightColorProperty); set => SetValue(CarouselViewport3DAmbientLightColorProperty, value); }

        /// <summary>
        /// Shared change callback for every scene property; any change discards and rebuilds the
        /// whole scene.
        /// </summary>
        private static void Rebuild(DependencyObject o, DependencyPropertyChangedEventArgs e) => ((Carousel)o).BuildScene();

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            host = GetTemplateChild("PART_Viewport") as Decorator;
            BuildScene();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            BuildScene();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            BuildScene();
        }

        /// <summary>
        /// Angle between neighbouring slots, e.g. 6 items give 60 degrees. Zero items give 0, so
        /// nothing divides by zero.
        /// </summary>
        private double Step => Items.Count == 0 ? 0 : 360.0 / Items.Count;

        /// <summary>
        /// Radius of the ring, in item widths: the items and their gaps go round it once.
        /// </summary>
        private double Radius => Math.Max(0.6, Items.Count * GapBetweenItems / (2 * Math.PI));

        private void BuildScene()
        {
            // Until OnApplyTemplate finds PART_Viewport there is nowhere to draw, so rebuilds are
            // skipped.
            if (host == null)
                return;
            // The viewport is created once and kept; later rebuilds only replace its children.
            var viewport = host.Child as Viewport3D;
            if (viewport == null)
            {
                viewport = new Viewport3D();
                host.Child = viewport;
            }
            // Each item's visual is taken out of the scene it was in before being placed again.
            foreach (var visual in viewport.Children)
                if (visual is ModelVisual3D group)
                    foreach (var side in group.Children)
                        if (side is Viewport2DVisual3D face)
                            face.Visual = null;
            viewport.Children.Clear();
            double radius = Radius;
            // The camera stands above the ring's front and looks slightly down. Its distance grows
            // with DistanceFromCentreToUser: the default 1 puts it at z = 1 + 2 = 3.
            viewport.Camera = new PerspectiveCamera(new Point3D(0, 0.1, 1 + DistanceFromCentreToUser * 2), new Vector3D(0, -0.05, -1), new Vector3D(0, 1, 0), 50);
            viewport.Children.Add(new ModelVisual3D { Content = new AmbientLight(CarouselViewport3DAmbientLightColor) });

            // Card height measured in card widths, since every card is one unit wide: 200 by 150
            // gives 0.75. A zero width falls back to 0.75.
            double aspect = ItemDimension.Width > 0 ? ItemDimension.Height / ItemDimension.Width : 0.75;
            // The ring is first turned by the shared rotation, then pushed back by its radius. An
            // item at slot angle 0 sits at z = radius inside the ring, so it ends up at the
            // origin, facing the camera.
            var ring = new ModelVisual3D
            {
                Transform = new Transform3DGroup { Children = { new RotateTransform3D(ringTurn), new TranslateTransform3D(0, 0, -radius) } }
            };
            for (int i = 0; i < Items.Count; i++)
            {
                // Items that are not UI elements get a new presenter on every rebuild.
                var element = Items[i] as UIElement ?? new ContentPresenter { Content = Items[i] };
                (element as FrameworkElement)?.SetValue(FrameworkElement.WidthProperty, ItemDimension.Width);
                (element as FrameworkElement)?.SetValue(FrameworkElement.HeightProperty, ItemDimension.Height);
                int index = i;
                // Removing before adding keeps exactly one handler per element, because UI element
                // items come back on every rebuild.
                element.MouseLeftButtonUp -= SelectItemUnderMouse;
                element.MouseLeftButtonUp += SelectItemUnderMouse;
                // Only the selected item stands out, by a twentieth of the gap setting: a gap of 4
                // moves it 0.2 further out.
                double outwards = radius + (i == SelectedIndex ? GapBetweenCurrentDisplayFrontItemAndOthers * 0.05 : 0);
                // Applied in order: the card is tilted about its own vertical axis, pushed out to
                // the ring, then swung round to its slot.
                var place = new Transform3DGroup
                {
                    Children =
                    {
                        new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), ItemRenderAngle)),
                        new TranslateTransform3D(0, 0, outwards),
                        new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), i * Step)),
                    }
                };
                var item = new ModelVisual3D { Transform = place };
                var material = new DiffuseMaterial();
                // Marks this material as the one that shows the hosted element, so the element is
                // drawn on the card and still takes input.
                Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
                item.Children.Add(new Viewport2DVisual3D { Geometry = Card(0.5, aspect / 2, 0, false), Material = material, Visual = element });
                if (IsReflectionRenderingEnabled)
                {
                    // Paints a copy of the live element, flipped upside down about its centre and
                    // faded to 35%.
                    var mirror = new VisualBrush(element) { Opacity = 0.35, RelativeTransform = new ScaleTransform(1, -1, 0.5, 0.5) };
                    // Worked for aspect 0.75: the item card's bottom edge is at -0.375, and the
                    // reflection is centred at -0.77, so its top edge is at -0.395. That leaves a
                    // 0.02 gap between them.
                    item.Children.Add(new ModelVisual3D { Content = new GeometryModel3D(Card(0.5, aspect / 2, -aspect - 0.02, true), new DiffuseMaterial(mirror)) });
                }
                ring.Children.Add(item);
            }
            viewport.Children.Add(ring);
            // Runs last so the ring turns using the step for the new item count.
            TurnToSelected();
        }

        private void SelectItemUnderMouse(object sender, MouseButtonEventArgs e)
        {
            // Looks the clicked element up among the items; a negative index leaves the selection
            // unchanged.
            int index = Items.IndexOf(sender);
            if (index >= 0)
                SelectedIndex = index;
        }

        /// <summary>
        /// A card centred at (0, y) of half-width w and half-height h, facing the viewer.
        /// </summary>
        private static MeshGeometry3D Card(double w, double h, double y, bool mirrored)
        {
            // Corners run top-left, bottom-left, bottom-right, top-right, with texture coordinates
            // to match, so the top of the visual lands at the card's top. Both triangles wind
            // counter-clockwise as seen from +z, the side facing the camera.
            return new MeshGeometry3D
            {
                Positions = new Point3DCollection { new Point3D(-w, y + h, 0), new Point3D(-w, y - h, 0), new Point3D(w, y - h, 0), new Point3D(w, y + h, 0) },
                TextureCoordinates = new PointCollection { new Point(0, 0), new Point(0, 1), new Point(1, 1), new Point(1, 0) },
                TriangleIndices = new Int32Collection { 0, 1, 2, 0, 2, 3 },
            };
        }

        /// <summary>
        /// Turns the ring so the selected item faces the viewer.
        /// </summary>
        private void TurnToSelected()
        {
            // Turning by minus the slot angle brings that slot to the front: with 6 items, index 2
            // turns the ring to -120 degrees. With no selection the ring turns back to 0.
            double target = SelectedIndex < 0 ? 0 : -SelectedIndex * Step;
            // Gives only a target, so the animation starts from wherever the shared rotation is,
            // even mid-turn.
            ringTurn.BeginAnimation(AxisAngleRotation3D.AngleProperty, new DoubleAnimation(target, TimeSpan.FromMilliseconds(500)) { EasingFunction = new QuadraticEase() });
        }
    }
}
