/*
 * Provides a date entry control made of a text box, a painted drop-down button strip on its right,
 * and a borderless calendar form that pops up under it. Text becomes a date by an exact parse with
 * chosenformat, then by an XML feed lookup or the keyword parser, and by the current Value when
 * those throw. The result goes to m_PrivateDateTime and, through the Value setter, is clamped to
 * the user bounds, given the time of day from the text, written back and announced with
 * BinaryDateChanged. The calendar builds a 6 by 7 grid of day cells around the month held by its
 * BinaryMonthView and reports a pick or a close through Calendar_Active_Handler, which leads back
 * into Value. BinaryMonthView steps months from its arrow strips, repeating on a 250 ms timer, or
 * opens BinaryMonthsListView with eleven months centred on the current one. InitializeComponent
 * wires the text box, menu and calendar events to this control.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;

namespace Dorralor.WinFormControls
{	
	public sealed partial class BinaryDatePicker : System.Windows.Forms.Control
	{
		
		//Set private variables
		BinaryDatePickerTextControl m_TextControl = new BinaryDatePickerTextControl();
		/// <summary>
		/// Flattened cells of the XML feed, in table, row, column order; XMLDateParser clears and
		/// refills it on each lookup and reads a value as the cell right after its key.
		/// </summary>
		private System.Collections.ArrayList XMLDateArray;
		/// <summary>
		/// Context menu entries built in InitializeComponent; only the Cut, Copy and Paste items
		/// have their Enabled state changed, by CustomRightClick on a right-button press.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem_new;
		/// <summary>
		/// Attached to the text box only while ShowCustomMenu is true, and disposed in Dispose.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu1;
		/// <summary>
		/// Looks up resources under this base name in the executing assembly; GetBuiltInImage reads
		/// the drop-down button bitmap through it, and a failure there is absorbed by OnPaint's
		/// catch, leaving the image undrawn.
		/// </summary>
		private System.Resources.ResourceManager rResMgr = new System.Resources.ResourceManager("Dorralor.BinaryDatePicker", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// Working date of the control; DateTime.MinValue stands for no date, and ValueIsNull, the
		/// key handlers and OnLeave treat it that way.
		/// </summary>
		private DateTime m_PrivateDateTime = DateTime.MinValue;
		/// <summary>
		/// Created once with the control and afterwards only shown and hidden, so settings pushed
		/// to it persist between openings.
		/// </summary>
		private BinaryDropDownCalendar m_DropDownCalendar = new BinaryDropDownCalendar();
		/// <summary>
		/// True while the button strip is held down; OnPaint draws the combo button pushed from it,
		/// OnMouseDown sets it and OnMouseUp clears it.
		/// </summary>
		private bool m_Check = false;
		/// <summary>
		/// Border settings mirrored to the text box; their setters change nothing unless
		/// EditControlStyleIsExtended is already true.
		/// </summary>
		private int PDotBorderDepth;
		private int PDotBorderGap;
		private BorderState PBorderState;
		private bool PShowBorderAlways;
		private System.Drawing.Color PBorderColor;
		//OBJECT EVENTS
		public event EventHandler BinaryDateChanged;
		/// <summary>
		/// These and BinaryDateChanged are raised only once the window handle exists, and always
		/// with null event arguments, so handlers must not read e.
		/// </summary>
		public event EventHandler BinaryCalendarActivated;
		public event EventHandler BinaryCalendarDeactivated;
		//PRIVATE GENERIC MUTATORS
		
		///<summary>
		///XMLLoad -- SOLELY FOR INTERNAL USE ONLY
		///</summary>	
		
		private void XMLLoad(ref System.Collections.ArrayList xml)
		{
			// Reads the file named by CustomDateXMLFeed into a DataSet and appends every cell, as
			// a string, to the list passed in, table by table, row by row, column by column. The
			// list is appended to, not cleared first.
			System.Data.DataSet ds = new System.Data.DataSet();
			using System.IO.StreamReader reader = new System.IO.StreamReader(PCustomDateXMLFeed);
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			// DTD declarations in the feed are parsed, and with the resolver set to null no
			// external entity or DTD file is fetched while reading.
			settings.DtdProcessing = System.Xml.DtdProcessing.Parse;
			settings.XmlResolver = null;
			ds.ReadXml(System.Xml.XmlReader.Create(reader, settings));
			//************************************************
			foreach(DataTable dt in ds.Tables)
			{
				foreach(DataRow dr in dt.Rows)
				{
					foreach (DataColumn dc in dt.Columns)
					{
						// For a table with a key column and a date column this yields key1, date1,
						// key2, date2 and so on, the pairing XMLDateParser depends on; with more
						// columns the cell after a key is no longer its date.
						xml.Add(dr[dc].ToString());
					}	
										
				}
			}
		}
		
		///<summary>
		///XMLDateParser -- SOLELY FOR INTERNAL USE ONLY
		///</summary>	
		
		private DateTime XMLDateParser(string s)
		{
			// Reloads and reflattens the feed file on every call, so a changed file is seen on the
			// next parse at the cost of a full read each time.
			System.Data.DataSet ds = new System.Data.DataSet();
			using System.IO.StreamReader reader = new System.IO.StreamReader(PCustomDateXMLFeed);
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			settings.DtdProcessing = System.Xml.DtdProcessing.Parse;
			settings.XmlResolver = null;
			ds.ReadXml(System.Xml.XmlReader.Create(reader, settings));
			//************************************************
			XMLDateArray.Clear();
			foreach(DataTable dt in ds.Tables)
			{
				foreach(DataRow dr in dt.Rows)
				{
					foreach (DataColumn dc in dt.Columns)
					{
						XMLDateArray.Add(dr[dc].ToString());
					}	
										
				}
			}
			//************************************************	
			int keyIndex = XMLDateArray.IndexOf(s);
			// The value is the cell right after the key: with cells [a, d1, b, d2], looking up b
			// finds index 2 and parses d2. Matching is exact and case-sensitive. A key that is
			// absent gives index -1, so the first cell is parsed; a key in the last cell makes the
			// index run past the end and throw.
			string valueIndex = XMLDateArray[keyIndex+1].ToString();
			ds.Dispose();
			// Parsed with the culture's general date parsing, not chosenformat; a value that does
			// not parse throws to the caller, whose catch falls back to the current Value.
			return System.DateTime.Parse(valueIndex, BinaryCultureInfo.DateTimeFormat);
		}
		/// <summary>
		/// Builds the context menu in display order, with a separator between Show Calendar and the
		/// relative-date items, then wires text box input, focus forwarding and the calendar's pick
		/// and close events to this control. The menu reaches the text box only through
		/// ShowCustomMenu.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem("Cu&t", new EventHandler(this.CustomClick1));
			this.menuItem2 = new System.Windows.Forms.MenuItem("&Copy", new EventHandler(this.CustomClick2));
			this.menuItem3 = new System.Windows.Forms.MenuItem("&Paste", new EventHandler(this.CustomClick3));
			this.menuItem4 = new System.Windows.Forms.MenuItem("Select &All", new EventHandler(this.CustomClick4));
			this.menuItem5 = new System.Windows.Forms.MenuItem("&Delete", new EventHandler(this.CustomClick5));
			this.menuItem6 = new System.Windows.Forms.MenuItem("Show Ca&lendar", new EventHandler(this.CustomClick6));
			this.menuItem_new = new System.Windows.Forms.MenuItem("-");
			this.menuItem8 = new System.Windows.Forms.MenuItem("&Yesterday", new EventHandler(this.CustomClick8));
			this.menuItem9 = new System.Windows.Forms.MenuItem("T&oday", new EventHandler(this.CustomClick9));
			this.menuItem10 = new System.Windows.Forms.MenuItem("To&morrow", new EventHandler(this.CustomClick10));
			this.menuItem11 = new System.Windows.Forms.MenuItem("One Week &From Now", new EventHandler(this.CustomClick11));
			this.menuItem12 = new System.Windows.Forms.MenuItem("One Week &Before Now", new EventHandler(this.CustomClick12));
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5, this.menuItem6,
				this.menuItem_new, this.menuItem8, this.menuItem9, this.menuItem10, this.menuItem11, this.menuItem12});
			m_TextControl.KeyDown += new KeyEventHandler(this.CustomKeyDown);
			m_TextControl.MouseDown += new MouseEventHandler(this.CustomRightClick);
			m_TextControl.KeyPress += new KeyPressEventHandler(this.CustomKeyPress);
			m_TextControl.TextChanged += new EventHandler(this.OnTextChanged);
			m_TextControl.DoubleClick += new EventHandler(this.CustomDoubleClick);
			this.GotFocus += new EventHandler(this.OnThisGotFocus);
			m_DropDownCalendar.Calendar_Active_Handler += new EventHandler(this.DropDownCalendarActive_Event);
			m_DropDownCalendar.Calendar_InActive_Handler += new EventHandler(this.DropDownCalendarInActive_Event);
			this.Controls.Add(m_TextControl);
		}
		//PRIVATE GENERIC  ACCESSORS
		
		///<summary>
		///CustomDateParser -- Accessor for Property GenericDateParser
		///</summary>	
		
		private DateTime CustomDateParser(string s)
		{
			// Turns a keyword or a chosenformat string into a date. Keywords are matched after
			// lowercasing in the control's culture and give midnight dates relative to
			// DateTime.Today, so Tomorrow yields today plus one day at 00:00. Every exception is
			// swallowed, including one from a null string, so unparsable input returns
			// DateTime.MinValue, which callers read as no date; their catch fallbacks are
			// therefore reached only through the XML path.
			DateTime dt = DateTime.MinValue;
			try
			{
				switch(s.ToLower(BinaryCultureInfo))
				{
				case "today":
					dt = DateTime.Today;
					break;
				case "yesterday":
					dt = DateTime.Today.AddDays(-1);
					break;
				case "tomorrow":
					dt = DateTime.Today.AddDays(1);
					break;
				case "one week before now":
					dt = DateTime.Today.AddDays(-7);
					break;
				case "one week from now":
					dt = DateTime.Today.AddDays(7);
					break;
				default:
					dt = DateTime.ParseExact(s, chosenformat, BinaryCultureInfo.DateTimeFormat);
					break;
				}
			}
			catch{}
			return dt;
		}
		//CUSTOM PROPERTIES
		
		///<summary>
		///DotBorderDepth -- Accessor and Mutator for Property DotBorderDepth
		///</summary>	
		
		public int DotBorderDepth
		{
			get
			{
				return PDotBorderDepth;
			}
			
			set
			{
				// Border setters are ignored unless EditControlStyleIsExtended is true, so that
				// property has to be set first; a value assigned earlier is dropped, not stored
				// for later.
				if(EditControlStyleIsExtended)
				{
					PDotBorderDepth = value;
					// Pushed to the text box, which draws the border; Invalidate followed by
					// Update repaints at once instead of waiting for the next paint message.
					m_TextControl.DotBorderDepth = PDotBorderDepth;
					Invalidate();
					Update();
				}				
			}
		}
		
		
		///<summary>
		///DotBorderGap -- Accessor and Mutator for Property DotBorderGap
		///</summary>	
		
		public int DotBorderGap
		{
			get
			{
				return PDotBorderGap;
			}
			
			set
			{
				if(EditControlStyleIsExtended)
				{
					PDotBorderGap = value;
					m_TextControl.DotBorderGap = PDotBorderGap;
					Invalidate();
					Update();
				}
			}
		}
				
		///<summary>
		///DrawBorderAs -- Accessor and Mutator for Property DrawBorderAs
		///</summary>
		
		public Dorralor.WinFormControls.BorderState DrawBorderAs
		{
			get
			{
				return PBorderState;
			}
			
			set
			{
				if(EditControlStyleIsExtended)
				{
					PBorderState = value;
					// Maps this control's BorderState onto the text box's own enum: Dotted stays
					// Dotted and any other value becomes Normal.
					if(PBorderState == BorderState.Dotted)
					{
						m_TextControl.DrawBorder = BinaryDatePickerTextControl.BorderState.Dotted;
					}
					else
					{
						m_TextControl.DrawBorder = BinaryDatePickerTextControl.BorderState.Normal;
					}
					Invalidate();
					Update();
				}
			}
		}

		
		///<summary>
		///ShowBorderAlways -- Accessor and Mutator for Property ShowBorderAlways
		///</summary>
		
		public bool ShowBorderAlways
		{
			get
			{
				return PShowBorderAlways;
			}
			
			set
			{
				if(EditControlStyleIsExtended)
				{
					PShowBorderAlways = value;
					m_TextControl.ShowBorderAlways = PShowBorderAlways;
					Invalidate();
					Update();
				}
			}
		}
		
		
		///<summary>
		///BorderColor -- Accessor and Mutator for Property BorderColor
		///</summary>
		
		public System.Drawing.Color BorderColor
		{
			get
			{
				return PBorderColor;
			}
			
			set
			{
				if(EditControlStyleIsExtended)
				{
					PBorderColor = value;
					m_TextControl.BorderColor = PBorderColor;
					Invalidate();
					Update();
				}
			}
		}
		/// <summary>
		/// The button settings from here through CloseButtonFlatStyle are only stored;
		/// CustomDoubleClick and OnMouseDown copy them to the calendar each time they open it, so a
		/// change shows on the next opening.
		/// </summary>
		private bool TCVisible;
		//ACCESSORS AND MUTATORS FOR property TodayCloseButtonsAreVisible
		public bool TodayCloseButtonsAreVisible
		{
			get
			{
				return TCVisible;
			}
			set
			{
				TCVisible = value;
			}
		}
		private Color TBColor;
		//ACCESSORS AND MUTATORS FOR PROPERTY TodayButtonBackColor
		public Color TodayButtonBackColor
		{
			get
			{
				return TBColor;
			}
			set
			{
				TBColor = value;
			}
		}
		private Color CBColor;
		//ACCESSORS AND MUTATORS FOR PROPERTY CloseButtonBackColor
		public Color CloseButtonBackColor
		{
			get
			{
				return CBColor;
			}
			set
			{
				CBColor = value;
			}
		}
		private Color TFColor;
		//ACCESSORS AND MUTATORS FOR PROPERTY TodayButtonForeColor
		public Color TodayButtonForeColor
		{
			get
			{
				return TFColor;
			}
			set
			{
				TFColor = value;
			}
		}
		private Color CFColor;
		//ACCESSORS AND MUTATORS FOR PROPERTY CloseButtonForeColor
		public Color CloseButtonForeColor
		{
			get
			{
				return CFColor;
			}
			set
			{
				CFColor = value;
			}
		}
		private FlatStyle TodayFS;
		//ACCESSORS AND MUTATORS FOR PROPERTY TodayButtonFlatStyle
		public FlatStyle TodayButtonFlatStyle 
		{
			get
			{
				return TodayFS;
			}
			set
			{
				TodayFS = value;
			}
		}
		private FlatStyle CloseFS;
		//ACCESSORS AND MUTATORS FOR PROPERTY CloseButtonFlatStyle
		public FlatStyle CloseButtonFlatStyle 
		{
			get
			{
				return CloseFS;
			}
			set
			{
				CloseFS = value;
			}
		}
		private string PTodayButtonText;
		//ACCESSORS AND MUTATORS FOR PROPERTY TodayButtonText
		public string TodayButtonText
		{
			get
			{
				return PTodayButtonText;
			}
			set
			{
				PTodayButtonText = value;
				// Unlike the colours and styles, the text goes to the calendar at once, and
				// CustomDoubleClick and OnMouseDown copy it again when they open it.
				m_DropDownCalendar.TodayButtonText = value;
				Invalidate();
				Update();
			}
		}
		private string PCloseButtonText;
		//ACCESSORS AND MUTATORS FOR PROPERTY CloseButtonText
		public string CloseButtonText
		{
			get
			{
				return PCloseButtonText;
			}
			set
			{
				PCloseButtonText = value;
				m_DropDownCalendar.CloseButtonText = value;
				Invalidate();
				Update();
			}
		}
		//CULTURE INFO
		private CultureInfo pCultureInfo = CultureInfo.CurrentCulture;
		//ACCESSORS FOR PROPERTY BinaryCultureInfo
		
		///<summary>
		///BinaryCultureInfo -- Accessor for property BinaryCultureInfo
		///</summary>
		
		public CultureInfo BinaryCultureInfo
		{
			// Read-only; captured from CurrentCulture when the control is built and used for every
			// parse and format here. The calendar grid and month titles use the static
			// BinaryDropDownCalendar.BinaryCultureInfo instead, which this property does not
			// change.
			get
			{
				return pCultureInfo;
			}
		}
		private bool PShowCustomMenu;
		//ACCESSORS AND MUTATORS FOR PROPERTY ShowCustomMenu
		public bool ShowCustomMenu
		{
			get
			{
				return PShowCustomMenu;
			}
			
			set
			{				
				// False detaches the menu, and CustomRightClick then returns at once; true
				// attaches contextMenu1 to the text box.
				PShowCustomMenu = value;
				if(!PShowCustomMenu)
				{
					m_TextControl.ContextMenu = null;						
				}
				else
				{
					m_TextControl.ContextMenu = this.contextMenu1;
				}
				Invalidate();
			}
		}
		private bool PEditControlStyle;
		//ACCESSORS FOR EditControlStyleIsExtended
		
		///<summary>
		///EditControlStyleIsExtended -- Mutator and acccessor for Property EditControlStyleIsExtended
		///</summary>
		
		public bool EditControlStyleIsExtended
		{
			get
			{
				return PEditControlStyle;
			}
			
			set
			{
				// Forwarded to the text box as ExtendedState; the border setters above check this
				// flag before applying anything.
				PEditControlStyle = value;
				m_TextControl.ExtendedState = value;							
				Invalidate();
				Update();
			}
		}
		private BinaryDatePickerFormat format;
		//ACCESSOR FOR PROPERTY Format
		
		///<summary>
		///Format -- Accessor for Property Format
		///</summary>

		public BinaryDatePickerFormat Format
		{
			get
			{
				return format;
			}
		}
		private bool PMarkSelectedDate;
		//ACCESSORS AND MUTATORS FOR PROPERTY MarkSelectedDate
		
		///<summary>
		///MarkSelectedDate -- Accessor and Mutator for Property MarkSelectedDate
		///</summary>
		
		public bool MarkSelectedDate
		{
			get
			{
				return PMarkSelectedDate;
			}
			
			set
			{
				PMarkSelectedDate = value;
				// Stored on the calendar, where it controls the selection and today ellipses and,
				// together with CalendarLegendDisplay, whether the legend is drawn and how tall
				// the painted area is.
				m_DropDownCalendar.MarkSelectedDates = PMarkSelectedDate;
			}
		}
		/// <summary>
		/// PMinUserValue and PMaxUserValue are the bounds the Value setter clamps to; PMinValue and
		/// PMaxValue are the outer limits those bounds must fall inside.
		/// </summary>
		private DateTime PMinUserValue;
		private DateTime  PMaxUserValue;
		private DateTime PMinValue;
		private DateTime PMaxValue;
		//ACCESSORS AND MUTATORS FOR PROPERTY MinValue
		
		///<summary>
		///MinValue -- Accessor and Mutator for Property MinValue
		///</summary>

		public DateTime MinValue
		{
			get
			{
				return PMinUserValue;
			}
			
			set
			{
				// A minimum outside [PMinValue, PMaxValue] is not rejected but replaced by
				// PMinValue.
				if(value < PMinValue || value > PMaxValue)
				{
					PMinUserValue = PMinValue;
				}
				else
				{
					PMinUserValue = value;
				}
			}
		}
		//ACCESSORS AND MUTATORS FOR PROPERTY MaxValue
		
		///<summary>
		///MaxValue -- Accessor and Mutator for Property MaxValue
		///</summary>
		
		public DateTime MaxValue
		{
			get
			{
				return PMaxUserValue;
			}
			
			set
			{
				// Same rule as MinValue: a maximum outside the outer limits is replaced by
				// PMaxValue.
				if(value < PMinValue || value > PMaxValue)
				{
					PMaxUserValue = PMaxValue;
				}
				else
				{
					PMaxUserValue = value;
				}
			}
		}
		private System.Drawing.Color PForeColor;
		//ACCESSORS AND MUTATORS FOR OVERRIDEN PROPERTY ForeColor
		
		///<summary>
		///ForeColor -- Accessor and Mutator for overriden Property ForeColor
		///</summary>
		
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return PForeColor;
			}
			
			set
			{
				try 
				{
					// Kept in PForeColor because OnPaint copies it to the text box on each paint;
					// an exception from the base setter is swallowed after the field is already
					// set.
					PForeColor = value;
					base.ForeColor = value;
					Invalidate();
					Update();
				}
				catch{}
			}
		}
		private System.Drawing.Color PBackColor;
		//ACCESSORS FOR OVERIDDEN PROPERTY BackColor
		
		///<summary>
		///BackColor -- Accessor and Mutator for overriden Property BackColor
		///</summary>
		
		public override System.Drawing.Color BackColor
		{
			get
			{
				return PBackColor;
			}
			
			set
			{
				try 
				{
					// Same pattern as ForeColor: OnPaint pushes PBackColor to the text box.
					PBackColor = value;
					base.BackColor = value;
					Invalidate();
					Update();
				}
				catch{}
			}
		}
		private string pNullDateString;
		//ACCESSOR FOR NullDateString PROPERTY
		
		///<summary>
		///NullDateString -- Accessor for Property NullDateString
		///</summary>
		
		public string NullDateString
		{
			get
			{
				// Text shown for the null state; handlers compare the trimmed text against it, and
				// an empty text counts as null too.
				return pNullDateString;
			}
		}
		System.Drawing.Color DefaultPCalendarForeColor = System.Drawing.SystemColors.ControlText;
		System.Drawing.Color DefaultPCalendarMonthBackColor = System.Drawing.SystemColors.Window;
		System.Drawing.Color DefaultPCalendarMonthTitleForeColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
		System.Drawing.Color DefaultPSelectionDateForeColor = System.Drawing.Color.Yellow;
		System.Drawing.Color DefaultPSelectionDateEllipseColor = System.Drawing.Color.Blue;
		System.Drawing.Color DefaultPTodayForeColor = System.Drawing.Color.Yellow;
		System.Drawing.Color DefaultPTodayEllipseColor = System.Drawing.Color.Green;
		System.Drawing.Color DefaultPCalendarInactiveForeColor = System.Drawing.SystemColors.ControlDark;
		
		/// <summary>
		/// Colour copies for the calendar; each getter below first refreshes its copy from the
		/// drop-down calendar, so the calendar's value wins over what was last set here.
		/// </summary>
		System.Drawing.Color PCalendarForeColor = System.Drawing.SystemColors.ControlText;
		System.Drawing.Color PCalendarMonthBackColor = System.Drawing.SystemColors.Window;
		System.Drawing.Color PCalendarMonthTitleForeColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
		System.Drawing.Color PSelectionDateForeColor = System.Drawing.Color.Yellow;
		System.Drawing.Color PSelectionDateEllipseColor = System.Drawing.Color.Blue;
		System.Drawing.Color PTodayForeColor = System.Drawing.Color.Yellow;
		System.Drawing.Color PTodayEllipseColor = System.Drawing.Color.Green;
		System.Drawing.Color PCalendarInactiveForeColor = System.Drawing.SystemColors.ControlDark;
		System.Drawing.Color PMonthAndYearTrackerColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
		//ACCESSORS AND MUTATORS FOR PROPERTY CalendarMonthAndYearTrackerColor
		
		///<summary>
		///CalendarMonthAndYearTrackerColor -- Accessor and Mutator for Property  CalendarMonthAndYearTrackerColor
		///</summary>
		
		public System.Drawing.Color CalendarMonthAndYearTrackerColor 
		{
			get
			{				
				// Read through the calendar, whose getter in turn takes the value from its month
				// view.
				PMonthAndYearTrackerColor = m_DropDownCalendar.MonthAndYearTrackerColor;
				return PMonthAndYearTrackerColor;
			}
			
			set
			{
				PMonthAndYearTrackerColor = value;
				m_DropDownCalendar.MonthAndYearTrackerColor = value;
			}
		}
		//ACCESSORS AND MUTATORS FOR PROPERTY CalendarMonthTitleForeColor
		
		///<summary>
		///CalendarMonthTitleForeColor -- Accessor and Mutator for Property  CalendarMonthTitleForeColor
		///</summary>
		
		public System.Drawing.Color CalendarMonthTitleForeColor 
		{
			get
			{				
				PCalendarMonthTitleForeColor = m_DropDownCalendar.CalendarMonthTitleForeColor;
				return PCalendarMonthTitleForeColor;
			}
			
			set
			{
				PCalendarMonthTitleForeColor = value;
				m_DropDownCalendar.CalendarMonthTitleForeColor = value;
			}
		}
		
		///<summary>
		///CalendarInactiveDateForeColor -- Accessor and Mutator for Property CalendarInactiveDateForeColor
		///</summary>
		
		public System.Drawing.Color CalendarInactiveDateForeColor 
		{
			get
			{				
				PCalendarInactiveForeColor=m_DropDownCalendar.CalendarInactiveForeColor;
				return PCalendarInactiveForeColor ;
			}
			
			set
			{
				PCalendarInactiveForeColor = value;
				m_DropDownCalendar.CalendarInactiveForeColor = value;
			}
		}	
		
		
		///<summary>
		///CalendarForeColor -- Accessor and Mutator for Property CalendarForeColor
		///</summary>
		
		public System.Drawing.Color CalendarForeColor 
		{
			get
			{				
				PCalendarForeColor=m_DropDownCalendar.CalendarForeColor;
				return PCalendarForeColor ;
			}
			
			set
			{
				PCalendarForeColor = value;
				m_DropDownCalendar.CalendarForeColor = value;
			}
		}
		
		
		///<summary>
		///CalendarMonthBackColor -- Accessor and Mutator for Property CalendarMonthBackColor
		///</summary>
		
		public System.Drawing.Color CalendarMonthBackColor 
		{
			get
			{				
				PCalendarMonthBackColor=m_DropDownCalendar.CalendarMonthBackColor;
				return PCalendarMonthBackColor ;
			}
			
			set
			{
				PCalendarMonthBackColor = value;
				m_DropDownCalendar.CalendarMonthBackColor = value;
			}
		}
		
		///<summary>
		///SelectionDateForeColor -- Accessor and Mutator for Property SelectionDateForeColor
		///</summary>
		
		public System.Drawing.Color SelectionDateForeColor 
		{
			get
			{				
				PSelectionDateForeColor=m_DropDownCalendar.SelectionDateForeColor;
				return PSelectionDateForeColor ;
			}
			
			set
			{
				PSelectionDateForeColor = value;
				m_DropDownCalendar.SelectionDateForeColor = value;
			}
		}
		
		///<summary>
		///SelectionDateEllipseColor -- Accessor and Mutator for Property SelectionDateEllipseColor
		///</summary>
		
		public System.Drawing.Color SelectionDateEllipseColor 
		{
			get
			{				
				PSelectionDateEllipseColor=m_DropDownCalendar.SelectionDateEllipseColor;
				return PSelectionDateEllipseColor ;
			}
			
			set
			{
				PSelectionDateEllipseColor = value;
				m_DropDownCalendar.SelectionDateEllipseColor = value;
			}
		}
		
		///<summary>
		///TodayForeColor -- Accessor and Mutator for Property TodayForeColor
		///</summary>
		
		public System.Drawing.Color TodayForeColor 
		{
			get
			{				
				PTodayForeColor=m_DropDownCalendar.TodayForeColor;
				return PTodayForeColor ;
			}
			
			set
			{
				PTodayForeColor = value;
				m_DropDownCalendar.TodayForeColor = value;
			}
		}
		
		
		///<summary>
		///TodayEllipseColor -- Accessor and Mutator for Property TodayEllipseColor
		///</summary>
		
		public System.Drawing.Color TodayEllipseColor 
		{
			get
			{				
				PTodayEllipseColor=m_DropDownCalendar.TodayEllipseColor;
				return PTodayEllipseColor ;
			}
			
			set
			{
				PTodayEllipseColor=value;
				m_DropDownCalendar.TodayEllipseColor=value;
			}
		}
		private bool textdisplaystate;
		//ACCESSORS AND MUTATOR FOR PROPERTY DisplayTextState
		
		///<summary>
		///DisplayTextState -- Accessor and Mutator for Property DisplayTextState
		///</summary>
		
		public bool DisplayTextState
		{
			get
			{
				return textdisplaystate;
			}
			
			set
			{
				try
				{
					// True makes the text box editable; false makes it read-only, so typed edits
					// are blocked while the calendar can still change the date.
					textdisplaystate = value;
					if(value)
					{
						m_TextControl.ReadOnly = false;
					}
					else
					{
						m_TextControl.ReadOnly = true;
					}
					Invalidate();
					Update();
				}
				catch{}
			}
		}
		
		
		///<summary>
		///CustomFormat -- Accessor for Property CustomFormat
		///</summary>
		
		public string CustomFormat
		{
			get
			{
				// Format string used for every exact parse and for writing the date back into the
				// text; read-only from outside.
				return chosenformat;
			}
		}
		private string chosenformat;
		private bool Legend;
		//ACCESSORS AND MUTATORS FOR PROPERTY CalendarLegendDisplay
		public bool CalendarLegendDisplay
		{
			get
			{
				return Legend;
			}
			set
			{
				Legend = value;
				// Forwarded to the calendar; the legend is drawn only when this and
				// MarkSelectedDate are both true.
				m_DropDownCalendar.CalendarLegendDisplay = Legend;
			}
		}
		private bool PValueIsNull;
		//ACCESSOR AND MUTATOR FOR PROPERTY ValueIsNull
		
		///<summary>
		///ValueIsNull -- Accessor and Mutator for Property ValueIsNull
		///</summary>
		
		public bool ValueIsNull
		{
			get
			{
				return PValueIsNull;
			}
			
			set
			{
				// Setting true clears the date to DateTime.MinValue and shows NullDateString,
				// raising BinaryDateChanged only when a real date was replaced. Setting false
				// writes the text again from Value, which now returns m_PrivateDateTime; a
				// MinValue date still shows NullDateString.
				PValueIsNull = value;
				if(value)
				{
					if(m_PrivateDateTime != DateTime.MinValue)
					{
						m_PrivateDateTime = DateTime.MinValue;
						m_TextControl.Text  = NullDateString ;
						if(this.IsHandleCreated && BinaryDateChanged != null) 
						BinaryDateChanged(this,null);
					}
					else
					{
						m_PrivateDateTime = DateTime.MinValue;
						m_TextControl.Text = NullDateString ;
					}
				}
				else
				{
					// Value's getter checks PValueIsNull, already false here, so the cast gets the
					// boxed m_PrivateDateTime and cannot meet DBNull.
					if((DateTime) Value == DateTime.MinValue)
					{
						m_TextControl.Text  = NullDateString ;
					}
					else
					{
						m_TextControl.Text = ((DateTime ) Value).ToString(chosenformat, BinaryCultureInfo);						
					}
				}				
			}
		}
		
		///<summary>
		///Value -- Accessor and Mutator for Property Value
		///</summary>
		
		[Bindable(true)]
		public object Value
		{
			get
			{				
				// In the null state this returns DBNull.Value for data binding when DataBindings
				// is set, otherwise NullDateString; a caller casting Value to DateTime throws in
				// that state.
				if(ValueIsNull == true)
				{
					if(this.DataBindings != null)
					{
						return System.DBNull.Value;
					}
					else
					{
						return NullDateString;						
					}
				}
				else
				{
					return m_PrivateDateTime;
				}
				
			}
			
			set
			{
				try 
				{
					// Null and DBNull switch to the null state; any other non-DateTime object
					// throws at the cast below and the outer catch leaves the control unchanged.
					if(value == null || value == System.DBNull.Value)
					{
						ValueIsNull = true;
						Invalidate();
						Update();
					}
					else
					{
						DateTime dt = (DateTime) value;
						// In design mode dt becomes DateTime.Now; the bound checks below test the
						// incoming value, not dt.
						if(DesignMode)
						{
							dt = DateTime.Now;							
						}

						// Dates below PMinUserValue or above PMaxUserValue are replaced by that
						// bound.
						if((DateTime) value < PMinUserValue)
						{
							dt = PMinUserValue;
						}
						else if((DateTime) value > PMaxUserValue)
						{
							dt = PMaxUserValue;
						}						
						// tempa carries the time of day that survives: it is parsed from the
						// current text, and stays DateTime.Now when the text does not parse.
						DateTime tempa = DateTime.Now;
						
						DateTime tempb = DateTime.Now;
						try
						{
							tempa = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo.DateTimeFormat);
						}
						catch
						{}

						// Only the date part of dt is kept and the time comes from tempa. With
						// text showing 14:30 and dt at 09:00 on some day, the result is that day
						// at 14:30; if chosenformat has no time fields, ParseExact gives midnight,
						// so the result is midnight.
						if(dt == System.DateTime.Today)
						{
							tempb = System.DateTime.Now;
							tempb = new DateTime(tempb.Year, tempb.Month, tempb.Day,
							tempa.Hour, tempa.Minute, tempa.Second, 
							tempa.Millisecond,
							BinaryCultureInfo.Calendar);
							// Writing the text also runs OnTextChanged, which parses it again and
							// may raise BinaryDateChanged before the raise at the end of this
							// setter.
							m_TextControl.Text = tempb.ToString(chosenformat, BinaryCultureInfo);	
						}
						else
						{
							tempb = dt;
							tempb = new DateTime(tempb.Year, tempb.Month, tempb.Day,
							tempa.Hour, tempa.Minute, tempa.Second,
							tempa.Millisecond,
							BinaryCultureInfo.Calendar);
							m_TextControl.Text = tempb.ToString(chosenformat, BinaryCultureInfo);	
						}
																	
						m_PrivateDateTime = tempb;	
						// Clearing the null flag rewrites the text from m_PrivateDateTime, giving
						// the same string as above.
						ValueIsNull = false;
						Invalidate();
						Update();
						if(this.IsHandleCreated && BinaryDateChanged != null) 
							BinaryDateChanged(this,null);                                    
					}					
				}					
				catch
				{
					
				}									
			}
		}
		//ACCESSORS AND MUTATORS FOR Font 
		
		///<summary>
		///Font -- Accessor and Mutator for overriden Property Font
		///</summary>
		
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			
			set
			{
				try 
				{
					// The calendar always gets a fixed 8.25-point font whatever value is given,
					// and its own Font setter also resizes it to 150 by 197; only the text box and
					// this control take the new font.
					m_DropDownCalendar.Font = new Font("Tahoma", 8.25F);
					m_TextControl.Font=value;
					base.Font = value;
					Invalidate();
					Update();
				}
				catch{}
			}
		}
		private bool PEnableCustomDateXMLFeed;
		
		///<summary>
		///EnableCustomDateXMLFeed -- Accessor and Mutator for Property EnableCustomDateXMLFeed
		///</summary>
		
		public bool EnableCustomDateXMLFeed
		{
			get
			{
				return PEnableCustomDateXMLFeed;
			}
			
			set
			{
				// When true, every fallback parse in this control goes to XMLDateParser instead of
				// CustomDateParser.
				PEnableCustomDateXMLFeed = value;
			}
		}
		private String PCustomDateXMLFeed;
		
		///<summary>
		///CustomDateXMLFeed -- Accessor and Mutator for Property CustomDateXMLFeed
		///</summary>
		
		public string CustomDateXMLFeed
		{
			get
			{
				return PCustomDateXMLFeed;
			}
			
			set
			{
				// XMLDateParser opens this path with StreamReader on each call.
				PCustomDateXMLFeed = value;
			}
		}
		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			// The drop-down and the menu are not among the controls, so they are disposed here.
			if(disposing)
			{
				m_DropDownCalendar.Dispose();
				contextMenu1.Dispose();
			}
			base.Dispose (disposing);
		}
		#endregion
		#region PRIVATE EVENT HOOKUPS
		
		///<summary>
		///DropDownCalendarInActive_Event -- For event handling
		///</summary>
		
		private void DropDownCalendarInActive_Event (object Sender , EventArgs e) 
		{
			// Runs when the calendar loses activation without a pick: it hides the calendar,
			// raises BinaryCalendarDeactivated and focuses this control, which OnThisGotFocus
			// passes on to the text box.
			m_DropDownCalendar.Visible = false;
			if(this.IsHandleCreated && BinaryCalendarDeactivated != null) 
				BinaryCalendarDeactivated(this,null);			
			Focus();
			
		}		
		private	void DropDownCalendarActive_Event( object Sender , EventArgs e) 
		{
			// A Close keeps the current date, unless the text already shows NullDateString, in
			// which case the null state is set again. A pick or Today goes through Value, so it is
			// clamped and keeps the time of day of the text as it stood before the pick.
			if(m_DropDownCalendar.CloseClick)
			{
				if(m_TextControl.Text == NullDateString)
				{
					ValueIsNull = true;
				}
			}
			else
			{
				ValueIsNull = false;
				Value = m_DropDownCalendar.DropDownCalendarDate;
			}			
			// Hidden and announced after the value is applied, so BinaryDateChanged handlers run
			// before BinaryCalendarDeactivated.
			m_DropDownCalendar.Visible = false;
			if(this.IsHandleCreated && BinaryCalendarDeactivated != null) 
				BinaryCalendarDeactivated(this,null);
		}
		/// <summary>
		/// Repaints at once when system colours change, since the button strip is drawn with system
		/// colours.
		/// </summary>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			base.OnSystemColorsChanged (e);
			Invalidate();
			Update();
		}
		#endregion
		#region PRIVATE METHODS
		
		///<summary>
		///CustomRightClick -- For Mouse Right Click Operation
		///</summary>
		
		private void CustomRightClick(object sender, MouseEventArgs er)
		{
			// Runs on every mouse button press in the text box. On a right press, Cut and Copy are
			// enabled only with a selection and Paste only when the clipboard holds text; the
			// repaint at the end happens for any button.
			if(!PShowCustomMenu)
			{
				return;
			}
			if(er.Button == MouseButtons.Right)
			{				
				if(m_TextControl.SelectionLength > 0)
				{
					menuItem1.Enabled = true;
					menuItem2.Enabled = true;
				}
				else
				{
					menuItem1.Enabled = false;
					menuItem2.Enabled =false;					
				}
				if(Clipboard.ContainsText()) 
				{
					menuItem3.Enabled = true;
				}
				else 
				{
					menuItem3.Enabled = false;
				}
			}
			Invalidate();
			Update();
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options First
		///</summary>
		
		private void CustomClick1(object sender, System.EventArgs e)
		{
			if(m_TextControl.SelectionLength > 0)
			{
				m_TextControl.Cut();				
			}
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Second
		///</summary>
		
		private void CustomClick2(object sender, System.EventArgs e)
		{
			if(m_TextControl.SelectionLength > 0)
			{
				m_TextControl.Copy();
			}
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Third
		///</summary>
		
		private void CustomClick3(object sender, System.EventArgs e)
		{
			if(Clipboard.ContainsText()) 
			{
				m_TextControl.Paste();
			}
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Fourth
		///</summary>
		
		private void CustomClick4(object sender, System.EventArgs e)
		{
			m_TextControl.SelectAll();
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Fifth
		///</summary>
		
		private void CustomClick5(object sender, System.EventArgs e)
		{
			// Clearing the text runs OnTextChanged, which finds it empty and sets the null state.
			m_TextControl.Clear();
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Sixth
		///</summary>
		
		private void CustomClick6(object sender, System.EventArgs e)
		{
			// Show Calendar shares the double-click path, validation hook included.
			CustomDoubleClick(sender,e);
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Seventh
		///</summary>
		
		private void CustomClick8(object sender, System.EventArgs e)
		{
			// CustomDateParser does not throw for this keyword, so the finally stores yesterday at
			// midnight. Clearing the null flag then rewrites the text from that date, and the
			// Value setter reads its time of day back from this new text, so when chosenformat
			// round-trips the result stays at midnight whatever time the text showed before.
			DateTime shortyester = DateTime.Now;
			try
			{
				shortyester = CustomDateParser("yesterday");
			}
			catch
			{
				shortyester = ((DateTime) Value);
			}
			finally
			{                    
				m_PrivateDateTime = shortyester;
				ValueIsNull = false;
				Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
				m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
				m_PrivateDateTime.Millisecond,
				BinaryCultureInfo.Calendar);				
			}
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Eighth
		///</summary>
		
		private void CustomClick9(object sender, System.EventArgs e)
		{
			// Same sequence as CustomClick8 with today's date.
			DateTime today = DateTime.Now;
			try
			{
				today = CustomDateParser("today");
			}
			catch
			{
				today = ((DateTime) Value);
			}
			finally
			{                    
				m_PrivateDateTime = today;
				ValueIsNull = false;
				Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
				m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
				m_PrivateDateTime.Millisecond,
				BinaryCultureInfo.Calendar);				
			}
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Ninth
		///</summary>
		
		private void CustomClick10(object sender, System.EventArgs e)
		{
			// Same sequence as CustomClick8, one day ahead.
			DateTime morrow = DateTime.Now;
			try
			{
				morrow = CustomDateParser("tomorrow");
			}
			catch
			{
				morrow = ((DateTime) Value);
			}
			finally
			{                    
				m_PrivateDateTime = morrow;
				ValueIsNull = false;
				Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
				m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
				m_PrivateDateTime.Millisecond,
				BinaryCultureInfo.Calendar);				
			}
						
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Tenth
		///</summary>
		
		private void CustomClick11(object sender, System.EventArgs e)
		{
			// Same sequence as CustomClick8, seven days ahead.
			DateTime mow = DateTime.Now;
			try
			{
				mow = CustomDateParser("one week from now");
			}
			catch
			{
				mow = ((DateTime) Value);
			}
			finally
			{                    
				m_PrivateDateTime = mow;
				ValueIsNull = false;
				Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
				m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
				m_PrivateDateTime.Millisecond,
				BinaryCultureInfo.Calendar);				
			}
			
			
						
		}
		
		///<summary>
		///CustomClick -- For Custom Right Dropdown Options Eleventh
		///</summary>
		
		private void CustomClick12(object sender, System.EventArgs e)
		{
			// Same sequence as CustomClick8, seven days back.
			DateTime lastweek = DateTime.Now;
			try
			{
				lastweek = CustomDateParser("one week before now");
			}
			catch
			{
				lastweek = ((DateTime) Value);
			}
			finally
			{                    
				m_PrivateDateTime = lastweek;
				ValueIsNull = false;
				Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
				m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
				m_PrivateDateTime.Millisecond,
				BinaryCultureInfo.Calendar);				
			}
			
			
						
		}
		
		///<summary>
		///CustomDoubleClick -- For the Custom Double Click Operation
		///</summary>
		
		private void CustomDoubleClick(object sender, EventArgs er)
		{	
			// Opens the calendar from a double click or the Show Calendar item. The
			// UserDateCustomValidating handler may rewrite the text first; the text is then parsed
			// as elsewhere, and an empty or NullDateString text becomes DateTime.MinValue so the
			// calendar opens on the current date. Any exception, including one from casting a null
			// Value, ends the method silently.
			try 
			{
				string s = m_TextControl.Text;
				if(UserDateCustomValidating != null)
				{
					this.UserDateCustomValidating(this,ref s);            
				}
				// The possibly rewritten text is written back before parsing, which also runs
				// OnTextChanged.
				m_TextControl.Text = s;
				DateTime temp = DateTime.Now; 
				try
				{					
					temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
				}
				catch
				{
					try
					{													
						if(PEnableCustomDateXMLFeed)
						{
							temp = XMLDateParser(m_TextControl.Text);
						}
						else
						{
							temp = CustomDateParser(m_TextControl.Text);							
						}
					}
					catch
					{
						temp = ((DateTime) Value);
					}
					finally
					{
						// Reached only when the exact parse failed; empty or null text then forces
						// DateTime.MinValue, overriding any fallback value.
						if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
						{
							temp = DateTime.MinValue;
						}						
					}
				}
				finally
				{
					m_PrivateDateTime = temp;
				}
				// The button strip is the rightmost 16 pixels, as tall as the text box; the
				// calendar is placed from its lower right corner.
				Rectangle r = new Rectangle(this.ClientSize.Width - 16, 0,16,  m_TextControl.Height);
				
				DateTime defaultdate = DateTime.MinValue;
				try 
				{
					if(m_PrivateDateTime == DateTime.MinValue)
					{
						// A null date opens the calendar on the current date; the stored value
						// itself stays null.
						defaultdate = DateTime.Now;
					}
					else
					{
						defaultdate = m_PrivateDateTime;
					}
				}
				catch
				{
					defaultdate = DateTime.Now;
				}
				// Only the date part is passed, so the selection marking in the calendar, which
				// compares exact DateTime values, can match a grid cell at midnight.
				m_DropDownCalendar.DropDownCalendarDate = 
					new DateTime(defaultdate.Year, defaultdate.Month, defaultdate.Day, BinaryCultureInfo.Calendar);
				m_DropDownCalendar.Visible = true;
				m_DropDownCalendar.TodayButtonFlatStyle = this.TodayButtonFlatStyle;
				m_DropDownCalendar.CloseButtonFlatStyle = this.CloseButtonFlatStyle;			
				m_DropDownCalendar.TodayButtonBackColor = TBColor;
				m_DropDownCalendar.TodayButtonForeColor = TFColor;
				m_DropDownCalendar.CloseButtonBackColor = CBColor;
				m_DropDownCalendar.CloseButtonForeColor = CFColor;
				m_DropDownCalendar.CloseButtonText = CloseButtonText;
				m_DropDownCalendar.TodayButtonText = TodayButtonText;
				// Reset so a Close from the previous opening is not taken as this opening's
				// result.
				m_DropDownCalendar.CloseClick = false;					
				m_DropDownCalendar.TodayCloseButtonsAreVisible = TCVisible;
				// The calendar's right edge lines up with the strip's right edge, 2 pixels below
				// it. With a control 120 wide, a text box 20 high and a calendar 150 wide, the
				// client point is (-30, 22), so the calendar reaches 30 pixels left of the
				// control.
				m_DropDownCalendar.DesktopLocation = 
					this.PointToScreen(new Point(r.Right - m_DropDownCalendar.Size.Width, r.Bottom + 2));	
				// Activating the form focuses it; its later deactivation is what closes it through
				// Calendar_InActive_Handler.
				m_DropDownCalendar.Activate();
				
				
				

				if(this.IsHandleCreated && BinaryCalendarActivated != null) 
					BinaryCalendarActivated(this,null);                                    
				

			}
			catch
			{}
		}
		
		///<summary>
		///CustomDoubleClick1 -- For the Custom Double Click Operation
		///</summary>
		
		private void CustomDoubleClick1(object sender, EventArgs er)
		{
			// Opens the calendar like CustomDoubleClick but without the validation hook, without
			// copying the button settings and without the empty-text override; a null date opens
			// the grid at DateTime.MinValue's month instead of the current one.
			try
			{				
				m_Check = false;
				DateTime temp = DateTime.Now; 
				try
				{					
					temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
				}
				catch
				{
					try
					{
						if(PEnableCustomDateXMLFeed)
						{
							temp = XMLDateParser(m_TextControl.Text);
						}
						else
						{
							temp = CustomDateParser(m_TextControl.Text);
						}
					}
					catch
					{
						temp = ((DateTime) Value);
					}
				}
				finally
				{
					m_PrivateDateTime = temp;
				}
				
				using Graphics gr = this.CreateGraphics();
				Rectangle r = new Rectangle(this.ClientSize.Width - 16, 0,16,  m_TextControl.Height);
				
				m_Check = false;
				Invalidate();
				Update();

				DateTime defaultdate = m_PrivateDateTime;
                try 
				{
					defaultdate = m_PrivateDateTime;
				}
				catch
				{
					defaultdate = DateTime.Now; 
				}
				m_DropDownCalendar.DropDownCalendarDate =
					new DateTime(defaultdate.Year, defaultdate.Month, defaultdate.Day, BinaryCultureInfo.Calendar);
				m_DropDownCalendar.Visible = true;
				m_DropDownCalendar.DesktopLocation = 
					this.PointToScreen(new Point(r.Right - m_DropDownCalendar.Size.Width, r.Bottom + 2));	
				m_DropDownCalendar.Activate();

				if(this.IsHandleCreated && BinaryCalendarActivated != null) 
					BinaryCalendarActivated(this,null);                                    				

			}
			catch
			{}
		}
		
		///<summary>
		///CustomKeyDown -- For the Custom Key Handling
		///</summary>
		
		private void CustomKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Enter commits the typed text. The validation hook may rewrite it, empty or
				// NullDateString text sets the null state, and otherwise the parsed date goes
				// through Value so bounds and formatting apply.
				if(e.KeyData == Keys.Enter)
				{
					string s = m_TextControl.Text;
					if(UserDateCustomValidating != null)
					{
						this.UserDateCustomValidating(this,ref s);            
					}
					m_TextControl.Text = s;
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}						
					DateTime temp = DateTime.Now;
					try
					{
						try 
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						m_PrivateDateTime = temp;
						// Clearing the flag first rewrites the text from the new
						// m_PrivateDateTime, so the Value setter below reads the time of day from
						// that text and keeps the parsed time.
						ValueIsNull = false;
						// A parse that produced DateTime.MinValue, such as unrecognised keyword
						// text, ends in the null state rather than a year-1 date.
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
				// Ctrl+A here steps the date one day forward instead of selecting text. KeyCode
				// with e.Control matches even with Shift or Alt also held, while Enter, Up, Down,
				// PageUp and PageDown compare KeyData and so match only with no modifier.
				if(e.KeyCode == Keys.A && e.Control)
				{
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}						
					DateTime temp = DateTime.Now;
					try
					{
						try 
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						// The step is applied before the MinValue check, so a parse that gave
						// DateTime.MinValue becomes the second day of year 1 and is not treated as
						// null; the Value setter may then clamp it to PMinUserValue.
						m_PrivateDateTime = temp.AddDays(1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
				// Ctrl+S steps the date one day back with the same flow.
				if(e.KeyCode == Keys.S && e.Control)
				{
					
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{	
						ValueIsNull = true;
						return;
					}
					DateTime temp = DateTime.Now;
					try
					{
						try 
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
							if(PEnableCustomDateXMLFeed)
							{
								temp = XMLDateParser(m_TextControl.Text);
							}
							else
							{
								temp = CustomDateParser(m_TextControl.Text);
							}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						// Subtracting a day from DateTime.MinValue throws here; the exception
						// leaves through the outer catch with nothing stored.
						m_PrivateDateTime = temp.AddDays(-1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}

				}
				// Up adds one month; AddMonths clamps the day, so the 31st of January becomes the
				// last day of February.
				if(e.KeyData == Keys.Up)
				{
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}
					DateTime temp = DateTime.Now;
					try
					{
						try 
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						m_PrivateDateTime = temp.AddMonths(1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
				// Down subtracts one month with the same day clamping.
				if(e.KeyData == Keys.Down)
				{
					if((m_TextControl.Text.Trim() == String.Empty ) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}
					DateTime temp = DateTime.Now;
					try
					{
						try 
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						m_PrivateDateTime = temp.AddMonths(-1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
				// PageUp adds a year; 29 February becomes 28 February when the target year is not
				// a leap year.
				if(e.KeyData == Keys.PageUp)
				{
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}
					DateTime temp = DateTime.Now;
					try
					{
						try
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						m_PrivateDateTime = temp.AddYears(1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
				// PageDown subtracts a year with the same clamping.
				if(e.KeyData == Keys.PageDown)
				{
					if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
					{
						ValueIsNull = true;
						return;
					}
					DateTime temp = DateTime.Now;
					try
					{
						try
						{
							temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
						}
						catch
						{
							try
							{
								if(PEnableCustomDateXMLFeed)
								{
									temp = XMLDateParser(m_TextControl.Text);
								}
								else
								{
									temp = CustomDateParser(m_TextControl.Text);
								}
							}
							catch
							{
								temp = ((DateTime) Value);
							}
						}
					}
					finally
					{
						m_PrivateDateTime = temp.AddYears(-1);
						ValueIsNull = false;
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							ValueIsNull = true;
							m_TextControl.Text = NullDateString;
						}
						else
						{
							Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
							m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
							m_PrivateDateTime.Millisecond,
							BinaryCultureInfo.Calendar);
						}
					}
				}
			}
			catch
			{
			}
		}
		#endregion
		#region CUSTOM EVENTS AND DELEGATES
		
		///<summary>
		///CustomValidator -- Delegate for validating the user typed date
		///</summary>
		
		public delegate void CustomValidator(object sender, ref string userdate);
		
		///<summary>
		///UserDateCustomValidating
		///</summary>
		
		[Description("Attach your custom validation handler to validate user typed date")]
		public event CustomValidator UserDateCustomValidating;
		#endregion
		#region OVERRIDEN HANDLERS
		
		///<summary>
		///OnLeave -- Overriden Event Handler for OnLeave
		///</summary>
		
		protected override void OnLeave(EventArgs e)
		{
			// Commits the text when focus leaves, the same way Enter does, including the
			// validation hook. base.OnLeave runs from the finally, after the new value is applied.
			string s = m_TextControl.Text;
			if(UserDateCustomValidating != null)
			{
				this.UserDateCustomValidating(this,ref s);            
			}
			m_TextControl.Text = s;
			if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
			{
				ValueIsNull = true;
				return;
			}
			DateTime temp = DateTime.Now;
			try
			{
				try 
				{
					temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
				}
				catch
				{
					try
					{
						if(PEnableCustomDateXMLFeed)
						{
							temp = XMLDateParser(m_TextControl.Text);
						}
						else
						{
							temp = CustomDateParser(m_TextControl.Text);
						}
					}
					catch
					{
						temp = ((DateTime) Value);
					}
				}
			}
			finally
			{
				m_PrivateDateTime = temp;
				ValueIsNull = false;
				if(m_PrivateDateTime == DateTime.MinValue)
				{
					ValueIsNull = true;
					m_TextControl.Text = NullDateString;
				}
				else
				{
					Value = new DateTime(m_PrivateDateTime.Year, m_PrivateDateTime.Month, m_PrivateDateTime.Day, 
					m_PrivateDateTime.Hour, m_PrivateDateTime.Minute, m_PrivateDateTime.Second,
					m_PrivateDateTime.Millisecond, 
					BinaryCultureInfo.Calendar);
				}
				base.OnLeave(e);
			}
		}
		
		///<summary>
		///OnMouseDown -- Overriden Event Handler for OnMouseDown
		///</summary>
		
		protected override void OnMouseDown(MouseEventArgs e) 
		{          
			// Reparses the text on each press on this control. The text box covers all but the
			// 16-pixel strip OnResize leaves for the button, so presses reaching this handler land
			// in that strip, and the calendar opens when the point lies in it.
			try
			{
				string s = m_TextControl.Text;
				if(UserDateCustomValidating != null)
				{
					this.UserDateCustomValidating(this,ref s);            
				}
				m_TextControl.Text = s;
				DateTime temp = DateTime.Now; 
				try
				{					
					temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
				}
				catch
				{                 
					try
					{
						if(PEnableCustomDateXMLFeed)
						{
							temp = XMLDateParser(m_TextControl.Text);
						}
						else
						{
							temp = CustomDateParser(m_TextControl.Text);
						}
					}
					catch
					{
						temp = ((DateTime) Value);
					}
					finally
					{
						if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
						{
							temp = DateTime.MinValue;
						}						
					}
				}
				finally
				{
					m_PrivateDateTime = temp;
				}
				using Graphics gr = this.CreateGraphics();
				Rectangle r = new Rectangle(this.ClientSize.Width - 16, 0,16,  m_TextControl.Height);
				// Only presses inside the strip open the calendar; m_Check draws the button pushed
				// until OnMouseUp.
				if(r.Contains(new Point(e.X, e.Y))) 
				{
					m_Check = true;
					Invalidate();
					Update();
					
					DateTime defaultdate = DateTime.MinValue;
					try
					{
						if(m_PrivateDateTime == DateTime.MinValue)
						{
							defaultdate = DateTime.Now;
						}
						else
						{                            
							defaultdate = m_PrivateDateTime;
						}
					}
					catch
					{
						defaultdate = DateTime.Now;
					}

					m_DropDownCalendar.DropDownCalendarDate = 
						new DateTime(defaultdate.Year, defaultdate.Month, defaultdate.Day, BinaryCultureInfo.Calendar);
					
					m_DropDownCalendar.Visible = true;
					m_DropDownCalendar.TodayButtonFlatStyle = this.TodayButtonFlatStyle;
					m_DropDownCalendar.CloseButtonFlatStyle = this.CloseButtonFlatStyle;			
					m_DropDownCalendar.TodayButtonBackColor = TBColor;
					m_DropDownCalendar.TodayButtonForeColor = TFColor;
					m_DropDownCalendar.CloseButtonBackColor = CBColor;
					m_DropDownCalendar.CloseButtonForeColor = CFColor;
					m_DropDownCalendar.CloseButtonText = CloseButtonText;
					m_DropDownCalendar.TodayButtonText = TodayButtonText;
					m_DropDownCalendar.CloseClick = false;					
					m_DropDownCalendar.TodayCloseButtonsAreVisible = TCVisible;
					m_DropDownCalendar.DesktopLocation = 
						this.PointToScreen(new Point(r.Right - m_DropDownCalendar.Size.Width, r.Bottom + 2));	
					m_DropDownCalendar.Activate();
					

					if(this.IsHandleCreated && BinaryCalendarActivated != null) 
					BinaryCalendarActivated(this,null);  
				}
			}
			catch
			{}
			finally
			{
				// The base handler runs after any swallowed error as well.
				base.OnMouseDown(e);
			}
		}
		
		///<summary>
		///OnMouseUp -- Overriden Event Handler for OnMouseUp
		///</summary>
		
		protected override void OnMouseUp(MouseEventArgs e) 
		{
			try
			{
				
				// Releasing the mouse anywhere on the control pops the button back up.
				m_Check = false;
				Invalidate();
				Update();
			}
			catch
			{}
			finally
			{
				base.OnMouseUp(e);
			}
		}
		
		///<summary>
		///OnResize -- Overriden Event Handler for OnResize
		///</summary>
		
		protected override void OnResize(EventArgs e) 
		{
			try
			{
				// Places the text box at the top left, 16 pixels narrower than the control, and
				// forces the control's height to the text box's height. A control 120 wide gets a
				// text box 104 wide and a button strip from x 104 to 120.
				m_TextControl.Location = new System.Drawing.Point(0, 0);
				m_TextControl.Width = this.ClientSize.Width - 16;
				this.Size = new Size(this.ClientSize.Width, m_TextControl.Height);
				this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, m_TextControl.Height);
				Invalidate();
				Update();
			}				
			catch
			{}
			finally
			{
				base.OnResize(e);
			}
		}
		
		///<summary>
		///OnPaint -- Overriden Event Handler for OnPaint
		///</summary>
		
		protected override void OnPaint(PaintEventArgs e) 
		{
			try 
			{				
				Graphics gr = e.Graphics;
				// The height is forced back to the text box's on every paint as well, and the
				// colours are pushed to the text box here, which is how ForeColor and BackColor
				// reach it.
				this.Size = new Size(this.ClientSize.Width, m_TextControl.Height);
				this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, m_TextControl.Height);
				m_TextControl.ForeColor = PForeColor;
				m_TextControl.BackColor = PBackColor;
								
				
                
				
				Rectangle r = new Rectangle(this.ClientSize.Width - 16, 0,16,  m_TextControl.Height);		
				//This is dealing with the combo button.
				ControlPaint.DrawComboButton(gr, r, (m_Check == true ? System.Windows.Forms.ButtonState.Pushed : ButtonState.Normal));
				if(UseDropDownImageStyle == DropDownImageStyle.BuiltInCalendarImage)
				{
					// Centres a 13-pixel-high image vertically: a 20-pixel strip gives y 3. The
					// image is drawn unscaled, 2 pixels in from the strip's left edge.
					int yt = r.Top + (r.Height - 13) / 2;
					Rectangle rvectort = new Rectangle(r.Left + 2, yt, r.Width - 2, r.Height);
                    gr.DrawImageUnscaled(GetBuiltInImage(), rvectort);
				}
				else if(UseDropDownImageStyle == DropDownImageStyle.CustomImage)
				{
					if(CustomDropDownImage != null)
					{
						int ys = r.Top + (r.Height - 13) / 2;
						Rectangle rvects = new Rectangle(r.Left + 2, ys, r.Width - 2, r.Height);
						int custwidth = CustomDropDownImage.Width;
						int custheight = CustomDropDownImage.Height;
						// A custom image is used only at exactly 11 by 13 pixels; any other size
						// falls back to the built-in image.
						if((custwidth == 11) && (custheight == 13))
						{
							gr.DrawImageUnscaled(CustomDropDownImage, rvects);
						}
						else
						{
							gr.DrawImageUnscaled(GetBuiltInImage(), rvects);
						}
					}
					else
					{
						int yt = r.Top + (r.Height - 13) / 2;
						Rectangle rvectort = new Rectangle(r.Left + 2, yt, r.Width - 2, r.Height);
						gr.DrawImageUnscaled(GetBuiltInImage(), rvectort);
					}
				}
				
			}
			catch
			{}			
		}
				
		///<summary>
		///CustomKeyPress -- Overriden Event Handler for OnKeyPress
		///</summary>
		
		private void CustomKeyPress(object sender, KeyPressEventArgs e)
		{			
			// Passes the text box's key presses on to this control's KeyPress subscribers.
			base.OnKeyPress(e);
		}
						
		///<summary>
		///OnTextChanged -- Overriden Event Handler for OnTextChanged
		///</summary>
		
		private void OnTextChanged(object Sender, EventArgs e) 
		{
			// Runs on every text change, including changes made from code by the Value and
			// ValueIsNull setters. It parses like the other handlers, stores the result without
			// clamping, raises BinaryDateChanged and then this control's own TextChanged. Empty or
			// NullDateString text sets the null state, whose text rewrite can re-enter this
			// handler once; a valid text does not clear the null state here.
			DateTime temp = DateTime.Now;
			try 
			{
				temp = DateTime.ParseExact(m_TextControl.Text, chosenformat, BinaryCultureInfo);
			}
			catch 
			{
				try
				{
					if(PEnableCustomDateXMLFeed)
					{
						temp = XMLDateParser(m_TextControl.Text);
					}
					else
					{
						temp = CustomDateParser(m_TextControl.Text);
					}
				}
				catch 
				{
					temp = ((DateTime) Value);
				}
			}
			finally 
			{
				m_PrivateDateTime = temp;
				if((m_TextControl.Text.Trim() == String.Empty) ||  (m_TextControl.Text.Trim() == NullDateString))
				{		
					ValueIsNull =true;
				}
				if(this.IsHandleCreated && BinaryDateChanged != null) 
					BinaryDateChanged(this,null);                                    
				base.OnTextChanged (e);
			}
		}
		
		///<summary>
		///GetBuiltInImage -- Private Helper Function
		///</summary>
		
        private System.Drawing.Bitmap GetBuiltInImage()
		{
			Bitmap getDefaultCBImage = null;			
			// Loaded by name from rResMgr and cast to Bitmap; a resource of another type throws,
			// and the painting caller swallows it.
			getDefaultCBImage  = (Bitmap) rResMgr.GetObject("Dorralor.bmp");
				return getDefaultCBImage;
			}
		private Bitmap pCustomDropDownImage;
		//ACCESSORS AND MUTATORS FOR PROPERTY CustomDropDownImage
		
		///<summary>
		///CustomDropDownImage -- Accessor and Mutator for Property CustomDropDownImage
		///</summary>
		
		public System.Drawing.Bitmap CustomDropDownImage
		{
			get
			{
				return pCustomDropDownImage;
			}
			
			set
			{
				pCustomDropDownImage = value;
				Invalidate();
				Update();
			}
		}
		private DropDownImageStyle pUseDropDownImageStyle;
		//ACCESSORS AND MUTATORS FOR PROPERTY UseDropDownImageStyle
		
		///<summary>
		///UseDropDownImageStyle -- Accessor and Mutator for Property UseDropDownImageStyle
		///</summary>
		
		public DropDownImageStyle UseDropDownImageStyle
		{
			get
			{
				return pUseDropDownImageStyle;
			}
			
			set
			{
				pUseDropDownImageStyle = value;
				Invalidate();
				Update();
			}
		}
		/// <summary>
		/// Focus landing on this control is passed to the text box.
		/// </summary>
		private void OnThisGotFocus(object sender, EventArgs e)
		{
			try
			{
				m_TextControl.Focus();
			}
			catch
			{}
		}
		#endregion
		//INNER CLASSES
		#region INTERNAL CLASSES
		
		///<summary>
		///BinaryDropDownCalendar -- The Class Definition for the Dropdown Calendar Control
		///</summary>
		
		internal sealed class BinaryDropDownCalendar : Form  
		{
			///<summary>
			///BinaryCultureInfo --Accessor and Mutator for Property BinaryCultureInfo
			///</summary>
			
			public static CultureInfo BinaryCultureInfo
			{
				// Static and shared by every calendar instance; the week start, day headers and
				// month titles use it, independent of the outer control's culture.
				get
				{
					return PBinaryCultureInfo;
				}
				set
				{
					PBinaryCultureInfo = value;
				}
			}
			private static CultureInfo PBinaryCultureInfo = CultureInfo.CurrentCulture;
			/// <summary>
			/// Selected date of the grid; DropDownCalendarDate writes it together with the month
			/// view's month.
			/// </summary>
			DateTime l_DateTime = DateTime.Now;
			BinaryMonthView l_MonthView = new BinaryMonthView();
			Button Btn_Today = new Button();
			Button Btn_Close = new Button();
			bool PCalendarLegendDisplay = true;
			/// <summary>
			/// Set by the Close button, its menu item and a right click outside the painted area;
			/// the outer control reads it in its pick handler, and CustomDoubleClick and
			/// OnMouseDown reset it before opening.
			/// </summary>
			public bool CloseClick = false;
			/// <summary>
			/// Today and Close menu, attached only while the buttons are hidden, so those actions
			/// remain available by right click.
			/// </summary>
			ContextMenu cmenu = new ContextMenu();
			MenuItem menuItem1;
			MenuItem menuItem2;
			FlatStyle PFlatStyleToday = FlatStyle.Standard;
			FlatStyle PFlatStyleClose = FlatStyle.Standard;
			string PTodayButtonText = "Today";
			string PCloseButtonText = "Close";
			bool PDisplayInactiveDates = true;
			bool PMarkSelectedDates = true;
			DateTime PMinValue = DateTime.MinValue;
			DateTime PMaxValue = DateTime.MaxValue;
			System.Drawing.Color DefaultPCalendarForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Color DefaultPCalendarMonthBackColor = System.Drawing.SystemColors.Window;
			System.Drawing.Color DefaultPCalendarMonthTitleForeColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
			System.Drawing.Color DefaultPSelectionDateForeColor = System.Drawing.Color.Yellow;
			System.Drawing.Color DefaultPSelectionDateEllipseColor = System.Drawing.Color.Blue;
			System.Drawing.Color DefaultPTodayForeColor = System.Drawing.Color.Yellow;
			System.Drawing.Color DefaultPTodayEllipseColor = System.Drawing.Color.Green;
			System.Drawing.Color DefaultPCalendarInactiveForeColor = System.Drawing.SystemColors.ControlDark;
			
			System.Drawing.Color PCalendarForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Color PCalendarMonthBackColor = System.Drawing.SystemColors.Window;
			System.Drawing.Color PCalendarMonthTitleForeColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
			System.Drawing.Color PSelectionDateForeColor = System.Drawing.Color.Yellow;
			System.Drawing.Color PSelectionDateEllipseColor = System.Drawing.Color.Blue;
			System.Drawing.Color PTodayForeColor = System.Drawing.Color.Yellow;
			System.Drawing.Color PTodayEllipseColor = System.Drawing.Color.Green;
			System.Drawing.Color PCalendarInactiveForeColor = System.Drawing.SystemColors.ControlDark;
			System.Drawing.Color PMonthAndYearTrackerColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
			
			///<summary>
			///BinaryDropDownCalendar -- Constructor
			///</summary>
			
			public BinaryDropDownCalendar()
			{
				// Lays out a 150 by 162 borderless form: month view at the top, Today and Close
				// buttons side by side at y 148, and a menu with the same two actions. The menu
				// starts detached; TodayCloseButtonsAreVisible attaches it when the buttons are
				// hidden.
				ShowInTaskbar = false;
				FormBorderStyle =  FormBorderStyle.None;
				ClientSize = new System.Drawing.Size(150, 162);
				this.Font = new Font("Tahoma", 8.25F);
				l_MonthView.Location = new Point(3, 3);
				l_MonthView.MonthViewInternalEventHandler += new EventHandler(MonthViewChangeHandler);
				Controls.Add(l_MonthView);
				Btn_Today.Location = new Point(18, 148);
				Btn_Today.Size = new Size(47, 20);
				Btn_Today.Text = TodayButtonText;
				Btn_Today.Click += new EventHandler(TodayClickHandler);
				Controls.Add(Btn_Today);
				Btn_Close.Location = new Point(81, 148);
				Btn_Close.Size = new Size(47, 20);
				Btn_Close.Text = CloseButtonText;
				Btn_Close.Click += new EventHandler(CloseClickHandler);
				Controls.Add(Btn_Close);
				// Setting the date here also moves the month view to the current month.
				DropDownCalendarDate = System.DateTime.Now;
				menuItem1 = new MenuItem(TodayButtonText);
				menuItem2 = new MenuItem(CloseButtonText);
				menuItem2.DefaultItem = true;
				menuItem1.Click += new EventHandler(this.TodayClickHandler);
				menuItem2.Click += new EventHandler(this.CloseClickHandler);
				this.cmenu.MenuItems.Add(menuItem1);
				this.cmenu.MenuItems.Add(menuItem2);
				ContextMenu = null;
			}
			
			///<summary>
			///DisplayInactiveDates -- Accessor and Mutator for Property DisplayInactiveDates
			///</summary>
			
			public bool DisplayInactiveDates
			{
				get
				{
					return PDisplayInactiveDates;
				}
				
				set
				{
					PDisplayInactiveDates = value;
				}
			}
			
			///<summary>
			///MarkSelectedDates -- Accessor and Mutator for Property MarkSelectedDates
			///</summary>

			public bool MarkSelectedDates
			{
				get
				{
					return PMarkSelectedDates;
				}
				
				set
				{
					PMarkSelectedDates = value;
				}
			}
			
			///<summary>
			///MinValue -- Accessor for Property MinValue
			///</summary>
			
			public DateTime MinValue
			{
				get
				{
					return PMinValue;
				}
			}
			
			///<summary>
			///MaxValue-- Accessor for Property MaxValue
			///</summary>
			
			public DateTime MaxValue
			{
				get
				{
					return PMaxValue;
				}
			}
			
			///<summary>
			///CalendarLegendDisplay --  Accessor and Mutator for Property CalendarLegendDisplay
			///</summary>
			
			public bool CalendarLegendDisplay 
			{
				get
				{
					return PCalendarLegendDisplay;
				}
				set
				{
					PCalendarLegendDisplay = value;
				}
			}
			
			///<summary>
			///MonthAndYearTrackerColor --  Accessor and Mutator for Property MonthAndYearTrackerColor
			///</summary>
			
			public System.Drawing.Color MonthAndYearTrackerColor 
			{
				get
				{
					// Reads the month view's colour and stores it through this property's own
					// setter, which writes the field and the month view, then returns the field.
					MonthAndYearTrackerColor = l_MonthView.MonthAndYearTrackerColor;
					return PMonthAndYearTrackerColor;
				}
				
				set
				{
					PMonthAndYearTrackerColor = value;
					l_MonthView.MonthAndYearTrackerColor = value;
				}
			}
			
			///<summary>
			///CalendarMonthTitleForeColor --  Accessor and Mutator for Property CalendarMonthTitleForeColor
			///</summary>
			
			public System.Drawing.Color CalendarMonthTitleForeColor 
			{
				get
				{
					PCalendarMonthTitleForeColor = l_MonthView.CalendarMonthTitleForeColor;
					return PCalendarMonthTitleForeColor;
				}
				
				set
				{
					PCalendarMonthTitleForeColor = value;
					l_MonthView.CalendarMonthTitleForeColor = value;
				}
			}
			
			///<summary>
			///CalendarInactiveForeColor --  Accessor and Mutator for Property CalendarInactiveForeColor
			///</summary>
			
			public System.Drawing.Color CalendarInactiveForeColor 
			{
				get
				{
					// Stored only; OnPaint reads the field directly when drawing the grid, as it
					// does for the colours below.
					return PCalendarInactiveForeColor;
					
				}
				
				set
				{
					
					PCalendarInactiveForeColor = value;
					
				}
			}
			
			///<summary>
			///CalendarForeColor --  Accessor and Mutator for Property CalendarForeColor
			///</summary>
			
			public System.Drawing.Color CalendarForeColor 
			{
				get
				{
					return PCalendarForeColor;
					
				}
				
				set
				{
					
					PCalendarForeColor = value;
					
				}
			}
			
			///<summary>
			///CalendarMonthBackColor --  Accessor and Mutator for Property CalendarMonthBackColor
			///</summary>
			
			public System.Drawing.Color CalendarMonthBackColor 
			{
				get
				{
					return PCalendarMonthBackColor;
					
				}
				
				set
				{
					
					PCalendarMonthBackColor = value;
					
				}
			}
			
			///<summary>
			///SelectionDateForeColor --  Accessor and Mutator for Property SelectionDateForeColor
			///</summary>
			
			public System.Drawing.Color SelectionDateForeColor 
			{
				get
				{
					return PSelectionDateForeColor;
					
				}
				
				set
				{
					PSelectionDateForeColor = value;
				}
			}
			
			///<summary>
			///SelectionDateEllipseColor --  Accessor and Mutator for Property SelectionDateEllipseColor
			///</summary>
			
			public System.Drawing.Color SelectionDateEllipseColor 
			{
				get
				{
					return PSelectionDateEllipseColor;
					
				}
				
				set
				{
					PSelectionDateEllipseColor = value;
					
				}
			}
			
			///<summary>
			///TodayForeColor --  Accessor and Mutator for Property TodayForeColor
			///</summary>
			
			public System.Drawing.Color TodayForeColor 
			{
				get
				{
					return PTodayForeColor;
					
				}
				
				set
				{
					PTodayForeColor = value;
					
				}
			}
			
			///<summary>
			///TodayEllipseColor --  Accessor and Mutator for Property TodayEllipseColor
			///</summary>
			
			public System.Drawing.Color TodayEllipseColor 
			{
				get
				{
					return PTodayEllipseColor;
				}
				
				set
				{
					PTodayEllipseColor = value;
				}
			}
			
			///<summary>
			///DropDownCalendarDate -- Accessor and Mutator for Property DropDownCalendarDate
			///</summary>
			
			public DateTime DropDownCalendarDate
			{
				get
				{
					return l_DateTime;
				}
				set
				{
					l_DateTime = value;
					// The month view accepts only dates from its MinValue up to 1 December 9999,
					// so a later date is stored here while the view keeps its old month.
					l_MonthView.MonthViewDatePlaceHolder = value;
				}
			}
			
			///<summary>
			///Font -- Accessor and Mutator for Overriden Property Font
			///</summary>
			
			public override System.Drawing.Font Font
			{
				get
				{
					return base.Font;
				}
				
				set
				{
					// The given font is replaced by a fixed 8.25-point font, and the form grows to
					// 150 by 197, the height the legend rows at y 154 or 174 need; the Today
					// button moves to x 24.
					value = new Font("Tahoma", 8.25F);
					ClientSize = new System.Drawing.Size(150, 197);
					l_MonthView.Location = new Point(3, 3);
					Btn_Today.Location = new Point(24, 148);
					Btn_Today.Size = new Size(47, 20);
					Btn_Close.Location = new Point(81, 148);
					Btn_Close.Size = new Size(47, 20);				
					l_MonthView.Font = value;
					Btn_Close.Font = value;
					Btn_Today.Font = value;
					base.Font = value;
					Invalidate();
				}
			}
			
			///<summary>
			///TodayCloseButtonsAreVisible --  Accessor and Mutator for Overriden Property TodayCloseButtonsAreVisible
			///</summary>
			
			public bool TodayCloseButtonsAreVisible
			{
				get
				{
					return Btn_Today.Visible;
				}
				set
				{
					// Hidden buttons attach the Today and Close menu to the form; visible buttons
					// detach it.
					Btn_Today.Visible = value;
					Btn_Close.Visible = value;
					if(value == false)
					{
						this.ContextMenu = cmenu;
					}
					else
					{
						this.ContextMenu = null;
					}
				}
			}
			
			///<summary>
			///TodayButtonBackColor --  Accessor and Mutator for Overriden Property TodayButtonBackColor
			///</summary>

			public System.Drawing.Color TodayButtonBackColor
			{
				get
				{
					return Btn_Today.BackColor;
				}
				set
				{
					Btn_Today.BackColor = value;
				}
			}
			
			///<summary>
			///CloseButtonBackColor --  Accessor and Mutator for Overriden Property CloseButtonBackColor
			///</summary>

			public System.Drawing.Color CloseButtonBackColor
			{
				get
				{
					return Btn_Close.BackColor;
				}
				set
				{
					Btn_Close.BackColor = value;
				}
			}
			
			///<summary>
			///TodayButtonForeColor --  Accessor and Mutator for Overriden Property TodayButtonForeColor
			///</summary>
			
			public System.Drawing.Color TodayButtonForeColor
			{
				get
				{
					return Btn_Today.ForeColor;
				}
				set
				{
					Btn_Today.ForeColor = value;
				}
			}
			
			///<summary>
			///CloseButtonForeColor -- Accessor and Mutator for Overriden Property CloseButtonForeColor
			///</summary>
			
			public System.Drawing.Color CloseButtonForeColor
			{
				get
				{
					return Btn_Close.ForeColor;
				}
				set
				{
					Btn_Close.ForeColor = value;
				}
			}
			
			///<summary>
			///TodayButtonFlatStyle -- Accessor and Mutator for Overriden Property TodayButtonFlatStyle
			///</summary>
			public  FlatStyle TodayButtonFlatStyle 
			{
				get
				{
					return PFlatStyleToday;
				}
				set
				{
					PFlatStyleToday = value;
					Btn_Today.FlatStyle = value;
				}
			}
			
			///<summary>
			///CloseButtonFlatStyle -- Accessor and Mutator for Overriden Property CloseButtonFlatStyle
			///</summary>
			
			public  FlatStyle CloseButtonFlatStyle 
			{
				get
				{
					return PFlatStyleClose;
				}
				set
				{
					PFlatStyleClose = value;
					Btn_Close.FlatStyle = value;
				}
			}
			
			///<summary>
			///TodayButtonText -- Accessor and Mutator for Overriden Property TodayButtonText
			///</summary>
			
			public string TodayButtonText
			{
				get
				{
					return PTodayButtonText;
				}
				set
				{
					PTodayButtonText = value;
					Btn_Today.Text = value;
					menuItem1.Text = value;
				}
			}
			
			///<summary>
			///CloseButtonText -- Accessor and Mutator for Overriden Property CloseButtonText
			///</summary>
			
			public string CloseButtonText
			{
				get
				{
					return PCloseButtonText;
				}
				set
				{
					PCloseButtonText = value;
					Btn_Close.Text = value;
					menuItem2.Text = value;
				}
			}
			///<summary>
			///PrepareCalendar
			///</summary>
			
			private bool PrepareCalendar()
			{
				// Selects the cell under the mouse. Only cells of the displayed month qualify; a
				// hit sets DropDownCalendarDate to that cell's midnight date, repaints and returns
				// true, otherwise it returns false.
				Point mp = this.PointToClient(MousePosition);
				foreach (CalendarDateItem di in RecurseCalendarDateItems()) 
				{
					if((di.DateItemState == true) && (di.DateItemRect.Contains(mp)))
					{
						DropDownCalendarDate = di.DateItem;
                        Invalidate();
						Update();
						return true;
					}
				}
				return false;
			}
			
			///<summary>
			///RecurseCalenarDateItems
			///</summary>
			
			private CalendarDateItem[] RecurseCalendarDateItems()
			{
				DateTimeFormatInfo f = BinaryCultureInfo.DateTimeFormat;
				DateTime m = l_MonthView.MonthViewDatePlaceHolder;
				// Starts at the 1st of the displayed month and steps back to the culture's first
				// day of the week. With Sunday first and the 1st on a Wednesday, it steps back 3
				// days. Reaching DateTime.MinValue before a week start returns no cells, so that
				// month's grid is empty.
				DateTime l = new DateTime(m.Year, m.Month, 1, f.Calendar);
				//FIND LIMIT LEFT
				while((int)(l.DayOfWeek) - (int)(f.FirstDayOfWeek) != 0) 
				{
					if(l == PMinValue) 
					{
						return new CalendarDateItem[0];
					}
					else 
					{
						l = l.AddDays(-1);
					}
				}
				//HENCE WE HAVE FOUND THE LIMIT LEFT
				bool ACBOOL = false;
				CalendarDateItem[] ACARRAY = new CalendarDateItem[42];
				// Cells are 17 by 15. X is reset to 16 at each row and Y starts at 49 and grows by
				// 15, so the six rows end at y 139, just above the line OnPaint draws at 141.
				Rectangle ACRECTANGLE = new Rectangle(14, 49, 17, 15);
				int ACINT = 0;
				for(int ACROW=0;ACROW<6;ACROW++)
				{
					ACRECTANGLE.X=16;
					for(int ACCOL=0;ACCOL<7;ACCOL++)
					{
						if(l.Day == 1)
						{
							ACBOOL = !ACBOOL;
						}
						CalendarDateItem ACOBJ = new CalendarDateItem();
						ACOBJ.DateItem = l;
						ACOBJ.DateItemState = ACBOOL;
						ACOBJ.DateItemRect = ACRECTANGLE;
						ACRECTANGLE.X+=17;
						// 31 December 9999 cannot be stepped forward. Its first occurrence repeats
						// the date once, and the second steps back 31 days, so trailing cells show
						// earlier dates instead of throwing.
						if((l.Month == 12) && (l.Year == 9999) && (l.Day == 31))
						{
							if(ACINT == 1)
							{
								l = l.AddDays(-31);
							}
							else
							{
								l = l.AddDays(0);
								ACINT=1;
							}
						}
						else
						{
							l = l.AddDays(1);
						}
						// Stored row by row: cell (row, column) sits at row * 7 + column, 42 in
						// all.
						ACARRAY[(ACROW*7) + ACCOL] = ACOBJ; 
					}
					ACRECTANGLE.Y += 15;
				}
				return ACARRAY;
			}
			
			///<summary>
			///TodayClickHandler
			///</summary>
			
			private void TodayClickHandler(object Sender, EventArgs e)
			{
				// Today selects the current moment and reports it as a pick; CloseClick stays
				// false, so the outer control applies the date through Value.
				DropDownCalendarDate = System.DateTime.Now;
				this.Calendar_Active_Handler(this,null);
			}
			
			///<summary>
			///CloseClickHandler
			///</summary>
			
			private void CloseClickHandler(object Sender, EventArgs e)
			{
				// Marks a close before reporting, so the outer control keeps its current date.
				CloseClick = true;
				this.Calendar_Active_Handler(this,null);
			}
			
			///<summary>
			///MonthViewChangeHandler
			///</summary>
			
			private void MonthViewChangeHandler(object Sender, EventArgs e)
			{
                // The month view raises this after its month changes; the grid is redrawn for the
                // new month.
                Invalidate();
				Update();
			}
			public event EventHandler Calendar_Active_Handler;
			public event EventHandler Calendar_InActive_Handler;
			protected override void OnDeactivate(EventArgs e)
			{
				// While the months list is open it takes activation, so deactivation is reported
				// only when that list is hidden; the outer control then hides the calendar.
				if(l_MonthView.l_Months_List_View.Visible == false)
				{
					this.Calendar_InActive_Handler(this,null);	
				}
			}
			
			///<summary>
			///OnSystemColorsChanged -- Event Handler for Overriden Event OnSystemColorsChanged
			///</summary>
			
			protected override void OnSystemColorsChanged(EventArgs e)
			{
				base.OnSystemColorsChanged (e);
				Invalidate();
				Update();
			}
			
			///<summary>
			///OnMouseDown -- Event Handler for Overriden Event OnMouseDown
			///</summary>
			
			protected override void OnMouseDown(MouseEventArgs e) 
			{
				// A right click with the buttons hidden splits the form at y 141, the line under
				// the grid: above it the menu is attached; below it the menu is removed, and a
				// click beyond the painted area, shrunk by 20 for hidden buttons and 20 more when
				// the legend or marking is off, counts as Close. At 150 by 197 with buttons hidden
				// and the legend shown, the painted height is 177, so a click at y 185 closes. Any
				// other button press selects the cell under the mouse.
				if(MouseButtons == MouseButtons.Right)
				{
					if(TodayCloseButtonsAreVisible == false)
					{
						Point pt = this.PointToClient(System.Windows.Forms.Control.MousePosition);
						Rectangle rt = this.ClientRectangle;
						rt.Height = 141;
						if(!rt.Contains(pt))
						{
							this.ContextMenu = null;
	     
							rt = this.ClientRectangle;
							if(!Btn_Today.Visible)
							{
								rt.Height -= 20;
							}
							if((!PCalendarLegendDisplay) || (!MarkSelectedDates))
							{
								rt.Height-=20;
							}
							if(!rt.Contains(pt))
							{
								CloseClick = true;
								this.Calendar_Active_Handler(this,null);
							}
						}
						else
						{
							Rectangle rtb = this.ClientRectangle;
							rtb.Height=141;
							if(rtb.Contains(pt))
							{
								this.ContextMenu  = this.cmenu;
							}
							else
							{
								this.ContextMenu = null;
							}
						}
					}
					else
					{
						this.ContextMenu  = null;
					}
				}
				else
				{
					PrepareCalendar();			
				}
				base.OnMouseDown (e);
			}
			
			///<summary>
			///OnMouseUp -- Event Handler for Overriden Event OnMouseUp
			///</summary>
			
			protected override void OnMouseUp(MouseEventArgs e) 
			{
				// Releasing the left button over a cell of the displayed month commits it as a
				// pick; elsewhere nothing is reported.
				if(e.Button == MouseButtons.Left)
				{
					
					if(PrepareCalendar())
					{
						Calendar_Active_Handler(this,null);
					}
				}
				base.OnMouseUp (e);
			}
			#region ATTEMPTED LMB DRAG IMPLEMENTATION
			///<summary>
			///OnMouseMove -- Event Handler for Overriden Event OnMouseMove
			///</summary>
			
			protected override void OnMouseMove(MouseEventArgs e) 
			{        
				// Dragging with the left button held moves the selection from cell to cell without
				// committing it.
				if(MouseButtons == MouseButtons.Left)
				{
					PrepareCalendar();							
				}
				base.OnMouseMove (e);
			}
			#endregion
			
			///<summary>
			///OnPaint -- Event Handler for Overriden Event OnPaint
			///</summary>
			
			protected override void OnPaint(PaintEventArgs e) 
			{
				// Drawing goes through the helper's graphics; when its To_Paint flag is set, the
				// method returns without drawing anything.
				BinaryGenericGraphicsHelper BPaintStore1 = new BinaryGenericGraphicsHelper(e);                
				if(BPaintStore1.To_Paint == true)
				{
					return;
				}
				Graphics gr = BPaintStore1.l_this_gr;

				Rectangle r = this.ClientRectangle;
				// The painted height shrinks by 20 for hidden buttons and by 20 more when the
				// legend or marking is off; OnMouseDown uses the same rule to decide where a right
				// click counts as Close.
				if(!Btn_Today.Visible)
				{
					r.Height -= 20;
				}
				if((!PCalendarLegendDisplay) || (!MarkSelectedDates))
				{
					r.Height -= 20;
				}
							
				
				gr.FillRectangle(new SolidBrush(PCalendarMonthBackColor), r);
				gr.DrawRectangle(new Pen(SystemColors.ControlDarkDark, 1), r);  
				gr.DrawRectangle(new Pen(SystemColors.ControlDark, 1), new Rectangle(r.Left, r.Top, r.Width - 1, r.Height - 1));   
				gr.DrawRectangle(new Pen(SystemColors.ControlLightLight, 1), new Rectangle(r.Left, r.Top, r.Width - 2, r.Height - 2));
				gr.DrawRectangle(new Pen(SystemColors.Control, 1), new Rectangle(r.Left + 1, r.Top + 1, r.Width - 3, r.Height - 3));
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), new Point(r.Left + 2, r.Top + 2), new Point(r.Right - 5, r.Top + 2));
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), new Point(r.Left + 2, r.Top + 2), new Point(r.Left + 2, r.Bottom - 5));
                // Separators under the month title, under the day-name row and under the last grid
                // row.
                gr.DrawLine(new Pen(SystemColors.ControlDark, 1), 14, 25, 135, 25);
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), 14, 44, 135, 44);
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), 14, 141, 135, 141);
				StringFormat CStringFormat = new StringFormat();
				CStringFormat.Alignment = StringAlignment.Center;
				CStringFormat.LineAlignment = StringAlignment.Center;
				DateTimeFormatInfo FMTINFO = BinaryCultureInfo.DateTimeFormat;
				string[] t = FMTINFO.DayNames;
				Rectangle WRect = new Rectangle(14, 29, 17, 15);
				int ACI = (int) FMTINFO.FirstDayOfWeek;
				int ACJ = 0;
				// Moves the day names from FirstDayOfWeek to the front, and the names before it to
				// the end. With Monday first, this gives Monday to Saturday followed by Sunday.
				for(ACJ=ACI;ACJ<7;ACJ++)
				{
					t[ACJ-ACI] = FMTINFO.DayNames[ACJ];
				}
				for(ACJ=0;ACJ<ACI;ACJ++)
				{
					t[7-ACI+ACJ] = FMTINFO.DayNames[ACJ];
				}
					
				// Draws the first character of each rotated day name in 17-pixel columns starting
				// at x 14.
				for(int i=0;i<t.GetLength(0);i++)
				{
					WRect = new Rectangle(14 + ( 17 * i ), 29, 17, 15);
					gr.DrawString(t[i][0].ToString(), this.Font, new SolidBrush(PCalendarForeColor), WRect, CStringFormat);
				}
				foreach(CalendarDateItem di in RecurseCalendarDateItems())
				{
					Rectangle Klipboard;
					Rectangle Poundsterling;
					// With marking on, an ellipse is drawn behind the selected date and then
					// behind today, so today's ellipse covers the selection when both fall on the
					// same day. Inactive cells get one only when DisplayInactiveDates is true, and
					// single-digit days move the ellipse 2 pixels right. Matching is exact
					// DateTime equality, so a selection is marked only at midnight, which is what
					// the outer control passes.
					if(MarkSelectedDates)
					{
						if(di.DateItem == DropDownCalendarDate)
						{
							if((di.DateItemState == true) || (DisplayInactiveDates))
							{
								if(di.DateItem.Day < 10)
								{
									Klipboard = new Rectangle(di.DateItemRect.X + 2, di.DateItemRect.Y, di.DateItemRect.Width, di.DateItemRect.Height);
									gr.FillRectangle( new SolidBrush( PCalendarMonthBackColor ), Klipboard);								
									gr.FillEllipse(new SolidBrush(PSelectionDateEllipseColor), Klipboard);
								}
								else
								{
									gr.FillRectangle(new SolidBrush(PCalendarMonthBackColor), di.DateItemRect);								
									gr.FillEllipse(new SolidBrush(PSelectionDateEllipseColor), di.DateItemRect);																
								}
							}
						}
						if(di.DateItem == System.DateTime.Today)
						{
							if((di.DateItemState == true) || (DisplayInactiveDates))
							{
								if(di.DateItem.Day < 10)
								{
									Poundsterling = new Rectangle(di.DateItemRect.X + 2, di.DateItemRect.Y, di.DateItemRect.Width, di.DateItemRect.Height);
									gr.FillRectangle(new SolidBrush(PCalendarMonthBackColor), Poundsterling);																							                            								
									gr.FillEllipse(new SolidBrush(PTodayEllipseColor), Poundsterling);
								}
								else
								{
									gr.FillRectangle(new SolidBrush(PCalendarMonthBackColor), di.DateItemRect);							
									gr.FillEllipse(new SolidBrush(PTodayEllipseColor), di.DateItemRect);
								}
							}
						}
					}
					// Number colours: today's colour wins, then the selection colour, then the
					// normal colour for days of the displayed month or the inactive colour for the
					// others; days outside the month are skipped when DisplayInactiveDates is
					// false.
					if(di.DateItem != System.DateTime.Today)
					{
						if(di.DateItem != DropDownCalendarDate)
						{
							if(di.DateItemState == false)
							{
								if(DisplayInactiveDates)
								{
									gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
										new SolidBrush(PCalendarInactiveForeColor), di.DateItemRect, CStringFormat);

								}
							}
							else
							{
								gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
									new SolidBrush(PCalendarForeColor), di.DateItemRect, CStringFormat);
							}
						}
						else
						{
							if(di.DateItemState == false)
							{
								if(DisplayInactiveDates)
								{
									gr.DrawString(di.DateItem.Day.ToString(), this.Font, new SolidBrush(PSelectionDateForeColor),
										di.DateItemRect, CStringFormat);
								}
							}
							else
							{
								gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
									new SolidBrush(PSelectionDateForeColor),di.DateItemRect, CStringFormat);
							}
						}
					}
					else
					{
						if(di.DateItemState == true)
						{
							if(di.DateItem == DropDownCalendarDate)
							{
								gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
									new SolidBrush(PTodayForeColor),di.DateItemRect, CStringFormat);
							}
							else
							{

								gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
									new SolidBrush(PTodayForeColor), di.DateItemRect, CStringFormat);
							}
						}
						else
						{
							if(DisplayInactiveDates)
							{
								gr.DrawString(di.DateItem.Day.ToString(), this.Font, 
									new SolidBrush(PTodayForeColor), 
									di.DateItemRect, CStringFormat);
							}
						}
					}
				}
				// The legend appears only with both the legend and marking on, at y 174 under the
				// buttons or at y 154 when they are hidden.
				if(PCalendarLegendDisplay)
				{
					if(MarkSelectedDates)
					{
						if(Btn_Today.Visible)
						{
							Rectangle Wretchup4 = new Rectangle(11, 174, 17, 15);
							gr.FillRectangle(new SolidBrush( PCalendarMonthBackColor), Wretchup4);
							gr.FillEllipse( new SolidBrush(PTodayEllipseColor), Wretchup4);
							gr.DrawString("D", this.Font, new SolidBrush(PTodayForeColor), Wretchup4, CStringFormat);
							Rectangle Wretchup3 = new Rectangle(26, 174, 45, 15);
							gr.DrawString("=Today", this.Font, new SolidBrush( PCalendarForeColor), Wretchup3, CStringFormat);
							Rectangle Wretchup2 = new Rectangle(72, 174, 17, 15);
							gr.FillRectangle(new SolidBrush( PCalendarMonthBackColor), Wretchup2);
							gr.FillEllipse( new SolidBrush(PSelectionDateEllipseColor), Wretchup2);
							gr.DrawString("D", this.Font, new SolidBrush(PSelectionDateForeColor), Wretchup2, CStringFormat);
							Rectangle Wretchup1 = new Rectangle(87, 174, 61, 15);
							gr.DrawString("=Selection", this.Font, new SolidBrush( PCalendarForeColor), Wretchup1, CStringFormat);
						}
						else
						{
							Rectangle Wretchup4 = new Rectangle(11, 154, 17, 15);
							gr.FillRectangle(new SolidBrush( PCalendarMonthBackColor), Wretchup4);
							gr.FillEllipse( new SolidBrush(PTodayEllipseColor), Wretchup4);
							gr.DrawString("D", this.Font, new SolidBrush(PTodayForeColor), Wretchup4, CStringFormat);
							Rectangle Wretchup3 = new Rectangle(26, 154, 45, 15);
							gr.DrawString("=Today", this.Font, new SolidBrush( PCalendarForeColor), Wretchup3, CStringFormat);
							Rectangle Wretchup2 = new Rectangle(72, 154, 17, 15);
							gr.FillRectangle(new SolidBrush( PCalendarMonthBackColor), Wretchup2);
							gr.FillEllipse( new SolidBrush(PSelectionDateEllipseColor), Wretchup2);
							gr.DrawString("D", this.Font, new SolidBrush(PSelectionDateForeColor), Wretchup2, CStringFormat);
							Rectangle Wretchup1 = new Rectangle(87, 154, 61, 15);
							gr.DrawString("=Selection", this.Font, new SolidBrush( PCalendarForeColor), Wretchup1, CStringFormat);	
						
						}
					}
				}

				// Hands the drawing to the helper to finish before the base paint runs.
				BPaintStore1.PerformPaint();
				base.OnPaint (e);
			}
			
			///<summary>
			///OnPaintBackground -- Background painting is suppressed
			///</summary>
			
			protected override void OnPaintBackground(PaintEventArgs e) 
			{
			}
			
			///<summary>
			///CalendarDateItem -- The Item Aggregation Object
			///</summary>
			
			private sealed class CalendarDateItem
			{
				public System.DateTime DateItem;
				public System.Drawing.Rectangle DateItemRect;
				/// <summary>
				/// True for days of the displayed month; only those can be picked.
				/// </summary>
				public bool DateItemState;
				public CalendarDateItem()
				{}
			}
		}
		
		///<summary>
		///BinaryMonthView -- The Class Definition For The Month Placeholder Control.
		///</summary>		
		
		internal sealed class BinaryMonthView : Control
		{
			/// <summary>
			/// Month shown by the view; MonthViewDatePlaceHolder is the path that enforces the
			/// range and raises the change event.
			/// </summary>
			public DateTime l_DateTime = System.DateTime.MinValue;
			/// <summary>
			/// Repeats the arrow step every 250 ms while the left button is held on an arrow strip.
			/// </summary>
			Timer l_Timer = new Timer();
			/// <summary>
			/// Months list opened from a press on the title; the calendar's OnDeactivate reads its
			/// Visible state.
			/// </summary>
			public BinaryMonthsListView l_Months_List_View = new BinaryMonthsListView();
			
			///<summary>
			///BinaryMonthView -- Constructor
			///</summary>
			
			public BinaryMonthView()
			{
			  Font = new Font("Tahoma", 8.25F);
			  ClientSize = new System.Drawing.Size(143, 18);
			  l_Timer.Interval = 250;
			  l_Timer.Tick += new EventHandler(OnTimer);
			  l_Months_List_View.MonthChangeEventHandler += new EventHandler(MonthViewChangeHandler);
			}
			
			///<summary>
			///OnSystemColorsChanged -- Event Handler For Overriden Event OnSystemColorsChanged
			///</summary>
			
			protected override void OnSystemColorsChanged(EventArgs e)
			{
				base.OnSystemColorsChanged (e);
				Invalidate();
				Update();
			}
			
			///<summary>
			///MonthViewChangeHandler
			///</summary>
			
			private void MonthViewChangeHandler(object Sender, EventArgs e)
			{
				// Applies a pick from the months list. Its rows run from five months back to five
				// ahead, so the row index minus 5 is the offset: row 7 moves two months forward
				// and row 5 keeps the month. -1, meaning no row under the mouse, leaves the month
				// unchanged.
				l_Months_List_View.Visible = false;
				if(l_Months_List_View.CurrentMonthTracker != -1)
				{
					MonthViewDatePlaceHolder = 
						MonthViewDatePlaceHolder.AddMonths(l_Months_List_View.CurrentMonthTracker - 5);
				}
			}
			private DateTime PMinValue = DateTime.MinValue;
			private DateTime PMaxValue = DateTime.MaxValue;
			
			///<summary>
			///MinValue -- Accessor for Property MinValue
			///</summary>
			
			public DateTime MinValue
			{
				get
				{
					return PMinValue;
				}
			}
			
			///<summary>
			///MaxValue -- Accessor for Property MaxValue
			///</summary>
			
			public DateTime MaxValue
			{
				get
				{
					return PMaxValue;
				}
			}
			
			
			///<summary>
			///MonthAndYearTrackerColor -- Accessor and Mutator for Property MonthAndYearTrackerColor
			///</summary>
			
			System.Drawing.Color PCalendarMonthTitleForeColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
			System.Drawing.Color PMonthAndYearTrackerColor = System.Drawing.Color.FromArgb (((System.Byte) (128)), ((System.Byte) (0)), ((System.Byte) (0)));
            public System.Drawing.Color MonthAndYearTrackerColor 
			{
				get
				{
					return PMonthAndYearTrackerColor;
					
				}
				
				set
				{
					PMonthAndYearTrackerColor = value;
				}
			}
			
			///<summary>
			///CalendarMonthTitleForeColor -- Accessor and Mutator for Property CalendarMonthTitleForeColor
			///</summary>
			
			public System.Drawing.Color CalendarMonthTitleForeColor 
			{
				get
				{
					return PCalendarMonthTitleForeColor;
					
				}
				
				set
				{
					PCalendarMonthTitleForeColor = value;
				}
			}
			
			///<summary>
			///MonthViewDatePlaceHolder --  Accessor and Mutator for Property MonthViewDatePlaceHolder
			///</summary>
			
			public DateTime MonthViewDatePlaceHolder
			{
				get
				{
					return l_DateTime;
				}
				
				set
				{
					// Dates after 1 December 9999 are ignored silently, so stepping forward from
					// mid-November 9999 keeps November. A change raises
					// MonthViewInternalEventHandler once the handle exists, which makes the
					// calendar repaint its grid.
					if((value >= PMinValue) && (value <= new DateTime(9999, 12,  1)))
					{
						l_DateTime = value;
						Invalidate();
						Update();
						if(this.IsHandleCreated)
						{
							this.MonthViewInternalEventHandler(this,null);
						}
					}
				}
			}
			public event EventHandler MonthViewInternalEventHandler;
			string PInvalidTextString = "";
			
			///<summary>
			///InvalidTextString -- Accessor and Mutator for Property InvalidTextString
			///</summary>
			
			public string InvalidTextString 
			{
				get
				{
					return PInvalidTextString;
				}
				
				set
				{
					PInvalidTextString = value == "" ? "" : value;
				}
			}
			
			///<summary>
			///OnMouseDown -- Event Handler For Overriden Event OnMouseDown
			///</summary>
			
			protected override void OnMouseDown(MouseEventArgs e) 
			{
				// A left press on an arrow strip steps once right away and starts the timer for
				// repeats; a press on the title opens the months list instead.
				if(MouseButtons == MouseButtons.Left)
				{
					if(ReadyToDisplay())
					{
						l_Timer.Start();
                    }
					else
					{
						try 
						{
							MonthViewDatePlaceHolder.AddMonths(6);
							// The list holds eleven months, from five back to five ahead, so the
							// current month lands in row 5, the one MonthViewChangeHandler maps to
							// an offset of 0. An entry equal to DateTime.MinValue shows
							// InvalidTextString; within six months of either end of the DateTime
							// range, AddMonths throws and the catch leaves the list closed.
							DateTime ValueHolder = MonthViewDatePlaceHolder.AddMonths(-5);
							l_Months_List_View.RefreshForm();
							for(int i=-5;i<6;i++)
							{	
								string FormMonths = ValueHolder == PMinValue ? PInvalidTextString : ValueHolder.ToString("Y", BinaryDropDownCalendar.BinaryCultureInfo);
								l_Months_List_View.RefreshFormAfterAMonthAdd(FormMonths);
								ValueHolder = ValueHolder.AddMonths(1);
							}
							l_Months_List_View.Visible = true;
							// Entries are added before the position is set, so PrepareForm sizes
							// the list for all eleven of them when centring it on the middle of
							// the month view.
							l_Months_List_View.WhatPosition = 
								this.PointToScreen(new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2));
							l_Months_List_View.Activate();
							// Releases mouse capture so the list, not this view, receives the
							// following mouse events.
							Capture = false;
						}
						catch
						{}
					}
				}
				base.OnMouseDown (e);
			}
			
			///<summary>
			///OnMouseUp -- Event Handler For Overriden Event OnMouseUp
			///</summary>
			
			protected override void OnMouseUp(MouseEventArgs e) 
			{
				l_Timer.Stop();
				base.OnMouseUp (e);
			}
			
			///<summary>
			///ReadyToDisplay -- Steps the month when an arrow area is pressed
			///</summary>
			
			public bool ReadyToDisplay()
			{
				// Performs the step: with the left button down, the left 20 pixels go back one
				// month and the right 20 pixels forward one, and either strip returns true even if
				// the step failed. From DateTime.MinValue's date, the forward arrow jumps to
				// today. The live button check makes timer calls do nothing once the button is up.
				if(MouseButtons != MouseButtons.Left)
				{
					return false;
				}
				Point mp = this.PointToClient(MousePosition);
				Rectangle leftRect = new Rectangle(0, 0, 20,  this.ClientSize.Height);
				if(leftRect.Contains(mp))
				{
					try {
						MonthViewDatePlaceHolder = MonthViewDatePlaceHolder.AddMonths(-1);
					}
					catch{}
					return true;
				}
				Rectangle rightRect = new Rectangle(this.ClientSize.Width - 20, 0, 20, this.ClientSize.Height);
				if(rightRect.Contains(mp))
				{
					try 
					{
						if((MonthViewDatePlaceHolder.Day == 1) && 
							(MonthViewDatePlaceHolder.Month == 1) && 
							(MonthViewDatePlaceHolder.Year == 1))
						{
							MonthViewDatePlaceHolder = System.DateTime.Today;
						}
						else
						{
							MonthViewDatePlaceHolder = MonthViewDatePlaceHolder.AddMonths(1);
						}
					}
					catch{}
					return true;
				}
				return false;
			}
			
			///<summary>
			///OnTimer -- Simple Timer Hander
			///</summary>
			
			void OnTimer(object Sender, EventArgs e)
			{
				ReadyToDisplay();
			}
			
			///<summary>
			///OnPaint -- Event Handler For Overiden Event OnPaint
			///</summary>
			
			protected override void OnPaint(PaintEventArgs e)
			{
				BinaryGenericGraphicsHelper BPaintStore2 = new BinaryGenericGraphicsHelper(e);               
				if(BPaintStore2.To_Paint == true)
				{
					return;
				}
				Graphics gr = BPaintStore2.l_this_gr;
				Rectangle r = this.ClientRectangle;
				Color f = SystemColors.Control;
				gr.FillRectangle(new SolidBrush(f), r);
				gr.DrawLine(new Pen(SystemColors.ControlLightLight, 1), r.Left, r.Top, r.Right - 1, r.Top);
				gr.DrawLine(new Pen(SystemColors.ControlLightLight, 1), r.Left, r.Top, r.Left, r.Bottom - 1);
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				gr.DrawLine(new Pen(SystemColors.ControlDark, 1), r.Right - 1, r.Top, r.Right - 1, r.Bottom -1);
				StringFormat CStringFormat = new StringFormat();
				CStringFormat.Alignment = StringAlignment.Center;
				CStringFormat.LineAlignment = StringAlignment.Center;
				// DateTime.MinValue shows InvalidTextString; any other date shows the culture's
				// year-month pattern.
				string acstring = (MonthViewDatePlaceHolder == PMinValue) ? PInvalidTextString :
                                  MonthViewDatePlaceHolder.ToString("Y", BinaryDropDownCalendar.BinaryCultureInfo);
                gr.DrawString(acstring, Font, new SolidBrush(this.PCalendarMonthTitleForeColor), r.Left + r.Width / 2, r.Top + r.Height / 2, CStringFormat);
				// Left and right arrow triangles, 10 pixels tall and 5 wide, centred vertically
				// inside the 20-pixel strips ReadyToDisplay tests.
				Point[] BPoints1 = new Point[3]
						{
							new Point(6, this.ClientSize.Height / 2),
							new Point(11, this.ClientSize.Height / 2  + 5),
							new Point(11, this.ClientSize.Height / 2 - 5)
						};
				gr.FillPolygon(new SolidBrush(MonthAndYearTrackerColor), BPoints1);
				BPoints1 = new Point[3]
						{
							new Point(this.ClientSize.Width - 6, this.ClientSize.Height / 2),
							new Point(this.ClientSize.Width - 11, this.ClientSize.Height / 2  + 5),
							new Point(this.ClientSize.Width - 11, this.ClientSize.Height / 2 - 5)
						};
				gr.FillPolygon(new SolidBrush(MonthAndYearTrackerColor), BPoints1);
				BPaintStore2.PerformPaint();
			}
		}
		
		///<summary>
		///BinaryMonthsListView -- Class Definition of the Month List Picker
		///</summary>
		
		internal sealed class BinaryMonthsListView : Form
		{
			/// <summary>
			/// Row under the mouse while the left button is held, 0 for the top entry; -1 when
			/// none, which the month view treats as no change.
			/// </summary>
			public int CurrentMonthTracker;
			System.Collections.ArrayList l_MonthsList;
			System.Drawing.Point l_Point;

			///<summary>
			///BinaryMonthsListView -- Constructor: an empty borderless list, placed by WhatPosition
			///</summary>
			
			public BinaryMonthsListView()
			{
				l_MonthsList = new System.Collections.ArrayList();
				CurrentMonthTracker = -1;
				FormBorderStyle = FormBorderStyle.None;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.Manual;
				// Placed by code only and kept above other windows while open.
				TopMost = true;
			}
			
			///<summary>
			///WhatPosition -- Accessor and Mutator for Property WhatPosition
			///</summary>
			
			public System.Drawing.Point WhatPosition
			{
				get
				{
					return l_Point;
				}
				
				set
				{
					l_Point = value;
					PrepareForm();
				}
			}
			public event EventHandler MonthChangeEventHandler;
			
			///<summary>
			///RefreshFormAfterMonthAdd -- INTERNALLY USED ONLY
			///</summary>
			
			public void RefreshFormAfterAMonthAdd (object someobject)
			{
				// Each added entry triggers a full measure and resize, so filling eleven entries
				// lays the form out eleven times.
				l_MonthsList.Add(someobject);
				PrepareForm();
			}
			
			///<summary>
			///RefreshForm -- INTERNALLY USED ONLY
			///</summary>
			
			public void RefreshForm ()
			{
				l_MonthsList.Clear();
				PrepareForm();
			}

			///<summary>
			///OnSystemColorsChanged -- Event Handler For Overriden Event OnSystemColorsChanged
			///</summary>
			
			protected override void OnSystemColorsChanged(EventArgs e)
			{
				base.OnSystemColorsChanged (e);
				Invalidate();
				Update();
			}
			
			///<summary>
			///PrepareForm -- Prepare Month List For Rendering Purpose
			///</summary>
			
			void PrepareForm()
			{
				this.Invalidate();
				Size cs =  new Size(0, 0);
				using Graphics gr = this.CreateGraphics();
				// Takes the widest and tallest entry. Width is scaled by 1.5 and height is
				// (tallest + 2) per row plus 2: with widest 80 and tallest 13 over 11 rows, the
				// list is 120 by 167, centred on WhatPosition. An empty list becomes 0 wide and 2
				// high.
				foreach(string acstr in l_MonthsList)
				{
					SizeF aastr = gr.MeasureString(acstr, this.Font);
					Size ac = new Size((int)aastr.Width, (int) aastr.Height);
					if(cs.Width < ac.Width)
					{
						cs.Width = ac.Width;
					}
					if(cs.Height < ac.Height)
					{
						cs.Height = ac.Height;
					}
				}
				cs.Width = (int) (cs.Width * 1.5F);
				cs.Height = (cs.Height + 2) * l_MonthsList.Count + 2;
				this.ClientSize = cs;
				this.DesktopLocation = new System.Drawing.Point(WhatPosition.X - cs.Width / 2, WhatPosition.Y - cs.Height / 2);
				this.Invalidate();
				Update();
			}
			
			///<summary>
			///PerformMonthListPaint -- Tracks the month under the mouse and repaints
			///</summary>
			
			void PerformMonthListPaint()
			{
				if(MouseButtons == MouseButtons.Left)
				{
					// Rows are (height - 2) / count high from y 1 and step by height / count: at
					// 167 high with 11 rows both are 15. The tracker ends on the last row
					// containing the mouse, or -1. Tracking happens only with the left button
					// held.
					Rectangle nr = new Rectangle(0, 1, this.ClientSize.Width, ((this.ClientSize.Height - 2) / l_MonthsList.Count));
					CurrentMonthTracker = -1;
					for(int i=0;i<l_MonthsList.Count;i++)
					{
						if(nr.Contains(PointToClient(MousePosition)))
						{
							CurrentMonthTracker = i;
						}
						nr.Y += (this.ClientSize.Height / l_MonthsList.Count);
					}
					Invalidate();
					Update();
				}
			}
	
			///<summary>
			///OnMouseDown -- Event Handler For Overriden Event OnMouseDown
			///</summary>
			
			protected override void OnMouseDown(MouseEventArgs e) 
			{
				if(MouseButtons == MouseButtons.Left)
				{
					PerformMonthListPaint();
				}
			}
			
			///<summary>
			///OnMouseUp -- Event Handler For Overriden Event OnMouseUp
			///</summary>
			
			protected override void OnMouseUp(MouseEventArgs e) 
			{
				// Every release reports the current tracker to the month view, which hides the
				// list and applies the offset.
				MonthChangeEventHandler(this,null);
			}
			
			///<summary>
			///OnMouseMove -- Event Handler For Overriden Event OnMouseMove
			///</summary>
			
			protected override void OnMouseMove(MouseEventArgs e) 
			{
				PerformMonthListPaint();
			}
			
			///<summary>
			///OnMouseLeave -- Event Handler For Overriden Event OnMouseLeave
			///</summary>
			
			protected override void OnMouseLeave(EventArgs e)
			{
				// Leaving the list hides it without a pick, and the month stays as it was.
				this.Visible = false;
			}
			
			///<summary>
			///OnLostFocus -- Event Handler For Overriden Event OnLostFocus
			///</summary>
			
			protected override void OnLostFocus(EventArgs e) 
			{
				// Losing focus retracks the row only while the left button is still held.
				PerformMonthListPaint();
			}
			
			///<summary>
			///OnPaintBackground -- Background painting is suppressed
			///</summary>
			
			protected override void OnPaintBackground(PaintEventArgs e) 
			{
			}
			
			///<summary>
			///OnPaint -- Event Handler For Overriden Event OnPaint
			///</summary>
			
			protected override void OnPaint(PaintEventArgs e)
			{
				BinaryGenericGraphicsHelper BPaintStore3 = new BinaryGenericGraphicsHelper(e);               
				if(BPaintStore3.To_Paint == true)
				{
					return;
				}
				Graphics gr = BPaintStore3.l_this_gr;
				Rectangle r = this.ClientRectangle;
				r.Width -= 1; 
				r.Height -= 1;
				gr.FillRectangle(new SolidBrush(SystemColors.Window), r);
				gr.DrawRectangle(new Pen(SystemColors.WindowFrame, 1), r);  
				StringFormat CStringFormat = new StringFormat();
				CStringFormat.Alignment = StringAlignment.Center;
				CStringFormat.LineAlignment = StringAlignment.Center;
				Rectangle ar = new Rectangle(0, 1, this.ClientSize.Width, ((this.ClientSize.Height - 2) / l_MonthsList.Count));
				for(int i=0;i<l_MonthsList.Count;i++)
				{
					string str = (string) l_MonthsList[i];
					Color acol = SystemColors.Control;
					// The tracked row is filled with the control colour and gets coloured text;
					// other rows are white with black text.
					if(i == CurrentMonthTracker)
					{
						gr.FillRectangle(new SolidBrush(acol), ar);
						acol = Color.FromArgb(128, 0, 0);	
					}
					else
					{
						acol = Color.White;
						gr.FillRectangle(new SolidBrush(acol), ar);
						acol = Color.Black;
					}
					gr.DrawString(str, this.Font, new SolidBrush(acol), ar, CStringFormat);
					ar.Y += (this.ClientSize.Height / l_MonthsList.Count);
				}
	
				gr.DrawRectangle(new Pen(Color.Black, 1), r);
				BPaintStore3.PerformPaint();
			}
		}
		
		///<summary>
		///BinaryGenericGraphicsHelper -- Clean Up Class
		///</summary>
		
		internal sealed partial class BinaryGenericGraphicsHelper
		{
			/// <summary>
			/// Shared by all helper instances; PerformPaint does nothing while it is false.
			/// </summary>
			static bool todo = true;
			public Graphics l_this_gr;
			public bool To_Paint;
			Graphics l_graphics;
			Rectangle Rect_to_Store_Clip_Rect;
			Bitmap ClientBitmap;
			
			///<summary>
			///PerformPaint
			///</summary>
			
			public void PerformPaint()
			{
				// Finishes a paint only when drawing was not skipped and both the target graphics
				// and the bitmap exist: it disposes l_this_gr, copies ClientBitmap unscaled onto
				// l_graphics at the stored rectangle's corner and disposes the bitmap.
				if((todo != true) || (To_Paint == true) || (l_graphics == null) || (ClientBitmap == null) )
					return;
				l_this_gr.Dispose();
				l_graphics.DrawImageUnscaled(ClientBitmap, Rect_to_Store_Clip_Rect.X, Rect_to_Store_Clip_Rect.Y);
				ClientBitmap.Dispose();
			}
		}
		#endregion
	}
}	
