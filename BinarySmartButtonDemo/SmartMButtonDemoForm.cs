/*
 * A demo window that sets a themed button control beside standard WinForms buttons and responds to
 * clicks on it. The constructor sets a static resource manager and builds the designer controls.
 * On Load, HandleFormLoad creates four drop-down menu items with bitmaps from GetMenuBitmap and
 * gives them to four menu-style buttons. Every item click is routed to
 * HandleMenuItemCommandInvocation, which shows a message chosen by the item's text. The other
 * handlers toggle enabled and focus-rectangle states, recolour an arrow mark, and apply or reset
 * context menu rendering settings read from static members of ContextMenuSettings.
 */
namespace BinarySmartButtonDemo
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Dorralor.WinForms.Controls.MenuControls;
    using Dorralor.WinForms.Controls.ButtonControls;
    using Dorralor.WinForms.Controls.Windows;
    using ButtonControls = Dorralor.WinForms.Controls.ButtonControls;

    /// <summary>
    /// Derives from ModernChromeWindow, whose title-bar command button brushes InitializeComponent
    /// sets to slate grey.
    /// </summary>
    public class SmartMButtonDemoForm : ModernChromeWindow
    {
		private ButtonControls.SmartButton binarySmartButtonInstance1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// BinarySmartButtonInstance2 to 4 take their DrawFocusRectangle value from checkBox1 each
		/// time the box changes.
		/// </summary>
		private ButtonControls.SmartButton BinarySmartButtonInstance2;
		private ButtonControls.SmartButton BinarySmartButtonInstance3;
		private ButtonControls.SmartButton BinarySmartButtonInstance4;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private ButtonControls.SmartButton BinarySmartButtonInstance5;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox4;
		private ButtonControls.SmartButton BinarySmartButtonInstance7;
		private ButtonControls.SmartButton BinarySmartButtonInstance6;
		private ButtonControls.SmartButton BinarySmartButtonInstance8;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColorDialog colorDialog1;
		/// <summary>
		/// Opens colorDialog1 to recolour the drop-down arrow mark of BinarySmartButtonInstance7.
		/// </summary>
		private ButtonControls.SmartButton binarySmartButton1;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// binarySmartButton2 to 4 are menu-style buttons that share the Load-time drop-down items,
		/// and after a settings click they also share one ContextMenuProperties instance.
		/// </summary>
		private ButtonControls.SmartButton binarySmartButton2;
		private ButtonControls.SmartButton binarySmartButton3;
		private ButtonControls.SmartButton binarySmartButton4;
		private ButtonControls.SmartButton binarySmartButton5;
		/// <summary>
		/// Attached only to binarySmartButton2, as its ContextMenuStrip.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		/// <summary>
		/// Held statically so the static GetMenuBitmap can read it without a form reference.
		/// </summary>
		static System.Resources.ResourceManager menuResource;

        /// <summary>
        /// GetCallingAssembly resolves to the assembly that runs the constructor's caller, which is
        /// this one when Main creates the form.
        /// </summary>
        public SmartMButtonDemoForm()
        {
            // The resource manager is static and is assigned anew by every constructor call.
            // GetMenuBitmap reads it, so it only works once at least one form instance has been
            // constructed.
            menuResource = new System.Resources.ResourceManager("BinarySmartButtonDemo.BinaryMenuDemoRes", System.Reflection.Assembly.GetCallingAssembly()); 
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// The same handler is attached to all four items. Because it dispatches on Text and not on
		/// which object sent the event, an item reached through any of the four buttons shows the
		/// same message.
		/// </summary>
		void HandleMenuItemCommandInvocation (object instance, EventArgs args) 
		{
			
			 // The handler expects the sender to be a BinaryMenuItem. Any other sender makes the
			 // "as" cast yield null, and reading Text then throws.
			 string itemString =  ( instance as BinaryMenuItem).Text;
			 
			 // Each case string must match a menu text given in HandleFormLoad character for
			 // character. If one is renamed without the other, clicks on that item fall to default
			 // and show nothing.
			 switch (itemString)
							{
				
							case "View current Membership list...":
							{
								MessageBox.Show(this, "Clicked the menu item with text \"" + "View current Membership list..." + "\"");
							}
								break;

							case "Create Profiles":
							{
								MessageBox.Show(this, "Clicked the menu item with text \"" + "Create Profiles" + "\"");
							}
								break;

							case "Add Member":
							{
								MessageBox.Show(this, "Clicked the menu item with text \"" + "Add Member" + "\"");
							}
								break;

							case "Open Configuration database ...":
							{
								MessageBox.Show(this, "Clicked the menu item with text \"" + "Open Configuration database ..." + "\"");
							}
								break;
				
							// Texts with no matching case are ignored, and no message appears.
							default:
								break;
				
							}
			}
	

		/// <summary>
		/// Wired to Load in InitializeComponent, so it runs after the constructor and all designer
		/// controls already exist.
		/// </summary>
		void HandleFormLoad(object sender, EventArgs e)

		{
			// These items are built at Load rather than in InitializeComponent because GetMenuBitmap
			// needs the static resource manager, which the constructor sets.
			BinaryMenuItem ViewMemberListMenuItem = new BinaryMenuItem("View current Membership list...", new EventHandler(HandleMenuItemCommandInvocation), Shortcut.None, GetMenuBitmap("Dorralor.View.ResourceView"), false);
			// If a resource name is missing, GetMenuBitmap returns null, and null is what this
			// constructor receives.
			BinaryMenuItem CreateProfilesMenuItem = new BinaryMenuItem("Create Profiles", new EventHandler(HandleMenuItemCommandInvocation), Shortcut.None, GetMenuBitmap("Dorralor.Project.AddClass"), false);
			BinaryMenuItem AddMemberMenuItem = new BinaryMenuItem("Add Member", new EventHandler(HandleMenuItemCommandInvocation), Shortcut.None, GetMenuBitmap("Dorralor.File.SaveAll"), false);
			BinaryMenuItem OpenConfigurationDataBaseMenuItem = new BinaryMenuItem("Open Configuration database ...", new EventHandler(HandleMenuItemCommandInvocation), Shortcut.None, GetMenuBitmap("Dorralor.View.ServerExplorer"), false);

			MenuItem[] items = {ViewMemberListMenuItem,CreateProfilesMenuItem,AddMemberMenuItem,OpenConfigurationDataBaseMenuItem};

			// BinarySmartButtonInstance7 holds the original array, and the three buttons below
			// each get a copy of it.
			this.BinarySmartButtonInstance7.DropDownMenuItems = items;
			// Array.Clone is a shallow copy. Each button gets its own array, but all four arrays
			// hold the same four BinaryMenuItem objects, so changing an item's state on one
			// button's menu changes it on every button's menu.
			binarySmartButton2.DropDownMenuItems = items.Clone() as MenuItem[];
			binarySmartButton3.DropDownMenuItems = items.Clone() as MenuItem[];
			binarySmartButton4.DropDownMenuItems = items.Clone() as MenuItem[];

		}



		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The standard button toggles the Enabled state of the themed button beside it, not
			// its own, so both controls can be compared in the disabled look.
			binarySmartButtonInstance1.Enabled = !binarySmartButtonInstance1.Enabled;
		}

		private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// A chained assignment gives all three themed buttons the same focus-rectangle
			// setting.
			BinarySmartButtonInstance2.DrawFocusRectangle = BinarySmartButtonInstance3.DrawFocusRectangle = BinarySmartButtonInstance4.DrawFocusRectangle = checkBox1.Checked;
		
		}

		/// <summary>
		/// Closing the form passed to Application.Run ends the message loop in Main, so this click
		/// exits the program.
		/// </summary>
		private void BinarySmartButtonInstance8_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// The message box is owned by this form and stays modal to it.
		/// </summary>
		private void BinarySmartButtonInstance6_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(this,"BinarySmartButton .NET control demonstration WinForms .NET application!\r\nCopyright(c) Contoso Components Ltd.\r\nvisit us at : https://www.contoso-components.example","About BinarySmartButton .NET");
		}

		private void BinarySmartButton1_Click(object sender, System.EventArgs e)
		{
	 
			 // colorDialog1 keeps its Color between openings, so each time it opens on the colour
			 // picked last.
			 DialogResult dResult = colorDialog1.ShowDialog(this);


			// Any result other than Cancel applies the chosen colour, so the handler does not
			// depend on the dialog returning exactly OK.
			if(dResult!= DialogResult.Cancel)
			{
				// Only this one button is recoloured. The designer set its
				// UseUserDefinedColorForArrowMark to true.
				BinarySmartButtonInstance7.DropDownArrowMarkColor = colorDialog1.Color;
				
			}

		}

		/// <summary>
		/// The results come from static members of ContextMenuSettings rather than from the dialog
		/// instance, so reading them does not depend on that instance. The using declaration
		/// disposes the instance when the method returns.
		/// </summary>
		private void BinarySmartButton5_Click(object sender, System.EventArgs e)
		{

			// Show our Context Menu property-setting dialog...

			using ContextMenuSettings settingsDialog = new ContextMenuSettings();
			// The dialog's return value is ignored. The static settings below are applied however
			// the dialog was closed.
			settingsDialog.ShowDialog();

			// Apply the new settings...

			ContextMenuProperties cp = new ContextMenuProperties();

			// MenuItemRenderingStyle is never set on cp, so it keeps whatever a new
			// ContextMenuProperties starts with.
			cp.SmoothenSelectionColorRendering  = ContextMenuSettings.SmoothenSelectionColor;

			cp.UseGradientPainting              = ContextMenuSettings.GradientDrawing;

			cp.MenuItemBackgroundColor          = ContextMenuSettings.BackgroundColor;

			cp.MenuItemBorderColor              = ContextMenuSettings.BorderColor;

			cp.MenuItemSelectionColor           = ContextMenuSettings.SelectionColor;

			cp.MenuSideBarRenderingColor        = ContextMenuSettings.SideBarColor;

			// One ContextMenuProperties instance is shared by all three buttons. Any later change
			// to cp shows on all of them.
			binarySmartButton2.ContextMenuProperties      = cp;
			binarySmartButton3.ContextMenuProperties      = cp;
			binarySmartButton4.ContextMenuProperties      = cp;


			// Without this flag the buttons keep rendering their menus with their designer-set
			// defaults, and cp has no visible effect.
			binarySmartButton2.UseCustomDefinedPropertiesForRenderingContextMenu = true;

			binarySmartButton3.UseCustomDefinedPropertiesForRenderingContextMenu = true;

			binarySmartButton4.UseCustomDefinedPropertiesForRenderingContextMenu = true;

		}

		/// <summary>
		/// Only the flags are cleared. The ContextMenuProperties objects assigned by the settings
		/// handler stay on the buttons.
		/// </summary>
		private void BinarySmartButton6_Click(object sender, System.EventArgs e)
		{
			// This also clears the custom separator colour that the designer enabled. The settings
			// handler above does not turn that flag back on, so the separator stays on its default
			// colour after a reset.
			binarySmartButton2.UseCustomDefinedPropertiesForRenderingContextMenu = false;
		    binarySmartButton2.UseUserDefinedColorForMenuButtonSeparator = false;

			binarySmartButton3.UseCustomDefinedPropertiesForRenderingContextMenu = false;
		    binarySmartButton3.UseUserDefinedColorForMenuButtonSeparator = false;

			binarySmartButton4.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			binarySmartButton4.UseUserDefinedColorForMenuButtonSeparator = false;
		}

      
		/// <summary>
		/// The returned Bitmap is the object handed back by the resource manager. The callers in
		/// this form pass it straight to BinaryMenuItem and never dispose it.
		/// </summary>
		public static Bitmap GetMenuBitmap(string iconName)

		{

			// The result is null when the resource name is missing. The cast throws when the
			// resource exists but is not a Bitmap.
			return (Bitmap)menuResource.GetObject(iconName);

		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    // This container owns imageList1 and contextMenuStrip1, because
                    // InitializeComponent creates both with this.components as their container.
                    components.Dispose();
                }
            }
            // Called on both paths, so the base window releases its own resources even during
            // finalisation.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartMButtonDemoForm));
			this.binarySmartButtonInstance1 = new ButtonControls.SmartButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.BinarySmartButtonInstance2 = new ButtonControls.SmartButton();
			this.BinarySmartButtonInstance3 = new ButtonControls.SmartButton();
			this.BinarySmartButtonInstance4 = new ButtonControls.SmartButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.BinarySmartButtonInstance5 = new ButtonControls.SmartButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.BinarySmartButtonInstance7 = new ButtonControls.SmartButton();
			this.binarySmartButton1 = new ButtonControls.SmartButton();
			this.BinarySmartButtonInstance6 = new ButtonControls.SmartButton();
			this.BinarySmartButtonInstance8 = new ButtonControls.SmartButton();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.binarySmartButton2 = new ButtonControls.SmartButton();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.binarySmartButton3 = new ButtonControls.SmartButton();
			this.binarySmartButton4 = new ButtonControls.SmartButton();
			this.binarySmartButton5 = new ButtonControls.SmartButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// binarySmartButtonInstance1
			// 
			this.binarySmartButtonInstance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButtonInstance1.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButtonInstance1.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButtonInstance1.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButtonInstance1.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButtonInstance1.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.binarySmartButtonInstance1.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButtonInstance1.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButtonInstance1.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButtonInstance1.DefaultTheme = true;
			this.binarySmartButtonInstance1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButtonInstance1.DrawMenuButtonSeparator = true;
			this.binarySmartButtonInstance1.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.binarySmartButtonInstance1.DropDownMenuItems = null;
			this.binarySmartButtonInstance1.EndColor = System.Drawing.Color.White;
			this.binarySmartButtonInstance1.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButtonInstance1.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance1.Icon")));
			this.binarySmartButtonInstance1.IsRenderingTheme = true;
			this.binarySmartButtonInstance1.LinearGradientRenderingAngle = 90F;
			this.binarySmartButtonInstance1.Location = new System.Drawing.Point(28, 67);
			this.binarySmartButtonInstance1.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.binarySmartButtonInstance1.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButtonInstance1.Name = "BinarySmartButtonInstance1";
			this.binarySmartButtonInstance1.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButtonInstance1.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButtonInstance1.Size = new System.Drawing.Size(201, 56);
			this.binarySmartButtonInstance1.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButtonInstance1.TabIndex = 0;
			this.binarySmartButtonInstance1.Text = "&Create new profile";
			this.binarySmartButtonInstance1.TextStringFormat = null;
			this.binarySmartButtonInstance1.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButtonInstance1.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.binarySmartButtonInstance1.UseCustomTextStringFormat = false;
			this.binarySmartButtonInstance1.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButtonInstance1.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButtonInstance1.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(48, 48);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.ForeColor = System.Drawing.Color.Green;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point(249, 67);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(220, 56);
			this.button1.TabIndex = 1;
			this.button1.Text = "C&reate new profile";
			this.button1.Click += new System.EventHandler(this.Button1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.binarySmartButtonInstance1);
			this.groupBox1.Location = new System.Drawing.Point(19, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(585, 203);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "BinarySmartButton .NET && the Standard .NET Button control with XP theme style com" +
    "parison";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(28, 141);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(537, 46);
			this.label3.TabIndex = 4;
			this.label3.Text = "NOTE: The Standard .NET button control does not display Images when its FlatStyle is set to System (i.e to use XP themes).\r\nBinarySmartButton .NET can display images/icons while emulating XP themes!";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(247, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(316, 27);
			this.label2.TabIndex = 3;
			this.label2.Text = "Standard .NET Button with FlatStyle set to System";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(28, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(163, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "BinarySmartButton .NET";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBox1);
			this.groupBox2.Controls.Add(this.BinarySmartButtonInstance2);
			this.groupBox2.Controls.Add(this.BinarySmartButtonInstance3);
			this.groupBox2.Controls.Add(this.BinarySmartButtonInstance4);
			this.groupBox2.Location = new System.Drawing.Point(19, 254);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(585, 138);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "BinarySmartButton .NET capable of emulating any of the three XP themes at any giv" +
    "en time!";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(28, 111);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(269, 18);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "Show Focus Rectangle when in focus";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
			// 
			// BinarySmartButtonInstance2
			// 
			this.BinarySmartButtonInstance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.BinarySmartButtonInstance2.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance2.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance2.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance2.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance2.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance2.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance2.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance2.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance2.DefaultTheme = true;
			this.BinarySmartButtonInstance2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance2.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance2.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance2.DropDownMenuItems = null;
			this.BinarySmartButtonInstance2.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BinarySmartButtonInstance2.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance2.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance2.Icon")));
			this.BinarySmartButtonInstance2.IsRenderingTheme = true;
			this.BinarySmartButtonInstance2.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance2.Location = new System.Drawing.Point(19, 37);
			this.BinarySmartButtonInstance2.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance2.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance2.Name = "BinarySmartButtonInstance2";
			this.BinarySmartButtonInstance2.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance2.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance2.Size = new System.Drawing.Size(153, 55);
			this.BinarySmartButtonInstance2.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance2.TabIndex = 1;
			this.BinarySmartButtonInstance2.Text = "&Blue Theme";
			this.BinarySmartButtonInstance2.TextStringFormat = null;
			this.BinarySmartButtonInstance2.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance2.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance2.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance2.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance2.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance2.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// BinarySmartButtonInstance3
			// 
			this.BinarySmartButtonInstance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.BinarySmartButtonInstance3.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance3.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance3.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance3.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance3.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance3.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance3.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance3.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance3.DefaultTheme = true;
			this.BinarySmartButtonInstance3.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance3.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance3.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance3.DropDownMenuItems = null;
			this.BinarySmartButtonInstance3.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BinarySmartButtonInstance3.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance3.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance3.Icon")));
			this.BinarySmartButtonInstance3.IsRenderingTheme = true;
			this.BinarySmartButtonInstance3.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance3.Location = new System.Drawing.Point(182, 37);
			this.BinarySmartButtonInstance3.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance3.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance3.Name = "BinarySmartButtonInstance3";
			this.BinarySmartButtonInstance3.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance3.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance3.Size = new System.Drawing.Size(201, 55);
			this.BinarySmartButtonInstance3.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance3.TabIndex = 2;
			this.BinarySmartButtonInstance3.Text = "&Olive Green Theme";
			this.BinarySmartButtonInstance3.TextStringFormat = null;
			this.BinarySmartButtonInstance3.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance3.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance3.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance3.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance3.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance3.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// BinarySmartButtonInstance4
			// 
			this.BinarySmartButtonInstance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.BinarySmartButtonInstance4.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance4.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance4.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance4.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance4.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance4.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance4.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance4.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance4.DefaultTheme = true;
			this.BinarySmartButtonInstance4.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance4.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance4.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance4.DropDownMenuItems = null;
			this.BinarySmartButtonInstance4.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BinarySmartButtonInstance4.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance4.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance4.Icon")));
			this.BinarySmartButtonInstance4.IsRenderingTheme = true;
			this.BinarySmartButtonInstance4.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance4.Location = new System.Drawing.Point(393, 37);
			this.BinarySmartButtonInstance4.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance4.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance4.Name = "BinarySmartButtonInstance4";
			this.BinarySmartButtonInstance4.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance4.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance4.Size = new System.Drawing.Size(163, 55);
			this.BinarySmartButtonInstance4.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance4.TabIndex = 3;
			this.BinarySmartButtonInstance4.Text = "&Silver Theme";
			this.BinarySmartButtonInstance4.TextStringFormat = null;
			this.BinarySmartButtonInstance4.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance4.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance4.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance4.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance4.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance4.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.button2);
			this.groupBox3.Controls.Add(this.BinarySmartButtonInstance5);
			this.groupBox3.Location = new System.Drawing.Point(19, 414);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(585, 237);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "BinarySmartButton && the Standard .NET Button control with Icon drawing capabilit" +
    "y comparison";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(15, 186);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(557, 37);
			this.label4.TabIndex = 4;
			this.label4.Text = "The standard .NET button control loses the icon\'s alpha-channel, giving you a thic" +
    "k black background instead of the actual drop-shadow effects of the icon.";
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button2.Location = new System.Drawing.Point(351, 38);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(221, 120);
			this.button2.TabIndex = 1;
			this.button2.Text = "   .NET button";
			// 
			// BinarySmartButtonInstance5
			// 
			this.BinarySmartButtonInstance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.BinarySmartButtonInstance5.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance5.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance5.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance5.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance5.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance5.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance5.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance5.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance5.DefaultTheme = true;
			this.BinarySmartButtonInstance5.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance5.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance5.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance5.DropDownMenuItems = null;
			this.BinarySmartButtonInstance5.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BinarySmartButtonInstance5.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance5.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance5.Icon")));
			this.BinarySmartButtonInstance5.IsRenderingTheme = true;
			this.BinarySmartButtonInstance5.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance5.Location = new System.Drawing.Point(15, 38);
			this.BinarySmartButtonInstance5.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance5.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance5.Name = "BinarySmartButtonInstance5";
			this.BinarySmartButtonInstance5.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance5.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance5.Size = new System.Drawing.Size(317, 120);
			this.BinarySmartButtonInstance5.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance5.TabIndex = 0;
			this.BinarySmartButtonInstance5.Text = "BinarySmarButton displays the image with full alpha-channel, presenting drop-shad" +
    "ow effects of the icon.";
			this.BinarySmartButtonInstance5.TextStringFormat = null;
			this.BinarySmartButtonInstance5.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance5.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance5.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance5.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance5.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance5.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(305, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 40);
			this.label5.TabIndex = 3;
			this.label5.Text = "Standard .NET Button with an icon";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(25, 63);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "BinarySmartButton .NET";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.BinarySmartButtonInstance7);
			this.groupBox4.Controls.Add(this.binarySmartButton1);
			this.groupBox4.Location = new System.Drawing.Point(623, 41);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(474, 214);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "BinarySmartButton .NET in its MenuButton style, displaying a sophisticated drop-d" +
    "own menu!";
			// 
			// BinarySmartButtonInstance7
			// 
			this.BinarySmartButtonInstance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.BinarySmartButtonInstance7.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance7.ButtonStyle = Dorralor.WinForms.Controls.ButtonControls.ButtonStyles.MenuButton;
			this.BinarySmartButtonInstance7.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.BinarySmartButtonInstance7.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance7.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance7.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.BinarySmartButtonInstance7.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance7.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance7.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance7.DefaultTheme = true;
			this.BinarySmartButtonInstance7.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance7.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance7.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance7.DropDownMenuItems = null;
			this.BinarySmartButtonInstance7.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BinarySmartButtonInstance7.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance7.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance7.Icon")));
			this.BinarySmartButtonInstance7.IsRenderingTheme = true;
			this.BinarySmartButtonInstance7.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance7.Location = new System.Drawing.Point(25, 53);
			this.BinarySmartButtonInstance7.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance7.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance7.Name = "BinarySmartButtonInstance7";
			this.BinarySmartButtonInstance7.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance7.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance7.Size = new System.Drawing.Size(423, 65);
			this.BinarySmartButtonInstance7.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance7.TabIndex = 2;
			this.BinarySmartButtonInstance7.Text = "Menu button style (click to drop-down a menu)";
			this.BinarySmartButtonInstance7.TextStringFormat = null;
			this.BinarySmartButtonInstance7.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance7.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance7.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance7.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance7.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance7.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// binarySmartButton1
			// 
			this.binarySmartButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButton1.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButton1.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButton1.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton1.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButton1.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.binarySmartButton1.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButton1.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton1.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton1.DefaultTheme = true;
			this.binarySmartButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton1.DrawMenuButtonSeparator = true;
			this.binarySmartButton1.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.binarySmartButton1.DropDownMenuItems = null;
			this.binarySmartButton1.EndColor = System.Drawing.Color.White;
			this.binarySmartButton1.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButton1.Icon = ((System.Drawing.Icon)(resources.GetObject("binarySmartButton1.Icon")));
			this.binarySmartButton1.IsRenderingTheme = true;
			this.binarySmartButton1.LinearGradientRenderingAngle = 90F;
			this.binarySmartButton1.Location = new System.Drawing.Point(25, 136);
			this.binarySmartButton1.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.binarySmartButton1.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButton1.Name = "binarySmartButton1";
			this.binarySmartButton1.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButton1.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButton1.Size = new System.Drawing.Size(317, 56);
			this.binarySmartButton1.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButton1.TabIndex = 4;
			this.binarySmartButton1.Text = "Change Drop-down &arrow mark color...";
			this.binarySmartButton1.TextStringFormat = null;
			this.binarySmartButton1.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton1.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.binarySmartButton1.UseCustomTextStringFormat = false;
			this.binarySmartButton1.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButton1.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton1.XPTheme = ButtonControls.XPThemes.Blue;
			this.binarySmartButton1.Click += new System.EventHandler(this.BinarySmartButton1_Click);
			// 
			// BinarySmartButtonInstance6
			// 
			this.BinarySmartButtonInstance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.BinarySmartButtonInstance6.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance6.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance6.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance6.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance6.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance6.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance6.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance6.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance6.DefaultTheme = true;
			this.BinarySmartButtonInstance6.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance6.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance6.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance6.DropDownMenuItems = null;
			this.BinarySmartButtonInstance6.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance6.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance6.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance6.Icon")));
			this.BinarySmartButtonInstance6.IsRenderingTheme = true;
			this.BinarySmartButtonInstance6.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance6.Location = new System.Drawing.Point(790, 585);
			this.BinarySmartButtonInstance6.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance6.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance6.Name = "BinarySmartButtonInstance6";
			this.BinarySmartButtonInstance6.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance6.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance6.Size = new System.Drawing.Size(154, 55);
			this.BinarySmartButtonInstance6.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance6.TabIndex = 6;
			this.BinarySmartButtonInstance6.Text = "A&bout";
			this.BinarySmartButtonInstance6.TextStringFormat = null;
			this.BinarySmartButtonInstance6.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance6.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance6.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance6.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance6.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance6.XPTheme = ButtonControls.XPThemes.Blue;
			this.BinarySmartButtonInstance6.Click += new System.EventHandler(this.BinarySmartButtonInstance6_Click);
			// 
			// BinarySmartButtonInstance8
			// 
			this.BinarySmartButtonInstance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.BinarySmartButtonInstance8.BorderColor = System.Drawing.Color.Black;
			this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.BinarySmartButtonInstance8.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.BinarySmartButtonInstance8.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.BinarySmartButtonInstance8.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.BinarySmartButtonInstance8.ContextMenuProperties.UseGradientPainting = true;
			this.BinarySmartButtonInstance8.DefaultTheme = true;
			this.BinarySmartButtonInstance8.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BinarySmartButtonInstance8.DrawMenuButtonSeparator = true;
			this.BinarySmartButtonInstance8.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance8.DropDownMenuItems = null;
			this.BinarySmartButtonInstance8.EndColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance8.ForeColor = System.Drawing.Color.Green;
			this.BinarySmartButtonInstance8.Icon = ((System.Drawing.Icon)(resources.GetObject("BinarySmartButtonInstance8.Icon")));
			this.BinarySmartButtonInstance8.IsRenderingTheme = true;
			this.BinarySmartButtonInstance8.LinearGradientRenderingAngle = 90F;
			this.BinarySmartButtonInstance8.Location = new System.Drawing.Point(953, 585);
			this.BinarySmartButtonInstance8.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.BinarySmartButtonInstance8.MenuButtonSeparatorLineHeight = -1;
			this.BinarySmartButtonInstance8.Name = "BinarySmartButtonInstance8";
			this.BinarySmartButtonInstance8.PushedEndColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance8.PushedStartColor = System.Drawing.Color.White;
			this.BinarySmartButtonInstance8.Size = new System.Drawing.Size(144, 55);
			this.BinarySmartButtonInstance8.StartColor = System.Drawing.Color.Silver;
			this.BinarySmartButtonInstance8.TabIndex = 7;
			this.BinarySmartButtonInstance8.Text = "E&xit";
			this.BinarySmartButtonInstance8.TextStringFormat = null;
			this.BinarySmartButtonInstance8.TransparentColor = System.Drawing.Color.Empty;
			this.BinarySmartButtonInstance8.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.BinarySmartButtonInstance8.UseCustomTextStringFormat = false;
			this.BinarySmartButtonInstance8.UseUserDefinedColorForArrowMark = true;
			this.BinarySmartButtonInstance8.UseUserDefinedColorForMenuButtonSeparator = false;
			this.BinarySmartButtonInstance8.XPTheme = ButtonControls.XPThemes.Blue;
			this.BinarySmartButtonInstance8.Click += new System.EventHandler(this.BinarySmartButtonInstance8_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.binarySmartButton2);
			this.groupBox5.Controls.Add(this.binarySmartButton3);
			this.groupBox5.Controls.Add(this.binarySmartButton4);
			this.groupBox5.Controls.Add(this.binarySmartButton5);
			this.groupBox5.Location = new System.Drawing.Point(623, 291);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(474, 213);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "BinarySmartButton .NET emulating the XP themes (in its \"MenuButton\" style, with a" +
    " menu button separator)!";
			// 
			// binarySmartButton2
			// 
			this.binarySmartButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButton2.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButton2.ButtonStyle = Dorralor.WinForms.Controls.ButtonControls.ButtonStyles.MenuButton;
			this.binarySmartButton2.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton2.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton2.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButton2.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton2.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton2.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton2.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton2.ContextMenuStrip = this.contextMenuStrip1;
			this.binarySmartButton2.DefaultTheme = true;
			this.binarySmartButton2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton2.DrawMenuButtonSeparator = true;
			this.binarySmartButton2.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton2.DropDownMenuItems = null;
			this.binarySmartButton2.EndColor = System.Drawing.Color.White;
			this.binarySmartButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.binarySmartButton2.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButton2.Icon = ((System.Drawing.Icon)(resources.GetObject("binarySmartButton2.Icon")));
			this.binarySmartButton2.IsRenderingTheme = true;
			this.binarySmartButton2.LinearGradientRenderingAngle = 90F;
			this.binarySmartButton2.Location = new System.Drawing.Point(19, 62);
			this.binarySmartButton2.MenuButtonSeparatorColor = System.Drawing.SystemColors.ControlDarkDark;
			this.binarySmartButton2.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButton2.Name = "binarySmartButton2";
			this.binarySmartButton2.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButton2.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButton2.Size = new System.Drawing.Size(129, 46);
			this.binarySmartButton2.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButton2.TabIndex = 1;
			this.binarySmartButton2.Text = "&Blue";
			this.binarySmartButton2.TextStringFormat = null;
			this.binarySmartButton2.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton2.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton2.UseCustomTextStringFormat = false;
			this.binarySmartButton2.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButton2.UseUserDefinedColorForMenuButtonSeparator = true;
			this.binarySmartButton2.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(157, 94);
			this.contextMenuStrip1.Text = "Reporting";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(156, 30);
			this.toolStripMenuItem1.Text = "By Fax...";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(156, 30);
			this.toolStripMenuItem2.Text = "By Phone...";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(156, 30);
			this.toolStripMenuItem3.Text = "By Email...";
			// 
			// binarySmartButton3
			// 
			this.binarySmartButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButton3.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButton3.ButtonStyle = Dorralor.WinForms.Controls.ButtonControls.ButtonStyles.MenuButton;
			this.binarySmartButton3.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton3.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton3.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButton3.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton3.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton3.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton3.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton3.DefaultTheme = true;
			this.binarySmartButton3.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton3.DrawMenuButtonSeparator = true;
			this.binarySmartButton3.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton3.DropDownMenuItems = null;
			this.binarySmartButton3.EndColor = System.Drawing.Color.White;
			this.binarySmartButton3.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButton3.Icon = ((System.Drawing.Icon)(resources.GetObject("binarySmartButton3.Icon")));
			this.binarySmartButton3.IsRenderingTheme = true;
			this.binarySmartButton3.LinearGradientRenderingAngle = 90F;
			this.binarySmartButton3.Location = new System.Drawing.Point(155, 62);
			this.binarySmartButton3.MenuButtonSeparatorColor = System.Drawing.SystemColors.ControlDarkDark;
			this.binarySmartButton3.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButton3.Name = "binarySmartButton3";
			this.binarySmartButton3.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButton3.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButton3.Size = new System.Drawing.Size(174, 46);
			this.binarySmartButton3.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButton3.TabIndex = 2;
			this.binarySmartButton3.Text = "&Olive Green";
			this.binarySmartButton3.TextStringFormat = null;
			this.binarySmartButton3.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton3.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton3.UseCustomTextStringFormat = false;
			this.binarySmartButton3.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButton3.UseUserDefinedColorForMenuButtonSeparator = true;
			this.binarySmartButton3.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// binarySmartButton4
			// 
			this.binarySmartButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButton4.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButton4.ButtonStyle = Dorralor.WinForms.Controls.ButtonControls.ButtonStyles.MenuButton;
			this.binarySmartButton4.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.SystemColors.Menu;
			this.binarySmartButton4.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton4.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButton4.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(9)))));
			this.binarySmartButton4.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.SystemColors.Control;
			this.binarySmartButton4.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton4.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton4.DefaultTheme = true;
			this.binarySmartButton4.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton4.DrawMenuButtonSeparator = true;
			this.binarySmartButton4.DropDownArrowMarkColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton4.DropDownMenuItems = null;
			this.binarySmartButton4.EndColor = System.Drawing.Color.White;
			this.binarySmartButton4.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButton4.Icon = ((System.Drawing.Icon)(resources.GetObject("binarySmartButton4.Icon")));
			this.binarySmartButton4.IsRenderingTheme = true;
			this.binarySmartButton4.LinearGradientRenderingAngle = 90F;
			this.binarySmartButton4.Location = new System.Drawing.Point(334, 62);
			this.binarySmartButton4.MenuButtonSeparatorColor = System.Drawing.SystemColors.ControlDarkDark;
			this.binarySmartButton4.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButton4.Name = "binarySmartButton4";
			this.binarySmartButton4.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButton4.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButton4.Size = new System.Drawing.Size(127, 46);
			this.binarySmartButton4.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButton4.TabIndex = 3;
			this.binarySmartButton4.Text = "&Silver";
			this.binarySmartButton4.TextStringFormat = null;
			this.binarySmartButton4.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton4.UseCustomDefinedPropertiesForRenderingContextMenu = false;
			this.binarySmartButton4.UseCustomTextStringFormat = false;
			this.binarySmartButton4.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButton4.UseUserDefinedColorForMenuButtonSeparator = true;
			this.binarySmartButton4.XPTheme = ButtonControls.XPThemes.Blue;
			// 
			// binarySmartButton5
			// 
			this.binarySmartButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.binarySmartButton5.BorderColor = System.Drawing.Color.Black;
			this.binarySmartButton5.ButtonStyle = Dorralor.WinForms.Controls.ButtonControls.ButtonStyles.MenuButton;
			this.binarySmartButton5.ContextMenuProperties.MenuItemBackgroundColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButton5.ContextMenuProperties.MenuItemBorderColor = System.Drawing.SystemColors.ControlText;
			this.binarySmartButton5.ContextMenuProperties.MenuItemRenderingStyle = Dorralor.WinForms.Controls.MenuControls.MenuItemSelectionColorRenderingStyle.Default;
			this.binarySmartButton5.ContextMenuProperties.MenuItemSelectionColor = System.Drawing.Color.Orange;
			this.binarySmartButton5.ContextMenuProperties.MenuSideBarRenderingColor = System.Drawing.Color.Goldenrod;
			this.binarySmartButton5.ContextMenuProperties.SmoothenSelectionColorRendering = true;
			this.binarySmartButton5.ContextMenuProperties.UseGradientPainting = true;
			this.binarySmartButton5.DefaultTheme = true;
			this.binarySmartButton5.DialogResult = System.Windows.Forms.DialogResult.None;
			this.binarySmartButton5.DrawMenuButtonSeparator = true;
			this.binarySmartButton5.DropDownArrowMarkColor = System.Drawing.Color.Green;
			this.binarySmartButton5.DropDownMenuItems = null;
			this.binarySmartButton5.Enabled = true;
			this.binarySmartButton5.EndColor = System.Drawing.Color.White;
			this.binarySmartButton5.ForeColor = System.Drawing.Color.Green;
			this.binarySmartButton5.Icon = ((System.Drawing.Icon)(resources.GetObject("binarySmartButton5.Icon")));
			this.binarySmartButton5.IsRenderingTheme = true;
			this.binarySmartButton5.LinearGradientRenderingAngle = 90F;
			this.binarySmartButton5.Location = new System.Drawing.Point(19, 131);
			this.binarySmartButton5.MenuButtonSeparatorColor = System.Drawing.Color.RoyalBlue;
			this.binarySmartButton5.MenuButtonSeparatorLineHeight = -1;
			this.binarySmartButton5.Name = "binarySmartButton5";
			this.binarySmartButton5.PushedEndColor = System.Drawing.Color.Silver;
			this.binarySmartButton5.PushedStartColor = System.Drawing.Color.White;
			this.binarySmartButton5.Size = new System.Drawing.Size(442, 55);
			this.binarySmartButton5.StartColor = System.Drawing.Color.Silver;
			this.binarySmartButton5.TabIndex = 7;
			this.binarySmartButton5.Text = "Change the drop-down context menu properties...";
			this.binarySmartButton5.TextStringFormat = null;
			this.binarySmartButton5.TransparentColor = System.Drawing.Color.Empty;
			this.binarySmartButton5.UseCustomDefinedPropertiesForRenderingContextMenu = true;
			this.binarySmartButton5.UseCustomTextStringFormat = false;
			this.binarySmartButton5.UseUserDefinedColorForArrowMark = true;
			this.binarySmartButton5.UseUserDefinedColorForMenuButtonSeparator = false;
			this.binarySmartButton5.XPTheme = ButtonControls.XPThemes.Blue;
			this.binarySmartButton5.Click += new System.EventHandler(this.BinarySmartButton5_Click);
			// 
			// SmartMButtonDemoForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackgroundDisabledCloseCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundDisabledMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundDisabledMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundHotCloseCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundHotMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundHotMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundNormalCloseCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundNormalMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundNormalMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundPressedCloseCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundPressedMaximizeRestoreCommandButton.Color = System.Drawing.Color.SlateGray;
			this.BackgroundPressedMinimizeCommandButton.Color = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(1034, 709);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.BinarySmartButtonInstance8);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.BinarySmartButtonInstance6);
			this.Controls.Add(this.groupBox1);
			this.DefaultNormalWindowSize = new System.Drawing.Size(300, 300);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.WindowChromeTitleTextBrush.Color = System.Drawing.Color.SlateGray;
			this.WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent.Color = System.Drawing.Color.SlateGray;
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread()]
        static void Main() 
        {
            // Application.Run shows the form and pumps messages until it closes. The STAThread
            // attribute on Main gives the thread the single-threaded apartment that common dialogs
            // such as ColorDialog need.
            Application.Run(new SmartMButtonDemoForm());
        }
    }
}
