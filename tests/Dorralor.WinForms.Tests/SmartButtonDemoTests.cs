/*
 * Drives the BinarySmartButtonDemo form by clicking its controls and checks how its buttons, menus
 * and dialogs react. Then tests SmartButton alone: gradient and pushed colours, and whether its
 * drop-down menu items take the button's rendering properties. Menus are dropped down through
 * DropDown, which another test class also uses. Dialogs are answered through Ui.AnswerNextDialog
 * before the click that opens them.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BinarySmartButtonDemo;
using Dorralor.WinForms.Controls.ButtonControls;
using Dorralor.WinForms.Controls.MenuControls;
using Xunit;

namespace Dorralor.WinForms.Tests
{
    public class SmartButtonDemoTests
    {
        private static SmartMButtonDemoForm ShowForm()
        {
            var form = new SmartMButtonDemoForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches child controls at every depth; Single throws unless exactly one control has the
        /// name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Clicks a menu button and reads what it drops down. Mono tracks a dropped-down menu in
        /// a loop of its own that runs no timers, so a second thread closes it.
        /// </summary>
        internal static MenuItem[] DropDown(SmartButton button)
        {
            // Each click must put a new menu into DropDownMenu, because the closer thread waits
            // for that change before closing it. PerformClick returns when the menu is hidden, and
            // Join then makes sure the closer has finished before the items are read.
            var previous = button.DropDownMenu;
            var closer = new System.Threading.Thread(() =>
            {
                while (button.DropDownMenu == previous)
                    System.Threading.Thread.Sleep(20);
                System.Threading.Thread.Sleep(200);
                Ui.HideMenu(button.DropDownMenu);
            });
            closer.Start();
            button.PerformClick();
            closer.Join();
            return button.DropDownMenu.MenuItems.Cast<MenuItem>().ToArray();
        }

        [Fact]
        public void TheStandardButtonTogglesTheThemedButtonsEnabledState()
        {
            using var form = ShowForm();
            Find<Button>(form, "button1").PerformClick();
            Assert.False(Find<SmartButton>(form, "BinarySmartButtonInstance1").Enabled);
        }

        [Fact]
        public void TheCheckBoxSetsTheFocusRectangleOfTheThreeThemeButtons()
        {
            using var form = ShowForm();
            Find<CheckBox>(form, "checkBox1").Checked = true;
            Assert.All(new[] { 2, 3, 4 }, i => Assert.True(Find<SmartButton>(form, "BinarySmartButtonInstance" + i).DrawFocusRectangle));
        }

        [Fact]
        public void EachMenuButtonDropsTheItemsAndAClickReachesTheHandler()
        {
            using var form = ShowForm();
            var first = DropDown(Find<SmartButton>(form, "BinarySmartButtonInstance7"));
            var second = DropDown(Find<SmartButton>(form, "binarySmartButton3"));

            Assert.Equal(new[] { "View current Membership list...", "Create Profiles", "Add Member", "Open Configuration database ..." }, second.Select(i => i.Text));
            // Assert.Equal compares the arrays item by item, so both buttons drop down the very
            // same item objects.
            Assert.Equal(first, second);
            Assert.All(second, i => Assert.IsType<BinaryMenuItem>(i));

            string message = null;
            // The message text is read from the dialog's msgbox_text field when the handler of the
            // third item, "Add Member", shows it.
            Ui.AnswerNextDialog(box => message = Ui.Field<string>(box, "msgbox_text"));
            second[2].PerformClick();
            Assert.Equal("Clicked the menu item with text \"Add Member\"", message);
        }

        [Fact]
        public void TheWidestMenuItemIsMeasuredWideEnoughForItsText()
        {
            using var form = ShowForm();
            var items = DropDown(Find<SmartButton>(form, "binarySmartButton3"));
            int textWidth = items.Max(i => TextRenderer.MeasureText(i.Text, SystemInformation.MenuFont).Width);

            // Mono gives every item of a drop-down the widest item's width. The text is drawn right
            // of the 26-pixel side bar and an 8-pixel gap.
            int width = (int)typeof(MenuItem).GetProperty("Width", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(items[0]);
            Assert.True(width >= 26 + 8 + textWidth, $"{width} < 34 + {textWidth}");
        }

        [Fact]
        public void AFocusedThemeButtonDrawsNoFocusRectangleUntilTheBoxIsTicked()
        {
            using var form = ShowForm();
            var button = Find<SmartButton>(form, "BinarySmartButtonInstance2");
            // The focus cues show once the keyboard is used, as after Tab.
            form.GetType().GetMethod("ProcessTabKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { true });
            button.Focus();
            Assert.True(button.Focused);

            // The face's gradient runs top to bottom, so a row inside it is one colour unless the focus rectangle crosses it.
            int RowColours()
            {
                using var bitmap = new Bitmap(button.Width, button.Height);
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
                // Counts distinct colours along row 3 between 8 pixels in from each edge.
                return Enumerable.Range(8, button.Width - 16).Select(x => bitmap.GetPixel(x, 3).ToArgb()).Distinct().Count();
            }
            Assert.Equal(1, RowColours());
            Find<CheckBox>(form, "checkBox1").Checked = true;
            Assert.True(RowColours() > 1);
        }

        [Fact]
        public void TheArrowColourComesFromTheColourDialog()
        {
            using var form = ShowForm();
            // The dialog's colour is preset and the dialog is answered OK, so clicking
            // binarySmartButton1 must pass Red on unchanged.
            Ui.Field<ColorDialog>(form, "colorDialog1").Color = Color.Red;
            Ui.AnswerNextDialog(dialog => dialog.DialogResult = DialogResult.OK);

            Find<SmartButton>(form, "binarySmartButton1").PerformClick();

            Assert.Equal(Color.Red.ToArgb(), Find<SmartButton>(form, "BinarySmartButtonInstance7").DropDownArrowMarkColor.ToArgb());
        }

        [Fact]
        public void TheSettingsDialogsValuesReachTheThreeMenuButtonsAndShowWhenItOpensAgain()
        {
            using var form = ShowForm();
            var settings = Find<SmartButton>(form, "binarySmartButton5");
            System.Func<Form, CheckBox[]> boxes = dialog => new[] { "checkBox1", "checkBox2" }.Select(name => (CheckBox)dialog.Controls.Find(name, true).Single()).ToArray();
            // Both boxes are unticked and the dialog is closed.
            Ui.AnswerNextDialog(dialog => boxes(dialog)[0].Checked = boxes(dialog)[1].Checked = false);

            settings.PerformClick();

            var buttons = new[] { 2, 3, 4 }.Select(i => Find<SmartButton>(form, "binarySmartButton" + i)).ToArray();
            Assert.All(buttons, b => Assert.True(b.UseCustomDefinedPropertiesForRenderingContextMenu && !b.ContextMenuProperties.UseGradientPainting && !b.ContextMenuProperties.SmoothenSelectionColorRendering));
            // The buttons hold one shared properties object, not equal copies.
            Assert.Same(buttons[0].ContextMenuProperties, buttons[2].ContextMenuProperties);

            // Opened again, the dialog shows the stored settings; ticking both boxes restores them.
            bool[] shown = null;
            Ui.AnswerNextDialog(dialog =>
            {
                // The ticks are recorded as the dialog opens, before they are set back.
                shown = boxes(dialog).Select(b => b.Checked).ToArray();
                boxes(dialog)[0].Checked = boxes(dialog)[1].Checked = true;
            });
            settings.PerformClick();
            Assert.Equal(new[] { false, false }, shown);
        }

        [Fact]
        public void AboutShowsTheAboutBoxAndExitCloses()
        {
            // No using here, because Exit is expected to close the form; the assertion accepts a
            // disposed or a hidden form.
            var form = ShowForm();
            string caption = null;
            Ui.AnswerNextDialog(box => caption = box.Text);
            Find<SmartButton>(form, "BinarySmartButtonInstance6").PerformClick();
            Assert.Equal("About BinarySmartButton .NET", caption);

            Find<SmartButton>(form, "BinarySmartButtonInstance8").PerformClick();
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }

    public class SmartButtonTests
    {
        private static Color Centre(SmartButton button)
        {
            // Samples the top middle of the face, at (width / 2, 4) of a drawn copy of the button.
            using var bitmap = new Bitmap(button.Width, button.Height);
            button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
            return bitmap.GetPixel(button.Width / 2, 4);
        }

        [Fact]
        public void TheGradientIsPaintedAndPushedColoursWhilePressed()
        {
            using var form = new Form();
            // Theme rendering is off so the gradient is drawn; equal start and end colours make
            // the sampled pixel exactly that colour.
            var button = new SmartButton { IsRenderingTheme = false, StartColor = Color.Red, EndColor = Color.Red, PushedStartColor = Color.Blue, PushedEndColor = Color.Blue, Size = new Size(80, 30) };
            form.Controls.Add(button);
            form.Show();

            Assert.Equal(Color.Red.ToArgb(), Centre(button).ToArgb());
            // Only a press is sent with no release, so the button is still drawn pushed when it is
            // sampled.
            Ui.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(Color.Blue.ToArgb(), Centre(button).ToArgb());
        }

        [Fact]
        public void TheMenuUsesTheButtonsPropertiesOnlyWhenAskedTo()
        {
            using var form = new Form();
            var item = new BinaryMenuItem("Item", null, Shortcut.None, null, false);
            var button = new SmartButton { ButtonStyle = ButtonStyles.MenuButton, DropDownMenuItems = new MenuItem[] { item } };
            form.Controls.Add(button);
            form.Show();

            // With the flag off, dropping the menu leaves the item's RenderingProperties null;
            // with it on, the item gets the button's own ContextMenuProperties object.
            SmartButtonDemoTests.DropDown(button);
            Assert.Null(item.RenderingProperties);

            button.UseCustomDefinedPropertiesForRenderingContextMenu = true;
            SmartButtonDemoTests.DropDown(button);
            Assert.Same(button.ContextMenuProperties, item.RenderingProperties);
        }
    }
}
