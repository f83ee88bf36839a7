/*
 * SmartInfoPanel is a ContentControl whose state is all held in dependency properties, so it can
 * be set from XAML, styles, bindings and animations. These properties cover lighting colours, a
 * flip mode, border corner rounding, two sets of drop-shadow settings, and three extra content
 * slots besides the inherited Content. None of the registrations adds a change callback or
 * validation, so setting a value triggers no code here. Whatever reads these values must take them
 * from the properties themselves.
 */
using System; using System.Runtime.CompilerServices; using Dorralor.WPF.Controls.Containers.Properties; using System.Collections.Generic; using System.ComponentModel; using System.Diagnostics; using System.Windows; using System.Windows.Controls; using System.Windows.Controls.Primitives; using System.Windows.Media; using System.Windows.Media.Effects; using System.Windows.Shell; namespace Dorralor.WPF.Controls.Containers;

public partial class SmartInfoPanel : ContentControl {
	/// <summary>
	/// The Color properties registered without metadata default to default(Color), which is all
	/// channels zero and therefore fully transparent.
	/// </summary>
	public static readonly DependencyProperty DirectionalLightColorProperty = DependencyProperty.Register("DirectionalLightColor", typeof(Color), typeof(SmartInfoPanel));

	public static readonly DependencyProperty AmbientLightColorProperty = DependencyProperty.Register("AmbientLightColor", typeof(Color), typeof(SmartInfoPanel));

	/// <summary>
	/// With no metadata, the default is the enum's zero value, FlipLeftToRight, because that is the
	/// first member of FlipType.
	/// </summary>
	public static readonly DependencyProperty RotateFlipTypeProperty = DependencyProperty.Register("RotateFlipType", typeof(FlipType), typeof(SmartInfoPanel));

	/// <summary>
	/// Defaults to false. The corner radius below defaults to a CornerRadius of all zeros.
	/// </summary>
	public static readonly DependencyProperty IsBorderEdgeCurvedProperty = DependencyProperty.Register("IsBorderEdgeCurved", typeof(bool), typeof(SmartInfoPanel));

	public static readonly DependencyProperty BorderEdgeCornerRadiusProperty = DependencyProperty.Register("BorderEdgeCornerRadius", typeof(CornerRadius), typeof(SmartInfoPanel));

	/// <summary>
	/// The literal 0.0 matters because WPF requires the default's runtime type to match the
	/// registered type exactly. Writing new(0) would box an int, and Register would throw when the
	/// class is first initialised.
	/// </summary>
	public static readonly DependencyProperty RotatableContentDropShadowSoftnessProperty = DependencyProperty.Register("RotatableContentDropShadowSoftness", typeof(double), typeof(SmartInfoPanel), new(0.0));

	public static readonly DependencyProperty BorderDropShadowSoftnessProperty = DependencyProperty.Register("BorderDropShadowSoftness", typeof(double), typeof(SmartInfoPanel), new(0.0));

	/// <summary>
	/// This object slot sits beside the inherited Content. It defaults to null, so it is empty
	/// until something is assigned to it.
	/// </summary>
	public static readonly DependencyProperty NonRotatableContentProperty = DependencyProperty.Register("NonRotatableContent", typeof(Object), typeof(SmartInfoPanel), new(null));

	public static readonly DependencyProperty BorderDropShadowColorProperty = DependencyProperty.Register("BorderDropShadowColor", typeof(Color), typeof(SmartInfoPanel));

	public static readonly DependencyProperty RotatableContentDropShadowColorProperty = DependencyProperty.Register("RotatableContentDropShadowColor", typeof(Color), typeof(SmartInfoPanel));

	/// <summary>
	/// Both shadow switches default to false. Their colour and softness properties have no effect
	/// on their own here.
	/// </summary>
	public static readonly DependencyProperty IsBorderDropShadowEnabledProperty = DependencyProperty.Register("IsBorderDropShadowEnabled", typeof(bool), typeof(SmartInfoPanel));

	public static readonly DependencyProperty IsRotatableContentDropShadowEnabledProperty = DependencyProperty.Register("IsRotatableContentDropShadowEnabled", typeof(bool), typeof(SmartInfoPanel));

	/// <summary>
	/// The face and back slots are independent objects. Either can be null, and nothing here checks
	/// that both are set.
	/// </summary>
	public static readonly DependencyProperty RotatableContentFaceProperty = DependencyProperty.Register("RotatableContentFace", typeof(Object), typeof(SmartInfoPanel), new(null));

	public static readonly DependencyProperty RotatableContentBackProperty = DependencyProperty.Register("RotatableContentBack", typeof(Object), typeof(SmartInfoPanel), new(null));
	/// <summary>
	/// The CLR wrappers only forward to GetValue and SetValue. XAML and bindings call SetValue
	/// directly, so any logic added to these setters would be skipped for those callers.
	/// </summary>
	public Color DirectionalLightColor { get => (Color)GetValue(DirectionalLightColorProperty); set => SetValue(DirectionalLightColorProperty, value); }
	public Color AmbientLightColor { get => (Color)GetValue(AmbientLightColorProperty); set => SetValue(AmbientLightColorProperty, value); }
	public FlipType RotateFlipType { get => (FlipType)GetValue(RotateFlipTypeProperty); set => SetValue(RotateFlipTypeProperty, value); }
	public bool IsBorderEdgeCurved { get => (bool)GetValue(IsBorderEdgeCurvedProperty); set => SetValue(IsBorderEdgeCurvedProperty, value); }
	public CornerRadius BorderEdgeCornerRadius { get => (CornerRadius)GetValue(BorderEdgeCornerRadiusProperty); set => SetValue(BorderEdgeCornerRadiusProperty, value); }
	public double RotatableContentDropShadowSoftness { get => (double)GetValue(RotatableContentDropShadowSoftnessProperty); set => SetValue(RotatableContentDropShadowSoftnessProperty, value); }
	public double BorderDropShadowSoftness { get => (double)GetValue(BorderDropShadowSoftnessProperty); set => SetValue(BorderDropShadowSoftnessProperty, value); }
	public object NonRotatableContent { get => GetValue(NonRotatableContentProperty); set => SetValue(NonRotatableContentProperty, value); }
	public Color BorderDropShadowColor { get => (Color)GetValue(BorderDropShadowColorProperty); set => SetValue(BorderDropShadowColorProperty, value); }
	public Color RotatableContentDropShadowColor { get => (Color)GetValue(RotatableContentDropShadowColorProperty); set => SetValue(RotatableContentDropShadowColorProperty, value); }
	public bool IsBorderDropShadowEnabled { get => (bool)GetValue(IsBorderDropShadowEnabledProperty); set => SetValue(IsBorderDropShadowEnabledProperty, value); }
	public bool IsRotatableContentDropShadowEnabled { get => (bool)GetValue(IsRotatableContentDropShadowEnabledProperty); set => SetValue(IsRotatableContentDropShadowEnabledProperty, value); }
	public object RotatableContentFace { get => GetValue(RotatableContentFaceProperty); set => SetValue(RotatableContentFaceProperty, value); }
	public object RotatableContentBack { get => GetValue(RotatableContentBackProperty); set => SetValue(RotatableContentBackProperty, value); }
	/// <summary>
	/// The constructor does nothing. All defaults come from the static registrations above.
	/// </summary>
	public SmartInfoPanel() { }

	/// <summary>
	/// The numeric values follow declaration order, with FlipLeftToRight being zero. Reordering the
	/// members changes both the RotateFlipType default and the meaning of any stored numeric
	/// values.
	/// </summary>
	public enum FlipType { FlipLeftToRight, ManualPushAutoPop, StandardFlip, FlipRightToLeft, FlipByLeftDown, FlipAntiClockwise, FlipClockwise }
}
