/*
 * Public enums for the picker's drop-down image, border style and date format.
 */
namespace Dorralor.WinFormControls
{
	public enum DropDownImageStyle
	{
		DropDownArrow,
		BuiltInCalendarImage,
		CustomImage
	}

	public enum BorderState
	{
		Normal,
		Dotted
	}
	
	public enum BinaryDatePickerFormat
	{
		Long,
		Short,
		Custom
	}
}
