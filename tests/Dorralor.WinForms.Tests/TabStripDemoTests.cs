/*
 * Each test shows the demo form, finds its one BinaryPowerTabStrip and drives it with clicks or
 * pointer moves through the Ui helpers. It then checks selection, visibility, page count, which
 * pages have headers and the tooltip text. Every test makes its own form, and ShowStrip must run
 * before HeaderOf so the shown strip has handled its pending messages.
 */
using System.Linq;
using System.Windows.Forms;
using Dorralor.WinForms.Controls.TabControls;
using TabControlWithAndWithoutPageHeaderImageDemo;
using Xunit;

namespace Dorralor.WinForms.Tests
{
    public class TabStripDemoTests
    {
        private static BinaryPowerTabStrip ShowStrip(Form1 form)
        {
            form.Show();
            Application.DoEvents();
            // Single throws unless the form holds exactly one strip.
            return form.Controls.OfType<BinaryPowerTabStrip>().Single();
        }

        private static System.Drawing.Rectangle HeaderOf(BinaryPowerTabStrip strip, BinaryPowerTabPage page)
        {
            // Single throws when the page has no header entry, as for a page pushed into overflow.
            return strip.headers.Single(h => h.Key == page).Value;
        }

        [Fact]
        public void ClickingAHeaderSelectsItsPage()
        {
            using var form = new Form1();
            var strip = ShowStrip(form);
            var first = strip.TabPages[0];
            var second = strip.TabPages[1];
            Assert.True(first.CurrentlySelected);
            // The selected page starts right below the header row.
            Assert.Equal(strip.TabPageHeaderHeight, first.Top);

            // The click lands 10 pixels inside the second header, 15 pixels down in the header
            // row.
            Ui.Click(strip, new System.Drawing.Point(HeaderOf(strip, second).X + 10, 15));

            Assert.True(second.CurrentlySelected && second.Visible);
            Assert.False(first.CurrentlySelected || first.Visible);
        }

        [Fact]
        public void TheCloseButtonClosesThatPageAndTheNextOneIsSelected()
        {
            using var form = new Form1();
            var strip = ShowStrip(form);
            var first = strip.TabPages[0];
            var header = HeaderOf(strip, first);

            // This point is 12 pixels left of the header's right edge at mid-height, where the
            // close button is expected. The count then drops from 12 to 11, and the page now at
            // index 0 is selected.
            Ui.Click(strip, new System.Drawing.Point(header.Right - 12, header.Y + header.Height / 2));

            Assert.Equal(11, strip.TabPages.Count);
            Assert.Null(first.Parent);
            Assert.True(strip.TabPages[0].CurrentlySelected);
        }

        [Fact]
        public void AnOverflowedPageIsReachedThroughTheMenu()
        {
            using var form = new Form1();
            var strip = ShowStrip(form);
            var last = strip.TabPages[11];
            Assert.DoesNotContain(strip.headers, h => h.Key == last);

            // A click 9 pixels from the strip's right edge opens the menu, which lists all 12
            // pages. Item 11 is the last page.
            Ui.Click(strip, new System.Drawing.Point(strip.Width - 9, 15));
            Assert.Equal(12, strip.OverflowMenu.Items.Count);
            strip.OverflowMenu.Items[11].PerformClick();

            Assert.True(last.CurrentlySelected);
            Assert.Contains(strip.headers, h => h.Key == last);
        }

        [Fact]
        public void ADisabledHeaderIgnoresClicks()
        {
            using var form = new Form1();
            var strip = ShowStrip(form);
            var second = strip.TabPages[1];
            second.IsHeaderEnabled = false;

            // The point matches the close-button click above, so the unchanged count of 12 shows
            // the disabled header ignored it.
            Ui.Click(strip, new System.Drawing.Point(HeaderOf(strip, second).Right - 12, 15));
            Assert.Equal(12, strip.TabPages.Count);
            Assert.False(second.CurrentlySelected);
        }

        [Fact]
        public void APointerRestingOnAHeaderGetsTheHeaderTextAsItsTip()
        {
            using var form = new Form1();
            var strip = ShowStrip(form);
            // Under Xvfb without a window manager no form is active, and Mono shows tips of active forms only.
            strip.ToolTipConfiguration.ShowAlways = true;
            string shown = null;
            strip.ToolTipConfiguration.Popup += (s, e) => shown = strip.ToolTipConfiguration.GetToolTip(strip);
            var page = strip.TabPages[2];
            var header = HeaderOf(strip, page);

            var onto = strip.PointToScreen(new System.Drawing.Point(header.X + 10, header.Y + 10));
            Ui.Xdotool($"mousemove {onto.X} {onto.Y}");
            // The condition is never true, so this only pumps messages for 100 ms while the
            // pointer rests.
            Ui.PumpUntil(() => false, 100);
            Ui.Xdotool($"mousemove {onto.X + 20} {onto.Y}");
            // Waits up to 2000 ms for the Popup handler to record the tip.
            Ui.PumpUntil(() => shown != null, 2000);

            Assert.Equal(page.Text, shown);
        }

        [Fact]
        public void TheChromeCloseButtonClosesTheWindow()
        {
            // There is no using here, because closing may dispose the form. The assertion accepts
            // either disposed or hidden.
            var form = new Form1();
            ShowStrip(form);

            Ui.Click(form, new System.Drawing.Point(form.ClientSize.Width - 10, 15));
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}
