using System.Drawing;
using System.Windows.Forms;

namespace Dorralor.WinFormControls
{
	public sealed partial class BinaryDatePicker
	{
		internal sealed partial class BinaryGenericGraphicsHelper
		{
			///<summary>
			///Buffers a paint: l_this_gr draws on a bitmap of the clip rectangle, in the control's
			///own coordinates, and PerformPaint copies it onto the paint graphics. To_Paint is set
			///when the clip is empty, and then there is nothing to draw.
			///</summary>
			
			public BinaryGenericGraphicsHelper(PaintEventArgs e)
			{
				Rect_to_Store_Clip_Rect = e.ClipRectangle;
				if((Rect_to_Store_Clip_Rect.Width <= 0) || (Rect_to_Store_Clip_Rect.Height <= 0))
				{
					To_Paint = true;
					return;
				}
				l_graphics = e.Graphics;
				ClientBitmap = new Bitmap(Rect_to_Store_Clip_Rect.Width, Rect_to_Store_Clip_Rect.Height);
				l_this_gr = Graphics.FromImage(ClientBitmap);
				l_this_gr.TranslateTransform(-Rect_to_Store_Clip_Rect.X, -Rect_to_Store_Clip_Rect.Y);
			}
		}
	}
}
