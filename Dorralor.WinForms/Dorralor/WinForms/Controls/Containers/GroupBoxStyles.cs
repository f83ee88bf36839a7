/*
 * Option sets for a group box: border line style, combinable corner flags and header placement.
 */
using System;

namespace Dorralor.WinForms.Controls.Containers;

public enum GroupBoxBorderStyle
{
	Normal,
	Dotted
}
[Flags]
public enum GroupBoxCornerTargets
{
	None = 0,
	TopLeft = 1,
	TopRight = 2,
	BottomLeft = 4,
	BottomRight = 8,
	/// <summary>
	/// All is 1|2|4|8 = 15, so it includes every single corner flag.
	/// </summary>
	All = 0xF
}
public enum GroupBoxHeaderAlignment
{
	TopLeft,
	TopCenter,
	TopRight,
	Custom
}
