using System.ComponentModel;
using Dorralor.WinForms.Controls.Windows;

namespace TabControlWithAndWithoutPageHeaderImageDemo
{
    public partial class Form1 : ModernChromeWindow
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            binaryPowerTabStrip1 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabStrip();
            binaryPowerTabPage1 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage2 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage3 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage4 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage5 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage6 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage7 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage8 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage9 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage10 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage11 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabPage12 = new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage();
            binaryPowerTabStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // binaryPowerTabStrip1
            // 
            binaryPowerTabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
            binaryPowerTabStrip1.CustomEndColor = System.Drawing.Color.White;
            binaryPowerTabStrip1.CustomStartColor = System.Drawing.Color.Green;
            binaryPowerTabStrip1.DrawBorderAroundTabStrip = false;
            binaryPowerTabStrip1.DrawTabPageOnTopOfEachOther = false;
            binaryPowerTabStrip1.EmptySpaceLengthBeforeTheFirstTabPage = 8;
            binaryPowerTabStrip1.EnableAutomaticUpdateOfTabPagesHeaderSize = false;
            binaryPowerTabStrip1.EnableControlledLayoutRendering = false;
            binaryPowerTabStrip1.EnableDragAndDropOfTabPages = false;
            binaryPowerTabStrip1.EnableTabPageLevelCloseButtonRendering = true;
            binaryPowerTabStrip1.ExtendedWindowsXPRenderingFirstColor = System.Drawing.Color.Blue;
            binaryPowerTabStrip1.ExtendedWindowsXPRenderingSecondColor = System.Drawing.Color.LightBlue;
            binaryPowerTabStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabStrip1.HeaderFont = null;
            binaryPowerTabStrip1.HeaderTextCloseButtonExtraGap = 8;
            binaryPowerTabStrip1.IsBackgroundTransparent = false;
            binaryPowerTabStrip1.KeepShowingTooltipEvenWhenMousePointerIsMoving = false;
            binaryPowerTabStrip1.Location = new System.Drawing.Point(12, 21);
            binaryPowerTabStrip1.Name = "binaryPowerTabStrip1";
            binaryPowerTabStrip1.NewlyAddedPagesAreLocatedAtLeftCorner = false;
            binaryPowerTabStrip1.PreventInvalidation = false;
            binaryPowerTabStrip1.RenderFullTextForTabPageHeader = false;
            binaryPowerTabStrip1.SelectedPageHeaderTextIsRenderedBold = true;
            binaryPowerTabStrip1.ShouldAutoSizeTabs = true;
            binaryPowerTabStrip1.ShouldDrawTabPageHeaderInMultiLines = false;
            binaryPowerTabStrip1.ShouldUpdateUponParentMove = false;
            binaryPowerTabStrip1.ShouldUpdateUponParentResize = false;
            binaryPowerTabStrip1.ShowToolTip = true;
            binaryPowerTabStrip1.Size = new System.Drawing.Size(719, 227);
            binaryPowerTabStrip1.TabBottomOrientationCloseButtonPosition = Dorralor.WinForms.Controls.TabControls.CloseButtonPosition.Left;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            binaryPowerTabStrip1.TabHeaderStringFormat = stringFormat1;
            binaryPowerTabStrip1.TabIndex = 0;
            binaryPowerTabStrip1.TabPageBorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabStrip1.TabPageCloseButtonMouseEnterColor = System.Drawing.Color.Red;
            binaryPowerTabStrip1.TabPageCloseButtonRectangleBorderColor = System.Drawing.SystemColors.Highlight;
            binaryPowerTabStrip1.TabPageCloseButtonRectangleFillColor = System.Drawing.SystemColors.Highlight;
            binaryPowerTabStrip1.TabPageCurrentSelectionIndicatorEndColor = System.Drawing.Color.White;
            binaryPowerTabStrip1.TabPageCurrentSelectionIndicatorStartColor = System.Drawing.Color.Orange;
            binaryPowerTabStrip1.TabPageHeaderDrawingGradientOrientation = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            binaryPowerTabStrip1.TabPageHeaderForeColor = System.Drawing.SystemColors.WindowText;
            binaryPowerTabStrip1.TabPageHeaderHeight = 30;
            binaryPowerTabStrip1.TabPageHeaderShowsSideBar = false;
            binaryPowerTabStrip1.TabPageHeaderTextFontOverridesControlDefault = false;
            binaryPowerTabStrip1.TabPageHeaderWidth = 200;
            binaryPowerTabStrip1.TabPages.AddRange(new Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage[] { binaryPowerTabPage1, binaryPowerTabPage2, binaryPowerTabPage3, binaryPowerTabPage4, binaryPowerTabPage5, binaryPowerTabPage6, binaryPowerTabPage7, binaryPowerTabPage8, binaryPowerTabPage9, binaryPowerTabPage10, binaryPowerTabPage11, binaryPowerTabPage12 });
            binaryPowerTabStrip1.TabPagesCloseButtonColor = System.Drawing.SystemColors.WindowText;
            binaryPowerTabStrip1.TabPagesHaveGapBetweenThem = false;
            binaryPowerTabStrip1.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabStrip1.TabPagesOverflowCalculationStrategy = Dorralor.WinForms.Controls.TabControls.TabPagesOverflowCalculationStrategy.Fast;
            binaryPowerTabStrip1.TabPagesOverFlowMenuDropDownColor = System.Drawing.SystemColors.WindowText;
            binaryPowerTabStrip1.TabPagesOverFlowMenuGlyphActiveRectangleBorderColor = System.Drawing.SystemColors.Highlight;
            binaryPowerTabStrip1.TabPagesOverFlowMenuGlyphActiveRectangleFillColor = System.Drawing.SystemColors.Highlight;
            binaryPowerTabStrip1.TabPagesRenderingLocation = Dorralor.WinForms.Controls.TabControls.TabPagesRenderingLocation.Top;
            binaryPowerTabStrip1.TabRenderingStyle = Dorralor.WinForms.Controls.TabControls.RenderingStyle.RotatedImage;
            binaryPowerTabStrip1.TabsOverflowMode = Dorralor.WinForms.Controls.TabControls.OverflowMode.Scrollmenu;
            binaryPowerTabStrip1.Text = "binaryPowerTabStrip1";
            binaryPowerTabStrip1.ThemeBorderColorCanBeOverridden = false;
            binaryPowerTabStrip1.ToolTipConfiguration.AutomaticDelay = 500;
            binaryPowerTabStrip1.ToolTipConfiguration.AutoPopDelay = 5000;
            binaryPowerTabStrip1.ToolTipConfiguration.BackColor = System.Drawing.SystemColors.Info;
            binaryPowerTabStrip1.ToolTipConfiguration.ForeColor = System.Drawing.SystemColors.WindowText;
            binaryPowerTabStrip1.ToolTipConfiguration.InitialDelay = 500;
            binaryPowerTabStrip1.ToolTipConfiguration.IsBalloon = false;
            binaryPowerTabStrip1.ToolTipConfiguration.ReshowDelay = 100;
            binaryPowerTabStrip1.ToolTipConfiguration.StripAmpersands = false;
            binaryPowerTabStrip1.ToolTipConfiguration.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
            binaryPowerTabStrip1.ToolTipConfiguration.ToolTipTitle = "";
            binaryPowerTabStrip1.ToolTipConfiguration.UseAnimation = false;
            binaryPowerTabStrip1.ToolTipConfiguration.UseFading = false;
            binaryPowerTabStrip1.UseTabCurrentSelectionIndicatorColor = true;
            // 
            // binaryPowerTabPage1
            // 
            binaryPowerTabPage1.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage1.BorderColor = System.Drawing.Color.FromArgb(152, 181, 226);
            binaryPowerTabPage1.BorderSize = 1;
            binaryPowerTabPage1.CurrentlySelected = true;
            binaryPowerTabPage1.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage1.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage1.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage1.Image = (System.Drawing.Image)resources.GetObject("binaryPowerTabPage1.Image");
            binaryPowerTabPage1.IsBackgroundTransparent = false;
            binaryPowerTabPage1.IsHeaderEnabled = true;
            binaryPowerTabPage1.Name = "binaryPowerTabPage1";
            binaryPowerTabPage1.Size = new System.Drawing.Size(717, 195);
            binaryPowerTabPage1.TabIndex = 0;
            binaryPowerTabPage1.TabPageContentIsDirty = false;
            binaryPowerTabPage1.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage1.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage1.Text = "binaryPowerTabPage1";
            binaryPowerTabPage1.ToolTipText = "";
            // 
            // binaryPowerTabPage2
            // 
            binaryPowerTabPage2.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage2.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage2.BorderSize = 1;
            binaryPowerTabPage2.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage2.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage2.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage2.Image = (System.Drawing.Image)resources.GetObject("binaryPowerTabPage2.Image");
            binaryPowerTabPage2.IsBackgroundTransparent = false;
            binaryPowerTabPage2.IsHeaderEnabled = true;
            binaryPowerTabPage2.Name = "binaryPowerTabPage2";
            binaryPowerTabPage2.Size = new System.Drawing.Size(717, 308);
            binaryPowerTabPage2.TabIndex = 1;
            binaryPowerTabPage2.TabPageContentIsDirty = false;
            binaryPowerTabPage2.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage2.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage2.Text = "binaryPowerTabPage2";
            binaryPowerTabPage2.ToolTipText = "";
            // 
            // binaryPowerTabPage3
            // 
            binaryPowerTabPage3.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage3.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage3.BorderSize = 1;
            binaryPowerTabPage3.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage3.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage3.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage3.IsBackgroundTransparent = false;
            binaryPowerTabPage3.IsHeaderEnabled = true;
            binaryPowerTabPage3.Name = "binaryPowerTabPage3";
            binaryPowerTabPage3.Size = new System.Drawing.Size(717, 308);
            binaryPowerTabPage3.TabIndex = 2;
            binaryPowerTabPage3.TabPageContentIsDirty = false;
            binaryPowerTabPage3.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage3.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage3.Text = "binaryPowerTabPage3";
            binaryPowerTabPage3.ToolTipText = "";
            // 
            // binaryPowerTabPage4
            // 
            binaryPowerTabPage4.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage4.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage4.BorderSize = 1;
            binaryPowerTabPage4.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage4.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage4.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage4.IsBackgroundTransparent = false;
            binaryPowerTabPage4.IsHeaderEnabled = true;
            binaryPowerTabPage4.Name = "binaryPowerTabPage4";
            binaryPowerTabPage4.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage4.TabIndex = 3;
            binaryPowerTabPage4.TabPageContentIsDirty = false;
            binaryPowerTabPage4.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage4.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage4.Text = "binaryPowerTabPage4";
            binaryPowerTabPage4.ToolTipText = "";
            // 
            // binaryPowerTabPage5
            // 
            binaryPowerTabPage5.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage5.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage5.BorderSize = 1;
            binaryPowerTabPage5.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage5.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage5.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage5.IsBackgroundTransparent = false;
            binaryPowerTabPage5.IsHeaderEnabled = true;
            binaryPowerTabPage5.Name = "binaryPowerTabPage5";
            binaryPowerTabPage5.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage5.TabIndex = 4;
            binaryPowerTabPage5.TabPageContentIsDirty = false;
            binaryPowerTabPage5.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage5.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage5.Text = "binaryPowerTabPage5";
            binaryPowerTabPage5.ToolTipText = "";
            // 
            // binaryPowerTabPage6
            // 
            binaryPowerTabPage6.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage6.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage6.BorderSize = 1;
            binaryPowerTabPage6.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage6.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage6.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage6.IsBackgroundTransparent = false;
            binaryPowerTabPage6.IsHeaderEnabled = true;
            binaryPowerTabPage6.Name = "binaryPowerTabPage6";
            binaryPowerTabPage6.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage6.TabIndex = 5;
            binaryPowerTabPage6.TabPageContentIsDirty = false;
            binaryPowerTabPage6.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage6.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage6.Text = "binaryPowerTabPage6";
            binaryPowerTabPage6.ToolTipText = "";
            // 
            // binaryPowerTabPage7
            // 
            binaryPowerTabPage7.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage7.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage7.BorderSize = 1;
            binaryPowerTabPage7.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage7.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage7.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage7.IsBackgroundTransparent = false;
            binaryPowerTabPage7.IsHeaderEnabled = true;
            binaryPowerTabPage7.Name = "binaryPowerTabPage7";
            binaryPowerTabPage7.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage7.TabIndex = 6;
            binaryPowerTabPage7.TabPageContentIsDirty = false;
            binaryPowerTabPage7.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage7.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage7.Text = "binaryPowerTabPage7";
            binaryPowerTabPage7.ToolTipText = "";
            // 
            // binaryPowerTabPage8
            // 
            binaryPowerTabPage8.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage8.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage8.BorderSize = 1;
            binaryPowerTabPage8.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage8.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage8.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage8.IsBackgroundTransparent = false;
            binaryPowerTabPage8.IsHeaderEnabled = true;
            binaryPowerTabPage8.Name = "binaryPowerTabPage8";
            binaryPowerTabPage8.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage8.TabIndex = 7;
            binaryPowerTabPage8.TabPageContentIsDirty = false;
            binaryPowerTabPage8.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage8.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage8.Text = "binaryPowerTabPage8";
            binaryPowerTabPage8.ToolTipText = "";
            // 
            // binaryPowerTabPage9
            // 
            binaryPowerTabPage9.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage9.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage9.BorderSize = 1;
            binaryPowerTabPage9.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage9.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage9.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage9.IsBackgroundTransparent = false;
            binaryPowerTabPage9.IsHeaderEnabled = true;
            binaryPowerTabPage9.Name = "binaryPowerTabPage9";
            binaryPowerTabPage9.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage9.TabIndex = 8;
            binaryPowerTabPage9.TabPageContentIsDirty = false;
            binaryPowerTabPage9.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage9.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage9.Text = "binaryPowerTabPage9";
            binaryPowerTabPage9.ToolTipText = "";
            // 
            // binaryPowerTabPage10
            // 
            binaryPowerTabPage10.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage10.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage10.BorderSize = 1;
            binaryPowerTabPage10.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage10.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage10.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage10.IsBackgroundTransparent = false;
            binaryPowerTabPage10.IsHeaderEnabled = true;
            binaryPowerTabPage10.Name = "binaryPowerTabPage10";
            binaryPowerTabPage10.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage10.TabIndex = 9;
            binaryPowerTabPage10.TabPageContentIsDirty = false;
            binaryPowerTabPage10.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage10.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage10.Text = "binaryPowerTabPage10";
            binaryPowerTabPage10.ToolTipText = "";
            // 
            // binaryPowerTabPage11
            // 
            binaryPowerTabPage11.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage11.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage11.BorderSize = 1;
            binaryPowerTabPage11.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage11.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage11.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage11.IsBackgroundTransparent = false;
            binaryPowerTabPage11.IsHeaderEnabled = true;
            binaryPowerTabPage11.Name = "binaryPowerTabPage11";
            binaryPowerTabPage11.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage11.TabIndex = 10;
            binaryPowerTabPage11.TabPageContentIsDirty = false;
            binaryPowerTabPage11.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage11.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage11.Text = "binaryPowerTabPage11";
            binaryPowerTabPage11.ToolTipText = "";
            // 
            // binaryPowerTabPage12
            // 
            binaryPowerTabPage12.BackColor = System.Drawing.SystemColors.Window;
            binaryPowerTabPage12.BorderColor = System.Drawing.SystemColors.ControlDark;
            binaryPowerTabPage12.BorderSize = 1;
            binaryPowerTabPage12.CustomEndColor = System.Drawing.Color.Empty;
            binaryPowerTabPage12.CustomStartColor = System.Drawing.Color.Empty;
            binaryPowerTabPage12.HeaderTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            binaryPowerTabPage12.IsBackgroundTransparent = false;
            binaryPowerTabPage12.IsHeaderEnabled = true;
            binaryPowerTabPage12.Name = "binaryPowerTabPage12";
            binaryPowerTabPage12.Size = new System.Drawing.Size(717, 314);
            binaryPowerTabPage12.TabIndex = 11;
            binaryPowerTabPage12.TabPageContentIsDirty = false;
            binaryPowerTabPage12.TabPageHeaderForeColor = System.Drawing.Color.Empty;
            binaryPowerTabPage12.TabPageSideBarFillColor = System.Drawing.Color.Empty;
            binaryPowerTabPage12.Text = "binaryPowerTabPage12";
            binaryPowerTabPage12.ToolTipText = "";
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundDisabledCloseCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundDisabledMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundDisabledMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundHotCloseCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundHotMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundHotMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundNormalCloseCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundNormalMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundNormalMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundPressedCloseCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundPressedMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
            BackgroundPressedMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
            ClientSize = new System.Drawing.Size(754, 301);
            Controls.Add(binaryPowerTabStrip1);
            DefaultNormalWindowSize = new System.Drawing.Size(300, 300);
            Name = "Form1";
            WindowChromeTitleTextBrush.Color = System.Drawing.Color.SlateGray;
            WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent.Color = System.Drawing.Color.SlateGray;
            binaryPowerTabStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Child controls

        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabStrip binaryPowerTabStrip1;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage1;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage2;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage3;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage4;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage5;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage6;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage7;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage8;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage9;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage10;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage11;
        private Dorralor.WinForms.Controls.TabControls.BinaryPowerTabPage binaryPowerTabPage12;

        #endregion
    }
}
