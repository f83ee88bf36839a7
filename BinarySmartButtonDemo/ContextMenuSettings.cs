/*
 * Edits six shared settings for drawing drop-down menus: two flags and four colours held in static
 * fields and read elsewhere through internal read-only properties. The constructor builds the
 * controls, then copies the two flags into the check boxes. From then on each check box writes its
 * flag on every toggle, and each colour button writes its colour as soon as its colour dialog
 * returns anything but Cancel. The Save and Exit button only closes the form, so whatever one
 * dialog sets is what the next instance and every reader see.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorralor.WinForms.Controls.ButtonControls;

namespace BinarySmartButtonDemo
{
    /// <summary>
    /// Dialog that edits the shared drop-down menu settings. The defaults set below match the
    /// initial static values.
    /// </summary>
    public class ContextMenuSettings : Form
    {
        #region Form Variables Scope
		private GroupBox groupBox1;
        private CheckBox checkBox1, checkBox2;
        private SmartButton binarySmartButton1, binarySmartButton2, binarySmartButton3;
        private SmartButton binarySmartButton4, binarySmartButton5;
        // This is just a BinarySmartButton declared as a class member
		private SmartButton BinarySmartButtonInstance8;

        // Whether Gradient effect to be used or not
        private static bool gradientDrawing = true;
        // Whether the menu item selection color has to be smoothened or not
        private static bool smoothenSelectionColor = true;
        // Background color for the menu(s)
        private static Color backgroundColor = SystemColors.Menu;
        // Color for the side-bar in the menu(s)
        private static Color sideBarColor = SystemColors.Control;
        // Selection color for the menu item
        private static Color selectionColor = Color.FromArgb(255, 187, 9);
        // Border color for the menu(s)
        private static Color borderColor = SystemColors.ControlText;

        # endregion Form Variables Scope

        # region Constructors for the current form demo

        //Required designer variable.
        private System.ComponentModel.Container components = null;

        #region Constructor

        public ContextMenuSettings()
        {
            //
            //Required for designer support.
            //
            InitializeComponent();
            // The check boxes show the stored settings, which outlive each dialog.
            checkBox1.Checked = gradientDrawing;
            // Both check boxes start checked from the designer. A stored false therefore changes
            // Checked here and raises the CheckedChanged handler, which writes the same false back
            // to the field. A stored true raises nothing.
            checkBox2.Checked = smoothenSelectionColor;
        }

        # endregion Constructor



        #endregion Constructors for the current form demo

        
        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, while the base class
            // is always given the call.
            if( disposing )
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose( disposing );
        }


        #endregion

		#region Initializing the Demo form and constructing the interface

		/// <summary>
		/// Builds every control with layout suspended on the form and the group box, then resumes
		/// layout once all are added. The group box holds the two check boxes and four colour
		/// buttons, and the form holds the group box and the Save and Exit button. The resource
		/// manager is used only for that button's icon. The colours given to each button's
		/// ContextMenuProperties are constants equal to the static defaults, not reads of the
		/// static fields.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContextMenuSettings));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.binarySmartButton5 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.binarySmartButton3 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.binarySmartButton2 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.binarySmartButton1 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.binarySmartButton4 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.BinarySmartButtonInstance8 = new Dorralor.WinForms.Controls.ButtonControls.SmartButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.binarySmartButton5);
			this.groupBox1.Controls.Add(this.binarySmartButton3);
			this.groupBox1.Controls.Add(this.binarySmartButton2);
			this.groupBox1.Controls.Add(this.binarySmartButton1);
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 176);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Drop-down Context menu properties";
			this.groupBox1.Enter += new System.EventHandler(this.GroupBox1_Enter);
			// 
			// binarySmartButton5
			// 
			this.binarySmartButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.binarySmartButton5.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton5.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton5.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton5.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton5.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton5.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton5.DefaultTheme = true;
			this.binarySmartButton5.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton5.DrawMenuButtonSeparator = true;
			this.binarySmartButton5.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton5.DropDownMenuItems = null;
			this.binarySmartButton5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton5.Location = new System.Drawing.Point(160, 128);
			this.binarySmartButton5.MenuButtonSeparatorColor = System.Drawing.Color.Olive;
			this.binarySmartButton5.Name = "binarySmartButton5";
			this.binarySmartButton5.Size = new System.Drawing.Size(120, 32);
			this.binarySmartButton5.TabIndex = 5;
			this.binarySmartButton5.Text = "Border color...";
			this.binarySmartButton5.TextStringFormat = null;
			this.binarySmartButton5.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton5.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton5.UseCustomTextStringFormat = false;
			this.binarySmartButton5.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton5.XPTheme = Dorralor.WinForms.Controls.ButtonControls.XPThemes.Default;
			this.binarySmartButton5.Click += new System.EventHandler(this.BinarySmartButton5_Click);
			// 
			// binarySmartButton3
			// 
			this.binarySmartButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.binarySmartButton3.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton3.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton3.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton3.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton3.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton3.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton3.DefaultTheme = true;
			this.binarySmartButton3.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton3.DrawMenuButtonSeparator = true;
			this.binarySmartButton3.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton3.DropDownMenuItems = null;
			this.binarySmartButton3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton3.Location = new System.Drawing.Point(16, 128);
			this.binarySmartButton3.MenuButtonSeparatorColor = System.Drawing.Color.Olive;
			this.binarySmartButton3.Name = "binarySmartButton3";
			this.binarySmartButton3.Size = new System.Drawing.Size(128, 32);
			this.binarySmartButton3.TabIndex = 4;
			this.binarySmartButton3.Text = "Selection color...";
			this.binarySmartButton3.TextStringFormat = null;
			this.binarySmartButton3.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton3.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton3.UseCustomTextStringFormat = false;
			this.binarySmartButton3.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton3.XPTheme = Dorralor.WinForms.Controls.ButtonControls.XPThemes.Default;
			this.binarySmartButton3.Click += new System.EventHandler(this.BinarySmartButton3_Click);
			// 
			// binarySmartButton2
			// 
			this.binarySmartButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.binarySmartButton2.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton2.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton2.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton2.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton2.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton2.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton2.DefaultTheme = true;
			this.binarySmartButton2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton2.DrawMenuButtonSeparator = true;
			this.binarySmartButton2.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton2.DropDownMenuItems = null;
			this.binarySmartButton2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton2.Location = new System.Drawing.Point(160, 88);
			this.binarySmartButton2.MenuButtonSeparatorColor = System.Drawing.Color.Olive;
			this.binarySmartButton2.Name = "binarySmartButton2";
			this.binarySmartButton2.Size = new System.Drawing.Size(120, 32);
			this.binarySmartButton2.TabIndex = 3;
			this.binarySmartButton2.Text = "Side-bar color...";
			this.binarySmartButton2.TextStringFormat = null;
			this.binarySmartButton2.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton2.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton2.UseCustomTextStringFormat = false;
			this.binarySmartButton2.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton2.XPTheme = Dorralor.WinForms.Controls.ButtonControls.XPThemes.Default;
			this.binarySmartButton2.Click += new System.EventHandler(this.BinarySmartButton2_Click);
			// 
			// binarySmartButton1
			// 
			this.binarySmartButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.binarySmartButton1.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton1.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton1.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton1.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton1.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton1.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton1.DefaultTheme = true;
			this.binarySmartButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton1.DrawMenuButtonSeparator = true;
			this.binarySmartButton1.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton1.DropDownMenuItems = null;
			this.binarySmartButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton1.Location = new System.Drawing.Point(16, 88);
			this.binarySmartButton1.MenuButtonSeparatorColor = System.Drawing.Color.Olive;
			this.binarySmartButton1.Name = "binarySmartButton1";
			this.binarySmartButton1.Size = new System.Drawing.Size(128, 32);
			this.binarySmartButton1.TabIndex = 2;
			this.binarySmartButton1.Text = "Background color...";
			this.binarySmartButton1.TextStringFormat = null;
			this.binarySmartButton1.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton1.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton1.UseCustomTextStringFormat = false;
			this.binarySmartButton1.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton1.XPTheme = Dorralor.WinForms.Controls.ButtonControls.XPThemes.Default;
			this.binarySmartButton1.Click += new System.EventHandler(this.BinarySmartButton1_Click);
			// 
			// checkBox2
			// 
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(16, 56);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(240, 16);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "Smoothen the menu item selection color";
			this.checkBox2.CheckedChanged += new System.EventHandler(this.CheckBox2_CheckedChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(16, 32);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(248, 16);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Draw the menu item(s) in Gradient style";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
			// 
			// binarySmartButton4
			// 
            this.binarySmartButton4.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
            this.binarySmartButton4.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
            this.binarySmartButton4.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(255, 187, 9);
            this.binarySmartButton4.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
            this.binarySmartButton4.ContextMenuProperties.SmoothenSelectionColorRendering = true;
            this.binarySmartButton4.ContextMenuProperties.UseGradientPainting = true;
            this.binarySmartButton4.DefaultTheme = true;
            this.binarySmartButton4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.binarySmartButton4.DrawMenuButtonSeparator = true;
            this.binarySmartButton4.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
            this.binarySmartButton4.DropDownMenuItems = null;
            this.binarySmartButton4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.binarySmartButton4.Location = new System.Drawing.Point(0, 0);
            this.binarySmartButton4.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
            this.binarySmartButton4.Name = "binarySmartButton4";
            this.binarySmartButton4.Size = new System.Drawing.Size(10, 15);
            this.binarySmartButton4.TabIndex = 0;
            this.binarySmartButton4.TextStringFormat = null;
            this.binarySmartButton4.TransparentColor = System.Drawing.Color.Empty;
            this.binarySmartButton4.UseCustomDefinedPropertiesForRenderingContextMenu = false;
            this.binarySmartButton4.UseCustomTextStringFormat = false;
            this.binarySmartButton4.UseUserDefinedColorForMenuButtonSeparator = false;
            this.binarySmartButton4.XPTheme = XPThemes.Classic;
            // 
            // BinarySmartButtonInstance8
            // 
            this.BinarySmartButtonInstance8.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
            this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
            this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
            this.BinarySmartButtonInstance8.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
            this.BinarySmartButtonInstance8.ContextMenuProperties.SmoothenSelectionColorRendering = true;
            this.BinarySmartButtonInstance8.ContextMenuProperties.UseGradientPainting = true;
            this.BinarySmartButtonInstance8.DefaultTheme = true;
            this.BinarySmartButtonInstance8.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BinarySmartButtonInstance8.DrawMenuButtonSeparator = true;
            this.BinarySmartButtonInstance8.DropDownArrowMarkColor = System.Drawing.Color.Green;
            this.BinarySmartButtonInstance8.DropDownMenuItems = null;
            this.BinarySmartButtonInstance8.ForeColor = System.Drawing.Color.Green;
            this.BinarySmartButtonInstance8.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance8.Icon")));
            this.BinarySmartButtonInstance8.Location = new System.Drawing.Point(176, 200);
            this.BinarySmartButtonInstance8.MenuButtonSeparatorColor = System.Drawing.Color.Olive;
            this.BinarySmartButtonInstance8.Name = "BinarySmartButtonInstance8";
            this.BinarySmartButtonInstance8.Size = new System.Drawing.Size(136, 40);
            this.BinarySmartButtonInstance8.TabIndex = 8;
            this.BinarySmartButtonInstance8.Text = "Save and E&xit";
            this.BinarySmartButtonInstance8.TextStringFormat = null;
            this.BinarySmartButtonInstance8.TransparentColor = System.Drawing.Color.Empty;
            this.BinarySmartButtonInstance8.UseCustomDefinedPropertiesForRenderingContextMenu = true;
            this.BinarySmartButtonInstance8.UseCustomTextStringFormat = false;
            this.BinarySmartButtonInstance8.UseUserDefinedColorForMenuButtonSeparator = false;
            this.BinarySmartButtonInstance8.XPTheme = XPThemes.Default;
            this.BinarySmartButtonInstance8.Click += new System.EventHandler(this.BinarySmartButtonInstance8_Click);
            // 
			// ContextMenuSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 254);
			this.Controls.Add(this.BinarySmartButtonInstance8);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ContextMenuSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ContextMenuSettings";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		# endregion Initializing the form interface

		# region Statics defined for this page

        #region Static properties

        /// <summary>
        /// These values are static, so they outlive this dialog and are shared by every instance.
        /// They are read-only outside, and only this form's handlers change them.
        /// </summary>
        internal static bool GradientDrawing
        {
            get
            {
                return gradientDrawing;
            }
        }

        internal static bool SmoothenSelectionColor
        {
            get
            {
                return smoothenSelectionColor;
            }
        }

        /// <summary>
        /// Stays SystemColors.Menu until a background colour dialog in some instance returns
        /// something other than Cancel. It then keeps that colour until it is changed again.
        /// </summary>
        internal static Color BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
        }

        internal static Color SelectionColor
        {
            get
            {
                return selectionColor;
            }
        }

        internal static Color SideBarColor
        {
            get
            {
                return sideBarColor;
            }
        }

        internal static Color BorderColor
        {
            get
            {
                return borderColor;
            }
        }
        #endregion Static properties

		#region Event Handlers for the form demo

		private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag is written on every toggle, so readers see the new value at once, even if
            // the dialog is never saved.
            gradientDrawing = checkBox1.Checked;
        }

        private void GroupBox1_Enter(object sender, System.EventArgs e)
        {
        }

        private void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            smoothenSelectionColor = checkBox2.Checked;
        }

        private void BinarySmartButtonInstance8_Click(object sender, System.EventArgs e)
        {
            // Close writes nothing. The check boxes and colour buttons already stored their values
            // when used, so there is nothing left to save here.
            Close();
        }

        /// <summary>
        /// Each colour button opens its own dialog. Each dialog starts from its default colour, not
        /// the stored one.
        /// </summary>
        private void BinarySmartButton1_Click(object sender, System.EventArgs e)
        {
            using ColorDialog colorDlg = new ColorDialog();

            // Only a result other than Cancel stores the colour. Cancelling keeps the previous
            // value.
            if (colorDlg.ShowDialog() != DialogResult.Cancel)
                backgroundColor = colorDlg.Color;
        }

        /// <summary>
        /// The side-bar colour starts as SystemColors.Control and is replaced only when this dialog
        /// is not cancelled.
        /// </summary>
        private void BinarySmartButton2_Click(object sender, System.EventArgs e)
        {
            using ColorDialog colorDlg = new ColorDialog();

            if (colorDlg.ShowDialog() != DialogResult.Cancel)
                sideBarColor = colorDlg.Color;
        }

        /// <summary>
        /// Before any pick, the stored selection colour is the opaque RGB value 255, 187, 9 from
        /// the field initializer. The designer gives the four colour buttons the same constant.
        /// </summary>
        private void BinarySmartButton3_Click(object sender, System.EventArgs e)
        {
            using ColorDialog colorDlg = new ColorDialog();

            if (colorDlg.ShowDialog() != DialogResult.Cancel)
                selectionColor = colorDlg.Color;
        }

        /// <summary>
        /// The border colour works the same way. A dialog closed with OK replaces the stored value,
        /// and Cancel leaves SystemColors.ControlText or an earlier pick in place.
        /// </summary>
        private void BinarySmartButton5_Click(object sender, System.EventArgs e)
        {
            using ColorDialog colorDlg = new ColorDialog();

            if (colorDlg.ShowDialog() != DialogResult.Cancel)
                borderColor = colorDlg.Color;
        }

        #endregion Event Handlers for the form demo


        # endregion Statics defined for this page
    }
}
