/*
 * Declares seven named tab rendering modes; Default, being zero, is the enum's default value.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Containers
{
	public enum TabControlRenderingMode
	{
		Default,
		VisualStudio,
		Trapezium,
		RaisedTrapezium,
		Diamond,
		Custom,
		Blended
	}
}
