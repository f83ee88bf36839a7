using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;

namespace Dorralor.WPF.Controls.Containers;

/// <summary>
/// The turning part of SmartInfoPanel: its face and back are the two sides of a card in a 3D
/// scene lit by the panel's ambient and directional lights. Flip(), or a click on the card, turns
/// it over about the axis its RotateFlipType names. The card takes its size from its face. The
/// template's PART_Edge border takes the curved edge and the border shadow; PART_FlipHost holds
/// the scene and its shadow.
/// </summary>
public partial class SmartInfoPanel {
	private readonly AxisAngleRotation3D rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0);
	/// <summary>
	/// A turn about a diagonal lays the card across its own place; this spin in the card's plane,
	/// made during the turn, brings it back onto it.
	/// </summary>
	private readonly AxisAngleRotation3D spin = new AxisAngleRotation3D(new Vector3D(0, 0, 1), 0);
	private readonly AmbientLight ambientLight = new AmbientLight();
	private readonly DirectionalLight directionalLight = new DirectionalLight(Colors.White, new Vector3D(0, 0, -1));
	private readonly MeshGeometry3D faceMesh = new MeshGeometry3D(), backMesh = new MeshGeometry3D();
	private Border edge;
	private Decorator flipHost;
	private Viewport3D scene;
	private Size cardSize = new Size(4, 3);
	private bool showingBack;

	static SmartInfoPanel() {
		DefaultStyleKeyProperty.OverrideMetadata(typeof(SmartInfoPanel), new FrameworkPropertyMetadata(typeof(SmartInfoPanel)));
	}

	/// <summary>
	/// A turn about the X axis, or about a diagonal with the spin, shows the back upside down
	/// unless it is mirrored top to bottom; a turn about the Y axis needs it mirrored left to right.
	/// </summary>
	private bool TurnsTopToBottom => RotateFlipType is FlipType.FlipByLeftDown or FlipType.ManualPushAutoPop or FlipType.FlipClockwise or FlipType.FlipAntiClockwise;

	/// <summary>
	/// Turns the card over, from the face to the back or back again, in the direction of
	/// RotateFlipType.
	/// </summary>
	public void Flip() {
		var (axis, turn, spinBy) = RotateFlipType switch {
			FlipType.FlipRightToLeft => (new Vector3D(0, 1, 0), -180.0, 0.0),
			FlipType.FlipByLeftDown => (new Vector3D(1, 0, 0), 180.0, 0.0),
			FlipType.ManualPushAutoPop => (new Vector3D(1, 0, 0), -180.0, 0.0),
			FlipType.FlipClockwise => (new Vector3D(1, 1, 0), 180.0, -90.0),
			FlipType.FlipAntiClockwise => (new Vector3D(-1, 1, 0), 180.0, 90.0),
			_ => (new Vector3D(0, 1, 0), 180.0, 0.0),
		};
		double from = showingBack ? 180 : 0;
		rotation.Axis = axis;
		showingBack = !showingBack;
		var duration = TimeSpan.FromMilliseconds(600);
		rotation.BeginAnimation(AxisAngleRotation3D.AngleProperty,
			new DoubleAnimation(from, from + turn, duration) { EasingFunction = new QuadraticEase() });
		spin.BeginAnimation(AxisAngleRotation3D.AngleProperty,
			new DoubleAnimation(showingBack ? spinBy : 0, duration) { EasingFunction = new QuadraticEase() });
	}

	public override void OnApplyTemplate() {
		base.OnApplyTemplate();
		if (flipHost != null)
			flipHost.MouseLeftButtonUp -= HandleFlipHostClick;
		edge = GetTemplateChild("PART_Edge") as Border;
		flipHost = GetTemplateChild("PART_FlipHost") as Decorator;
		if (flipHost != null) {
			flipHost.Child = scene ??= BuildScene();
			flipHost.MouseLeftButtonUp += HandleFlipHostClick;
		}
		UpdateLook();
	}

	private void HandleFlipHostClick(object sender, MouseButtonEventArgs e) {
		Flip();
	}

	private Viewport3D BuildScene() {
		var viewport = new Viewport3D {
			Camera = new PerspectiveCamera(new Point3D(0, 0, 3.4), new Vector3D(0, 0, -1), new Vector3D(0, 1, 0), 45)
		};
		viewport.Children.Add(new ModelVisual3D { Content = new Model3DGroup { Children = { ambientLight, directionalLight } } });
		var card = new ModelVisual3D { Transform = new Transform3DGroup { Children = { new RotateTransform3D(rotation), new RotateTransform3D(spin) } } };
		var face = Side(faceMesh, RotatableContentFaceProperty);
		// The scene itself reports no size, so the face's own size gives the card and the scene theirs.
		((FrameworkElement)face.Visual).SizeChanged += (s, e) => SizeCard(e.NewSize);
		card.Children.Add(face);
		card.Children.Add(Side(backMesh, RotatableContentBackProperty));
		viewport.Children.Add(card);
		ShapeCard();
		return viewport;
	}

	private Viewport2DVisual3D Side(MeshGeometry3D mesh, DependencyProperty content) {
		var presenter = new ContentPresenter();
		presenter.SetBinding(ContentPresenter.ContentProperty, new Binding(content.Name) { Source = this });
		var material = new DiffuseMaterial();
		Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
		return new Viewport2DVisual3D { Geometry = mesh, Material = material, Visual = presenter };
	}

	private void SizeCard(Size size) {
		if (size.Width <= 0 || size.Height <= 0)
			return;
		cardSize = size;
		scene.Width = size.Width;
		scene.Height = size.Height;
		ShapeCard();
	}

	/// <summary>
	/// Gives the card the face's aspect; the back is the same rectangle facing the other way, its
	/// picture mirrored so it reads upright once turned.
	/// </summary>
	private void ShapeCard() {
		double w = 1.2, h = 1.2 * cardSize.Height / cardSize.Width;
		var corners = new Point3DCollection { new Point3D(-w, h, 0), new Point3D(-w, -h, 0), new Point3D(w, -h, 0), new Point3D(w, h, 0) };
		faceMesh.Positions = corners;
		faceMesh.TextureCoordinates = new PointCollection { new Point(0, 0), new Point(0, 1), new Point(1, 1), new Point(1, 0) };
		faceMesh.TriangleIndices = new Int32Collection { 0, 1, 2, 0, 2, 3 };
		backMesh.Positions = corners;
		backMesh.TextureCoordinates = TurnsTopToBottom
			? new PointCollection { new Point(0, 1), new Point(0, 0), new Point(1, 0), new Point(1, 1) }
			: new PointCollection { new Point(1, 0), new Point(1, 1), new Point(0, 1), new Point(0, 0) };
		backMesh.TriangleIndices = new Int32Collection { 0, 2, 1, 0, 3, 2 };
	}

	protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
		base.OnPropertyChanged(e);
		if (e.Property == RotateFlipTypeProperty)
			ShapeCard();
		if (e.Property != RotatableContentFaceProperty && e.Property != RotatableContentBackProperty && e.Property != NonRotatableContentProperty)
			UpdateLook();
	}

	/// <summary>
	/// The lights, the curved edge and the two drop shadows, from the panel's properties.
	/// </summary>
	private void UpdateLook() {
		// The light colours are registered without a default: left unset (transparent) they
		// light the card in gray and white rather than leaving it black.
		ambientLight.Color = AmbientLightColor.A == 0 ? Color.FromRgb(0x80, 0x80, 0x80) : AmbientLightColor;
		directionalLight.Color = DirectionalLightColor.A == 0 ? Colors.White : DirectionalLightColor;
		if (edge != null) {
			edge.CornerRadius = IsBorderEdgeCurved ? BorderEdgeCornerRadius : new CornerRadius(0);
			edge.Effect = IsBorderDropShadowEnabled ? new DropShadowEffect { Color = BorderDropShadowColor, BlurRadius = BorderDropShadowSoftness, ShadowDepth = 0 } : null;
		}
		if (flipHost != null)
			flipHost.Effect = IsRotatableContentDropShadowEnabled ? new DropShadowEffect { Color = RotatableContentDropShadowColor, BlurRadius = RotatableContentDropShadowSoftness, ShadowDepth = 3 } : null;
	}
}
