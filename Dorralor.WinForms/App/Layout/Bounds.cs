/*
 * Groups four integers in a mutable value type; each public field defaults to zero.
 */
namespace App.Layout;

internal struct Bounds
{
	public int FirstValue;

	public int SecondValue;

	public int ThirdValue;

	public int FourthValue;
}
