/*
 * Paints a custom frame over a TextBox's non-client area after the standard WM_PAINT has run,
 * choosing the look from a private state value. ExtendedState, ShowBorderAlways and the mouse and
 * focus handlers move that state among the sunken 3D look (None), a window-colored frame (Normal)
 * and a solid or dashed BorderColor frame (Hot). A disabled control is painted as Disable whatever
 * the stored state is. WndProc lets the base class paint first and then calls DrawExtendedTextEx.
 * DrawExtendedTextEx draws through a whole-window DC sized by GetWindowRect and, when the control
 * is disabled, repaints the text itself, using MeasureText to center it vertically.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace Dorralor.WinFormControls
{
	internal sealed class BinaryDatePickerTextControl : TextBox
	{
		#region Structure

		/// <summary>
		/// Field order left, top, right, bottom matches the Win32 RECT layout that GetWindowRect
		/// and DrawText fill by reference.
		/// </summary>
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// Selects the branch in DrawExtendedTextEx: None gives sunken two-tone edges, Normal a
		/// window-colored frame, Hot a BorderColor frame, and Disable the greyed look with redrawn
		/// text.
		/// </summary>
		private enum ControlState
		{
			None,
			Hot,
			Normal,
			Disable
		}

		#endregion

		#region API

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern int DrawText(IntPtr thehdc, string theString, int theCount, ref RECT theRect, int theFormat);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern bool GetWindowRect(IntPtr thehWnd, ref RECT therect);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern IntPtr GetWindowDC(IntPtr thehWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern int ReleaseDC(IntPtr thehWnd, IntPtr thehDC);

		[DllImport("gdi32.dll")]
		static extern IntPtr SelectObject(IntPtr thehDC, IntPtr thehObject);

		[DllImport("gdi32.dll")]
		static extern bool DeleteObject(IntPtr thehObject);

		#endregion

		#region Field

		/// <summary>
		/// Starts at None, so the control looks sunken until ExtendedState or ShowBorderAlways
		/// moves it to Normal or Hot; the mouse and focus handlers only switch between Hot and
		/// Normal once it has left None.
		/// </summary>
		private ControlState theControlState = ControlState.None;

		/// <summary>
		/// Length of each dash in the Dotted frame: a dash starting at i runs to i plus this value.
		/// </summary>
		private int PDotBorderDepth = 4;

		public int DotBorderDepth
		{
			get { return PDotBorderDepth; }
			set
			{
				PDotBorderDepth = value;
				// Update after Invalidate makes the repaint happen now; every appearance setter
				// here uses the same pair.
				this.Invalidate();

				this.Update();
			}
		}

		/// <summary>
		/// Added to the loop index after each dash, and the loop's own increment adds one more, so
		/// dashes start every Gap + 1 pixels; with the defaults 4 and 5 they start at 0, 6, 12 and
		/// so on.
		/// </summary>
		private int PDotBorderGap = 5;

		public int DotBorderGap
		{
			get { return PDotBorderGap; }
			set
			{
				PDotBorderGap = value;
				this.Invalidate();

				this.Update();
			}
		}

		/// <summary>
		/// DrawBorder uses this nested type, which is a separate type from the namespace-level
		/// BorderState of the same name.
		/// </summary>
		public enum BorderState
		{
			Normal,
			Dotted
		}

		private BorderState PBorderState = BorderState.Normal;

		public BorderState DrawBorder
		{
			get { return PBorderState; }
			set
			{
				PBorderState = value;
				this.Invalidate();

				this.Update();
			}
		}

		private bool PShowBorderAlways = false;

		public bool ShowBorderAlways
		{
			get { return PShowBorderAlways; }
			set
			{
				PShowBorderAlways = value;
				// True pins the state at Hot, and the mouse and focus handlers then return early
				// so it never drops back; false sets Normal even if ExtendedState is off.
				if (PShowBorderAlways)
				{
					theControlState = ControlState.Hot;
					this.Invalidate();
					this.Update();
				}
				else
				{
					theControlState = ControlState.Normal;
					this.Invalidate();
					this.Update();
				}
			}
		}

		private bool PExtendedState = false;

		public bool ExtendedState
		{
			get { return PExtendedState; }
			set
			{
				PExtendedState = value;
				// Turning the extended look on picks Hot or Normal from ShowBorderAlways; turning
				// it off returns to None, the sunken style, and the trailing Invalidate and Update
				// repaint that case too.
				if (value == true)
				{
					if (PShowBorderAlways)
					{
						theControlState = ControlState.Hot;
						this.Invalidate();
						this.Update();
					}
					else
					{
						theControlState = ControlState.Normal;
						this.Invalidate();
						this.Update();
					}
				}
				else
				{
					theControlState = ControlState.None;
				}
				this.Invalidate();
				this.Update();
			}
		}

		private Color PBorderColor = SystemColors.ControlDarkDark;

		public Color BorderColor
		{
			get { return PBorderColor; }
			set
			{
				PBorderColor = value;
				this.Invalidate();

				this.Update();
			}
		}


		#endregion

		#region New
		public BinaryDatePickerTextControl()
		{
			// Fixed3D reserves the non-client border that the overlay paints into.
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}
		#endregion

		#region On

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// With ShowBorderAlways the state stays Hot and nothing repaints; a None state is left
			// unchanged but still repaints.
			if (PShowBorderAlways)
			{
				return;
			}
			else if (theControlState != ControlState.None)
			{
				theControlState = ControlState.Hot;
			}
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// The frame stays Hot while the control still holds focus, so moving the mouse away
			// after clicking in does not drop it to Normal.
			if (PShowBorderAlways)
			{
				return;
			}
			else if (theControlState != ControlState.None && !this.ContainsFocus)
			{
				theControlState = ControlState.Normal;
				this.Invalidate();
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			if (PShowBorderAlways)
			{
				return;
			}
			else if (theControlState != ControlState.None)
			{
				theControlState = ControlState.Hot;
			}
			this.Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Losing focus returns to Normal even if the mouse is still over the control.
			base.OnLostFocus(e);
			if (PShowBorderAlways)
			{
				return;
			}
			else if (theControlState != ControlState.None)
			{
				theControlState = ControlState.Normal;
			}
			this.Invalidate();
		}

		#endregion

		#region Methods

		protected override void WndProc(ref Message theMessage)
		{
			// Re-applied on every message so a changed BorderStyle cannot remove the border the
			// overlay draws on.
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

			bool ProcedureCheck = true;
			// ProcedureCheck comes back false when the message has already been passed to the base
			// class, so base.WndProc does not run twice.
			FinalizeProcedureCheck(ref ProcedureCheck, ref theMessage);
			if (ProcedureCheck)
			{
				base.WndProc(ref theMessage);
			}
		}

		private void FinalizeProcedureCheck(ref bool ProcedureCheck, ref Message theMessage)
		{
			switch (theMessage.Msg)
			{
				case 15: // WM_PAINT
					// The base TextBox paints first, so the frame drawn next is not painted over.
					base.WndProc(ref theMessage);
					// A disabled control overrides the stored state with Disable.
					DrawExtendedTextEx(this.Enabled == false ? ControlState.Disable : theControlState);
					ProcedureCheck = false;
					break;
			}
		}

		/// <summary>
		/// The parameter hides the field of the same name; only the passed value decides the
		/// branch.
		/// </summary>
		private void DrawExtendedTextEx(ControlState theControlState)
		{
			RECT theRectangleView = new RECT();
			// GetWindowRect returns screen coordinates, so only the size is kept and the origin is
			// set to 0,0 to match the window DC; a window from x 100 to 220 gives width 120.
			GetWindowRect(this.Handle, ref theRectangleView);
			Rectangle theRect = new Rectangle(0, 0
				, theRectangleView.right - theRectangleView.left
				, theRectangleView.bottom - theRectangleView.top);
			IntPtr theDC = GetWindowDC(this.Handle);
			// The Graphics is disposed at the end of this block, before ReleaseDC hands the DC
			// back.
			using (Graphics gf = Graphics.FromHdc(theDC))
			{
				using (Pen theFocuspen = new Pen(SystemBrushes.Window))
				{
					// DrawRectangle with width w covers w + 1 pixels, so this clears the ring just
					// inside the outer edge: for width 120 it spans x 1 to 118.
					gf.DrawRectangle(theFocuspen, theRect.Left + 1, theRect.Top + 1, theRect.Width - 3, theRect.Height - 3);
				}

				if (theControlState == ControlState.Normal)
				{
					using (Pen pn = new Pen(SystemBrushes.Window))
					{
						// Width - 1 places the frame on the outermost pixels, x 0 to Width - 1.
						gf.DrawRectangle(pn, theRect.Left, theRect.Top, theRect.Width - 1, theRect.Height - 1);
					}
				}
				else if (theControlState == ControlState.None)
				{
					using (Pen gDark = new Pen(SystemBrushes.ControlDark))
					{
						using Pen gDarkDark = new Pen(SystemBrushes.ControlDarkDark);
						// Top and left edges of the sunken look: ControlDark on the outer row,
						// ControlDarkDark on the row inside it.
						gf.DrawLine(gDark, theRect.Left, theRect.Top, theRect.Right - 2, theRect.Top);

						gf.DrawLine(gDarkDark, theRect.Left, theRect.Top + 1, theRect.Right - 2, theRect.Top + 1);

						gf.DrawLine(gDark, theRect.Left, theRect.Top, theRect.Left, theRect.Bottom - 2);

						gf.DrawLine(gDarkDark, theRect.Left + 1, theRect.Top, theRect.Left + 1, theRect.Bottom - 2);

						using Pen pTextBack = new Pen(SystemBrushes.Window);
						using Pen gLight = new Pen(SystemBrushes.ControlLight);

						gf.DrawLine(pTextBack, theRect.Left, theRect.Bottom, theRect.Right, theRect.Bottom);
						gf.DrawLine(gLight, theRect.Left + 2, theRect.Bottom - 2, theRect.Right - 2, theRect.Bottom - 2);
						gf.DrawLine(gLight, theRect.Right - 2, theRect.Top + 2, theRect.Right - 2, theRect.Bottom - 2);
						gf.DrawLine(pTextBack, theRect.Right, theRect.Top, theRect.Right, theRect.Bottom);
						// With ShowBorderAlways the inner bottom and right rows are also cleared
						// to window color.
						if (this.PShowBorderAlways)
						{
							gf.DrawLine(pTextBack, theRect.Left + 1, theRect.Bottom - 1, theRect.Right - 1, theRect.Bottom - 1);
							gf.DrawLine(pTextBack, theRect.Right - 1, theRect.Top + 1, theRect.Right - 1, theRect.Bottom - 1);
						}
					}
				}
				else if (theControlState == ControlState.Hot)
				{
					if (this.PBorderState == BorderState.Normal)
					{
						using Pen pn = new Pen(this.PBorderColor);
						gf.DrawRectangle(pn, theRect.Left, theRect.Top, theRect.Width - 1, theRect.Height - 1);
					}
					else
					{
						using Pen pn = new Pen(SystemBrushes.Window);
						// The outer ring is cleared to window color first, so the gaps between
						// dashes show background.
						gf.DrawRectangle(pn, theRect.Left, theRect.Top, theRect.Width - 1, theRect.Height - 1);

						using (Pen thePen = new Pen(this.PBorderColor))
						{
							Point left, right;

							// Top 
							for (int i = theRect.Left; i < theRect.Width; i++)
							{
								// Each pass draws one dash along the top edge, then skips the gap
								// before the next dash.
								left = new Point(i, theRect.Top);
								right = new Point(i + PDotBorderDepth, theRect.Top);
								gf.DrawLine(thePen, left, right);
								i += PDotBorderGap;
							}
							// A one-pixel segment closes the top-right corner whatever spacing the
							// last dash left.
							left = new Point(theRect.Width - 1, theRect.Top);
							right = new Point(theRect.Width, theRect.Top);
							gf.DrawLine(thePen, left, right);

							// Bottom <--

							for (int i = theRect.Left; i < theRect.Width; i++)
							{
								left = new Point(i, theRect.Bottom - 1);
								right = new Point(i + PDotBorderDepth, theRect.Bottom - 1);
								gf.DrawLine(thePen, left, right);
								i += PDotBorderGap;
							}
							left = new Point(theRect.Width - 1, theRect.Bottom - 1);
							right = new Point(theRect.Width, theRect.Bottom - 1);
							gf.DrawLine(thePen, left, right);


							// The left edge uses the same stepping, but runs down from Top.
							for (int i = theRect.Top; i < theRect.Bottom; i++)
							{
								left = new Point(theRect.Left, i);
								right = new Point(theRect.Left, i + PDotBorderDepth);
								gf.DrawLine(thePen, left, right);
								i += PDotBorderGap;
							}
							left = new Point(theRect.Left, theRect.Top + 1);
							right = new Point(theRect.Left, theRect.Top);
							gf.DrawLine(thePen, left, right);

							// The right edge is drawn on Right - 1, the last pixel column inside
							// the window.
							for (int i = theRect.Top; i < theRect.Bottom; i++)
							{
								left = new Point(theRect.Right - 1, i);
								right = new Point(theRect.Right - 1, i + PDotBorderDepth);
								gf.DrawLine(thePen, left, right);
								i += PDotBorderGap;
							}
							left = new Point(theRect.Left, theRect.Bottom - 1);
							right = new Point(theRect.Left, theRect.Bottom);
							gf.DrawLine(thePen, left, right);
						}
					}
				}
				else if (theControlState == ControlState.Disable)
				{
					// ExtendedState chooses a flat disabled look on a window background; otherwise
					// the disabled look is sunken on a Control background.
					if (this.ExtendedState)
					{
						// Filling the whole window rectangle covers the text the base class
						// painted, so the text is drawn again below in ControlDark.
						gf.FillRectangle(SystemBrushes.Window, theRect);

						Size theSize = MeasureText(gf, this.Text, this.Font);
						// Text is centered vertically with integer division: height 24 and text
						// height 15 give a top of (24 - 15) / 2 = 4.
						Point thePoint = new Point(theRect.Left + 1, theRect.Top + (theRect.Height - (theSize.Height)) / 2);
						// With a password character set, that character is repeated once per text
						// character so the real text is never drawn.
						if (this.PasswordChar != 0)
						{
							int PasswordCount = this.Text.Length;
							string strPassWord = new string(this.PasswordChar, PasswordCount);
							gf.DrawString(strPassWord, this.Font, SystemBrushes.ControlDark, thePoint);
						}
						else
						{
							gf.DrawString(this.Text, this.Font, SystemBrushes.ControlDark, thePoint);
						}

						using Pen pn = new Pen(SystemColors.InactiveBorder);
						// Same frame choice as the Hot state, but in InactiveBorder: a solid
						// rectangle, or dashes with the same stepping.
						if (this.PBorderState == BorderState.Normal)
						{
							gf.DrawRectangle(pn, theRect.Left, theRect.Top, theRect.Width - 1, theRect.Height - 1);
						}
						else
						{
							using Pen theWindowPen = new Pen(SystemBrushes.Window);
							gf.DrawRectangle(theWindowPen, theRect.Left, theRect.Top, theRect.Width - 1, theRect.Height - 1);

							using (Pen theWindowPenInActive = new Pen(SystemColors.InactiveBorder))
							{
								Point left, right;



								// Top 
								for (int i = theRect.Left; i < theRect.Width; i++)
								{
									left = new Point(i, theRect.Top);
									right = new Point(i + PDotBorderDepth, theRect.Top);
									gf.DrawLine(theWindowPenInActive, left, right);
									i += PDotBorderGap;
								}
								left = new Point(theRect.Width - 1, theRect.Top);
								right = new Point(theRect.Width, theRect.Top);
								gf.DrawLine(theWindowPenInActive, left, right);

								   // Bottom <--

								for (int i = theRect.Left; i < theRect.Width; i++)
								{
									left = new Point(i, theRect.Bottom - 1);
									right = new Point(i + PDotBorderDepth, theRect.Bottom - 1);
									gf.DrawLine(theWindowPenInActive, left, right);
									i += PDotBorderGap;
								}
								left = new Point(theRect.Width - 1, theRect.Bottom - 1);
								right = new Point(theRect.Width, theRect.Bottom - 1);
								gf.DrawLine(theWindowPenInActive, left, right);


								for (int i = theRect.Top; i < theRect.Bottom; i++)
								{
									left = new Point(theRect.Left, i);
									right = new Point(theRect.Left, i + PDotBorderDepth);
									gf.DrawLine(theWindowPenInActive, left, right);
									i += PDotBorderGap;
								}
								left = new Point(theRect.Left, theRect.Top + 1);
								right = new Point(theRect.Left, theRect.Top);
								gf.DrawLine(theWindowPenInActive, left, right);

								for (int i = theRect.Top; i < theRect.Bottom; i++)
								{
									left = new Point(theRect.Right - 1, i);
									right = new Point(theRect.Right - 1, i + PDotBorderDepth);
									gf.DrawLine(theWindowPenInActive, left, right);
									i += PDotBorderGap;
								}
								left = new Point(theRect.Left, theRect.Bottom - 1);
								right = new Point(theRect.Left, theRect.Bottom);
								gf.DrawLine(theWindowPenInActive, left, right);
							}
						}
					}
					else
					{
						// Control-colored background for the non-extended disabled look, with the
						// text redrawn over it.
						gf.FillRectangle(SystemBrushes.Control, theRect);

						Size theSize = MeasureText(gf, this.Text, this.Font);
						Point thePoint = new Point(theRect.Left + 1, theRect.Top + (theRect.Height - (theSize.Height)) / 2);
						if (this.PasswordChar != 0)
						{
							int PasswordCount = this.Text.Length;
							string strPassWord = new string(this.PasswordChar, PasswordCount);
							gf.DrawString(strPassWord, this.Font, SystemBrushes.ControlDark, thePoint);
						}
						else
						{
							gf.DrawString(this.Text, this.Font, SystemBrushes.ControlDark, thePoint);
						}

						using (Pen gDark = new Pen(SystemBrushes.ControlDark))
						{
							using Pen gDarkDark = new Pen(SystemBrushes.ControlDarkDark);
							gf.DrawLine(gDark, theRect.Left, theRect.Top, theRect.Right - 2, theRect.Top);
							gf.DrawLine(gDarkDark, theRect.Left, theRect.Top + 1, theRect.Right - 2, theRect.Top + 1);
							gf.DrawLine(gDark, theRect.Left, theRect.Top, theRect.Left, theRect.Bottom - 2);
							gf.DrawLine(gDarkDark, theRect.Left + 1, theRect.Top, theRect.Left + 1, theRect.Bottom - 2);

							using Pen pTextBack = new Pen(SystemBrushes.Window);
							using Pen gLightLight = new Pen(SystemBrushes.ControlLightLight);

							// ControlLightLight on the bottom and right edges completes the sunken
							// frame.
							gf.DrawLine(gLightLight, theRect.Left, theRect.Bottom, theRect.Right, theRect.Bottom);
							gf.DrawLine(gLightLight, theRect.Left + 1, theRect.Bottom - 1, theRect.Right - 1, theRect.Bottom - 1);
							gf.DrawLine(gLightLight, theRect.Right - 1, theRect.Top + 1, theRect.Right - 1, theRect.Bottom - 1);
							gf.DrawLine(gLightLight, theRect.Right, theRect.Top, theRect.Right, theRect.Bottom);
						}
					}
				}
			}
			// Releases the DC obtained from GetWindowDC, after the Graphics built on it has been
			// disposed.
			ReleaseDC(this.Handle, theDC);
		}

		/// <summary>
		/// Measures text with GDI DrawText using DT_SINGLELINE and DT_CALCRECT, which fills the
		/// rectangle with the text size and draws nothing.
		/// </summary>
		private static Size MeasureText(Graphics graphics, string text, Font font)
		{
			IntPtr theTemporaryHdc = graphics.GetHdc();
			IntPtr hFont = font.ToHfont();
			// previousObject is kept so the original font can be selected back in before the
			// created HFONT is deleted.
			IntPtr previousObject = SelectObject(theTemporaryHdc, hFont);
			RECT extent = new RECT();
			extent.left = 0;
			extent.right = 0;
			extent.top = 0;
			extent.bottom = 0;
			DrawText(theTemporaryHdc, text, text.Length, ref extent, 0x20 + 0x0400);
			SelectObject(theTemporaryHdc, previousObject);
			DeleteObject(hFont);
			// Hands the HDC back to the Graphics, which the caller needs before it draws with gf
			// again.
			graphics.ReleaseHdc(theTemporaryHdc);
			// extent starts at zero, so the size is simply the right and bottom values that
			// DrawText wrote.
			return new Size(extent.right - extent.left, extent.bottom - extent.top);
		} 

		#endregion
	}
}
