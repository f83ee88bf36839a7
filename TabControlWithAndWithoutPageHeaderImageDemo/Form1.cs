/*
 * Builds the window from the designer layout, where only the first two of twelve tab pages get
 * header images, then applies a dark chrome theme and a title.
 */
using Dorralor.WinForms.Controls.Windows;

namespace TabControlWithAndWithoutPageHeaderImageDemo
{
    public partial class Form1 : ModernChromeWindow
    {
        public Form1() : base()
        {
            InitializeComponent();

            WindowChromeTheme = Dorralor.WinForms.Controls.Windows.WindowChromeTheme.Dark;
            TitlebarText = @"Demo of TabControl containing some pages with and some without page icon";

        }
    }
}
