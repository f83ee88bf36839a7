using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorralor.WinFormControls
{
	public sealed partial class BinaryDatePicker
	{
		///<summary>
		///BinaryDatePicker -- Constructor: the culture's short date format, no date, the range
		///1753-01-01 to 9998-12-31, and the text box, menu and drop-down joined up.
		///</summary>
		
		public BinaryDatePicker()
		{
			XMLDateArray = new System.Collections.ArrayList();
			format = BinaryDatePickerFormat.Short;
			chosenformat = BinaryCultureInfo.DateTimeFormat.ShortDatePattern;
			pNullDateString = "None";
			PMinValue = new DateTime(1753, 1, 1);
			PMaxValue = new DateTime(9998, 12, 31);
			PMinUserValue = PMinValue;
			PMaxUserValue = PMaxValue;
			PForeColor = SystemColors.WindowText;
			PBackColor = SystemColors.Window;
			PTodayButtonText = "Today";
			PCloseButtonText = "Close";
			TCVisible = true;
			TBColor = CBColor = SystemColors.Control;
			TFColor = CFColor = SystemColors.ControlText;
			TodayFS = CloseFS = FlatStyle.Standard;
			PDotBorderDepth = 4;
			PDotBorderGap = 5;
			PBorderColor = SystemColors.Highlight;
			PMarkSelectedDate = true;
			Legend = true;
			textdisplaystate = true;
			InitializeComponent();
			m_TextControl.Text = pNullDateString;
			PValueIsNull = true;
			Size = new Size(120, m_TextControl.Height);
		}
	}
}
