/*
 * Exercises BinaryDatePicker through its text box, its key handling, its drop-down calendar, its
 * context menu and an XML alias feed, reading the results back from Value, the box text and the
 * events it raises. Each test gets a new shown form holding one picker, and an event log filled by
 * handlers attached in the constructor. Most input goes through Enter, Key and OpenCalendar. A few
 * tests use the real pointer, the screen or the clipboard, so they need a running display and the
 * xdotool and xclip tools.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorralor.WinFormControls;
using Xunit;

namespace Dorralor.WinForms.Tests
{
    public class BinaryDatePickerTests : IDisposable
    {
        /// <summary>
        /// Placed at the screen origin with a fixed client size, so screenshots and real pointer
        /// moves in these tests land on the form.
        /// </summary>
        private readonly Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(300, 300) };
        private readonly BinaryDatePicker picker = new BinaryDatePicker { Location = new Point(10, 10), Width = 150 };
        /// <summary>
        /// Names of the picker's events in the order they were raised; the tests only check that a
        /// name is present.
        /// </summary>
        private readonly List<string> events = new List<string>();

        public BinaryDatePickerTests()
        {
            form.Controls.Add(picker);
            form.Show();
            Application.DoEvents();
            // Handlers are attached after the form is shown and pumped, so anything raised while
            // the picker is created and first drawn stays out of the log.
            picker.BinaryDateChanged += (s, e) => events.Add("changed");
            picker.BinaryCalendarActivated += (s, e) => events.Add("activated");
            picker.BinaryCalendarDeactivated += (s, e) => events.Add("deactivated");
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// The tests treat the picker's first child control as its edit box; the cast throws if
        /// that child is not a TextBox.
        /// </summary>
        private TextBox Box => (TextBox)picker.Controls[0];

        /// <summary>
        /// Unboxes Value and drops the time of day; it throws when Value is null, so tests read it
        /// only where a date is expected.
        /// </summary>
        private DateTime Date => ((DateTime)picker.Value).Date;

        /// <summary>
        /// Commits text the way a user does: write it into the box, then press Enter.
        /// </summary>
        private void Enter(string text)
        {
            Box.Text = text;
            Key(Keys.Enter);
        }

        private void Key(Keys keys) => Ui.Raise(Box, "OnKeyDown", new KeyEventArgs(keys));

        private Form OpenCalendar()
        {
            // A left press and release at a point 8 pixels in from the right edge and 5 down,
            // which is (142, 5) for the 150-wide picker; the calendar form is then read from the
            // private field m_DropDownCalendar.
            Ui.Raise(picker, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, picker.Width - 8, 5, 0));
            Ui.Raise(picker, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, picker.Width - 8, 5, 0));
            Application.DoEvents();
            return Ui.Field<Form>(picker, "m_DropDownCalendar");
        }

        [Fact]
        public void ADateTypedInTheCustomFormatIsCommittedWithEnter()
        {
            // The text is built with the picker's own CustomFormat and culture, so it parses back
            // whatever format the picker uses.
            Enter(new DateTime(2024, 3, 5).ToString(picker.CustomFormat, picker.BinaryCultureInfo));

            Assert.Equal(new DateTime(2024, 3, 5), Date);
            Assert.False(picker.ValueIsNull);
            Assert.Contains("changed", events);
        }

        [Fact]
        public void TheWordsAreDaysCountedFromToday()
        {
            var words = new Dictionary<string, int> { ["today"] = 0, ["yesterday"] = -1, ["tomorrow"] = 1, ["one week from now"] = 7, ["one week before now"] = -7 };
            foreach (var word in words)
            {
                // Upper case checks that the words match regardless of case.
                Enter(word.Key.ToUpperInvariant());
                Assert.Equal(DateTime.Today.AddDays(word.Value), Date);
            }
        }

        [Fact]
        public void TheKeysStepByDayMonthAndYear()
        {
            // Trace: Jan 31 2024, Ctrl+A gives Feb 1; Ctrl+S then Down gives Dec 31 2023 (only
            // their combined result is checked); Up then PageUp gives Jan 31 2025; PageDown gives
            // Jan 31 2024.
            picker.Value = new DateTime(2024, 1, 31);
            Key(Keys.Control | Keys.A);
            Assert.Equal(new DateTime(2024, 2, 1), Date);
            Key(Keys.Control | Keys.S);
            Key(Keys.Down);
            Assert.Equal(new DateTime(2023, 12, 31), Date);
            Key(Keys.Up);
            Key(Keys.PageUp);
            Assert.Equal(new DateTime(2025, 1, 31), Date);
            Key(Keys.PageDown);
            Assert.Equal(new DateTime(2024, 1, 31), Date);
        }

        [Fact]
        public void ValuesAreClampedToMinValueAndMaxValue()
        {
            picker.MinValue = new DateTime(2020, 1, 1);
            picker.MaxValue = new DateTime(2020, 12, 31);

            // June 2019 is below MinValue and is raised to Jan 1 2020; a typed June 2021 is
            // lowered to MaxValue, Dec 31 2020.
            picker.Value = new DateTime(2019, 6, 1);
            Assert.Equal(new DateTime(2020, 1, 1), Date);
            Enter(new DateTime(2021, 6, 1).ToString(picker.CustomFormat, picker.BinaryCultureInfo));
            Assert.Equal(new DateTime(2020, 12, 31), Date);

            // MinValue has a floor of its own: 1700 reads back as Jan 1 1753.
            picker.MinValue = new DateTime(1700, 1, 1);
            Assert.Equal(new DateTime(1753, 1, 1), picker.MinValue);
        }

        [Fact]
        public void TheNullValueShowsNullDateStringAndAnUnparsableEntryClearsTheDate()
        {
            // A new picker starts with no value.
            Assert.True(picker.ValueIsNull);
            Assert.Equal(picker.NullDateString, Box.Text);

            picker.Value = new DateTime(2024, 3, 5);
            picker.Value = null;
            Assert.True(picker.ValueIsNull);
            Assert.Equal(picker.NullDateString, Box.Text);

            picker.Value = new DateTime(2024, 3, 5);
            // Unparsable text clears the date instead of keeping the earlier one.
            Enter("not a date");
            Assert.True(picker.ValueIsNull);
            Assert.Equal(picker.NullDateString, Box.Text);
        }

        [Fact]
        public void ADayClickedInTheDropDownBecomesTheValue()
        {
            picker.Value = new DateTime(2024, 3, 5);
            var calendar = OpenCalendar();
            Assert.True(calendar.Visible);
            Assert.Contains("activated", events);

            // March 2024 starts on a Friday; the grid starts on the culture's first day of the week.
            int first = ((int)new DateTime(2024, 3, 1).DayOfWeek - (int)picker.BinaryCultureInfo.DateTimeFormat.FirstDayOfWeek + 7) % 7;
            // Day d sits at index first + d - 1, so the 15th is first + 14. With a Sunday-first
            // culture, first is 5 and cell is 19: column 5, row 2. That is point (109, 86) in 17
            // by 15 cells starting at (16, 49).
            int cell = first + 14;
            Cursor.Position = calendar.PointToScreen(new Point(16 + 17 * (cell % 7) + 8, 49 + 15 * (cell / 7) + 7));
            // The event's own coordinates are (0, 0), so the day is picked from the
            // Cursor.Position set just before.
            Ui.Raise(calendar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            Assert.Equal(new DateTime(2024, 3, 15), Date);
            Assert.False(calendar.Visible);
            Assert.Contains("deactivated", events);
        }

        [Fact]
        public void TodayPicksTodayAndCloseKeepsTheValue()
        {
            picker.Value = new DateTime(2024, 3, 5);
            var calendar = OpenCalendar();
            Ui.Field<Button>(calendar, "Btn_Close").PerformClick();
            Assert.Equal(new DateTime(2024, 3, 5), Date);
            Assert.False(calendar.Visible);

            calendar = OpenCalendar();
            Ui.Field<Button>(calendar, "Btn_Today").PerformClick();
            Assert.Equal(DateTime.Today, Date);
        }

        [Fact]
        public void TheWeekdayHeaderStartsOnTheCulturesFirstDay()
        {
            var calendar = OpenCalendar();
            // Cultures from GetCultureInfo are read-only; the clone can take a different
            // FirstDayOfWeek.
            var culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.GetCultureInfo("en-US").Clone();
            culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Saturday;
            // BinaryCultureInfo is read and set with a null target, so it is a static value shared
            // by every calendar; the finally block restores it so other tests see the old culture.
            var shared = calendar.GetType().GetProperty("BinaryCultureInfo");
            var before = shared.GetValue(null);
            shared.SetValue(null, culture);
            try
            {
                calendar.Refresh();
                using var shot = Ui.Screen(calendar);
                // Joins the ARGB values of the 17 by 15 pixel block of header column i (left edge
                // at 14 + 17 * i, top at 29) into one string, so two columns compare as whole
                // images.
                Func<int, string> column = i => string.Join(",", Enumerable.Range(0, 17 * 15).Select(p => shot.GetPixel(14 + 17 * i + p % 17, 29 + p / 17).ToArgb()));
                // Saturday first reads S S M T W T F: the first two letters are alike, the third isn't.
                Assert.Equal(column(0), column(1));
                Assert.NotEqual(column(1), column(2));
            }
            finally
            {
                shared.SetValue(null, before);
            }
        }

        [Fact]
        public void PressingTheMonthTitleOpensTheListOfElevenMonths()
        {
            picker.Value = new DateTime(2024, 3, 5);
            var calendar = OpenCalendar();
            var monthView = Ui.Field<Control>(calendar, "l_MonthView");
            var list = (Form)monthView.GetType().GetField("l_Months_List_View").GetValue(monthView);
            var title = monthView.PointToScreen(new Point(monthView.Width / 2, monthView.Height / 2));

            // Real pointer input: the button is held down while waiting up to a second for the
            // list to show.
            Ui.Xdotool($"mousemove {title.X} {title.Y} mousedown 1");
            Ui.PumpUntil(() => list.Visible, 1000);
            // Visibility is recorded before the button is released, because the release comes
            // after the check.
            bool opened = list.Visible;
            Ui.Xdotool("mouseup 1");
            Application.DoEvents();

            Assert.True(opened);
            Assert.Equal(11, Ui.Field<System.Collections.ArrayList>(list, "l_MonthsList").Count);
        }

        [Fact]
        public void TheContextMenuCommandsActOnTheBox()
        {
            picker.ShowCustomMenu = true;
            // ShowCustomMenu gives the box a ContextMenu; each item is then found by its text with
            // its & accelerator, and Single throws if that text is missing or repeated.
            var items = Box.ContextMenu.MenuItems.Cast<MenuItem>().ToList();

            items.Single(i => i.Text == "To&morrow").PerformClick();
            Assert.Equal(DateTime.Today.AddDays(1), Date);

            items.Single(i => i.Text == "Select &All").PerformClick();
            Assert.Equal(Box.TextLength, Box.SelectionLength);
            // After Select All, Delete empties the box, which leaves no value and shows
            // NullDateString.
            items.Single(i => i.Text == "&Delete").PerformClick();
            Assert.Equal(picker.NullDateString, Box.Text);
        }

        /// <summary>
        /// Right-clicks the box with the real pointer and reports whether the menu opened and
        /// whether its Paste item was enabled. Mono's menu loop runs no timers, so a second thread
        /// closes the menu.
        /// </summary>
        private (bool opened, bool paste) RightClick()
        {
            // The closer thread polls 100 times at 20 ms for the Popup event, waits 100 ms more,
            // then hides the menu. The UI thread pumps up to 3 seconds until that thread ends, and
            // Paste's Enabled state is read after the menu has closed.
            var menu = Box.ContextMenu;
            bool opened = false;
            menu.Popup += (s, e) => opened = true;
            var closer = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 100 && !opened; i++)
                    System.Threading.Thread.Sleep(20);
                System.Threading.Thread.Sleep(100);
                if (opened)
                    Ui.HideMenu(menu);
            });
            closer.Start();
            var p = Box.PointToScreen(new Point(5, 5));
            Ui.Xdotool($"mousemove {p.X} {p.Y} click 3");
            Ui.PumpUntil(() => !closer.IsAlive, 3000);
            return (opened, menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "&Paste").Enabled);
        }

        [Fact]
        public void RightClickOpensTheMenuWithPasteEnabledOnlyWhenTheClipboardHoldsText()
        {
            picker.ShowCustomMenu = true;
            // A program that owns the clipboard and then ends leaves it empty.
            using (var owner = Process.Start(new ProcessStartInfo("xclip", "-selection clipboard -quiet") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true }))
            {
                owner.StandardInput.Write("another program's text");
                owner.StandardInput.Close();
                // Right-clicking while xclip still owns the clipboard checks that text from
                // another process enables Paste.
                Assert.Equal((true, true), RightClick());
                // The owner is stopped and awaited before the next right-click, so that click sees
                // the emptied clipboard.
                owner.Kill();
                owner.WaitForExit();
            }
            Assert.Equal((true, false), RightClick());

            Box.Text = "2024";
            Box.SelectAll();
            // Text copied from the box itself enables Paste again.
            Box.Copy();
            Assert.Equal((true, true), RightClick());
        }

        [Fact]
        public void TheExtendedStyleDrawsADottedBorderOnTheScreen()
        {
            picker.EditControlStyleIsExtended = true;
            picker.DrawBorderAs = BorderState.Dotted;
            picker.ShowBorderAlways = true;
            Box.Refresh();
            Application.DoEvents();

            // The border colour the box reports is compared against the top row of a screenshot.
            int border = ((BinaryDatePickerTextControl)Box).BorderColor.ToArgb();
            using var shot = Ui.Screen(Box);
            int dots = Enumerable.Range(0, Box.Width).Count(x => shot.GetPixel(x, 0).ToArgb() == border);
            // A dotted line must colour at least a third of the row but leave at least 10 pixels
            // of it uncoloured.
            Assert.InRange(dots, Box.Width / 3, Box.Width - 10);
        }

        [Fact]
        public void AnAliasFromTheXmlFeedIsADateAndAMissingAliasKeepsTheValue()
        {
            // The feed is a temporary file, deleted in the finally block even when an assertion
            // fails.
            var feed = Path.GetTempFileName();
            File.WriteAllText(feed, "<dates><alias><name>payday</name><date>2024-06-28</date></alias></dates>");
            try
            {
                picker.CustomDateXMLFeed = feed;
                picker.EnableCustomDateXMLFeed = true;

                Enter("payday");
                Assert.Equal(new DateTime(2024, 6, 28), Date);

                // An unknown alias keeps the last value, unlike the unparsable text in the
                // null-value test, which clears it.
                Enter("holiday");
                Assert.Equal(new DateTime(2024, 6, 28), Date);

                // The feed is read on every entry, so an edit made while the program runs counts.
                File.WriteAllText(feed, "<dates><alias><name>payday</name><date>2024-07-26</date></alias></dates>");
                Enter("payday");
                Assert.Equal(new DateTime(2024, 7, 26), Date);
            }
            finally
            {
                File.Delete(feed);
            }
        }
    }
}
