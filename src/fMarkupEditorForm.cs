/*
 * Hosts one piece of HTML markup in three tab views: a syntax-highlighting source editor, an
 * editable WYSIWYG HTML control and a read-only preview, with the public Source string as the copy
 * they all share. Switching tabs pushes Source into the view being shown. Edits come back into
 * Source from the source editor's change event, or, in the WYSIWYG view, through
 * RefreshFromEditor, which CheckFormatting calls after every formatting command, click and
 * keystroke pause. SetupDocuments restores size, position and toolbar layout from fMain.settings,
 * SaveState writes them back on closing, and the two close commands choose the DialogResult.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TD.SandBar;
using Compona.SourceCode;
using Compona.Windows.Forms;
using Compona.Windows.Forms.Printing;

namespace Syndication_Studio
{
	/// <summary>
	/// Dialog form whose menu items and toolbar buttons are paired through BuddyMenu, so each
	/// handler below serves both.
	/// </summary>
	public class fMarkupEditorForm : System.Windows.Forms.Form
	{
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private TD.SandBar.MenuButtonItem mnuFileClose;
		private TD.SandBar.MenuButtonItem mnuFileCloseNoSave;
		private TD.SandBar.SandBarManager sandBarManager;
		private TD.SandBar.MenuBar menuBar;
		private System.Windows.Forms.ImageList ilMarkup;
		private TD.SandBar.ToolBar tbFormatting;
		private TD.SandBar.MenuBarItem mnuFile;
		private TD.SandBar.MenuBarItem mnuEdit;
		private TD.SandBar.MenuBarItem mnuFormat;
		private TD.SandBar.MenuButtonItem mnuFormatBold;
		private TD.SandBar.MenuButtonItem mnuFormatItalic;
		private TD.SandBar.MenuButtonItem mnuFormatUnderline;
		private TD.SandBar.MenuButtonItem mnuFormatAlignLeft;
		private TD.SandBar.MenuButtonItem mnuFormatCenter;
		private TD.SandBar.MenuButtonItem mnuFormatAlignRight;
		private TD.SandBar.MenuButtonItem mnuFormatNumbering;
		private TD.SandBar.MenuButtonItem mnuFormatBullets;
		private TD.SandBar.MenuButtonItem mnuFormatDecreaseIndent;
		private TD.SandBar.MenuButtonItem mnuFormatIncreaseIndent;
		private TD.SandBar.MenuButtonItem mnuEditCut;
		private TD.SandBar.MenuButtonItem mnuEditCopy;
		private TD.SandBar.MenuButtonItem mnuEditPaste;
		private TD.SandBar.MenuButtonItem mnuEditDelete;
		private TD.SandBar.MenuButtonItem mnuEditSelectAll;
		private TD.SandBar.ButtonItem cmdClose;
		private TD.SandBar.ButtonItem cmdCloseNoSave;
		private TD.SandBar.ButtonItem cmdCut;
		private TD.SandBar.ButtonItem cmdCopy;
		private TD.SandBar.ButtonItem cmdPaste;
		private TD.SandBar.ButtonItem cmdDelete;
		private TD.SandBar.ButtonItem cmdBold;
		private TD.SandBar.ButtonItem cmdItalic;
		private TD.SandBar.ButtonItem cmdUnderline;
		private TD.SandBar.ButtonItem cmdAlignLeft;
		private TD.SandBar.ButtonItem cmdCenter;
		private TD.SandBar.ButtonItem cmdAlignRight;
		private TD.SandBar.ButtonItem cmdNumbering;
		private TD.SandBar.ButtonItem cmdBullets;
		private TD.SandBar.ButtonItem cmdDecreaseIndent;
		private TD.SandBar.ButtonItem cmdIncreaseIndent;
		private System.Timers.Timer timCheckFormatting;
		private TD.SandBar.ToolBar tbWordCount;
		private TD.SandBar.LabelItem lblWordCount;
		private TD.SandBar.ButtonItem cmdColor;
		private TD.SandBar.MenuButtonItem mnuFormatChangeColor;
		private System.Windows.Forms.ColorDialog cdForeground;
		private TD.SandBar.DropDownMenuItem dmnuFont;
		private TD.SandBar.MenuButtonItem dmnuFontSerif;
		private TD.SandBar.MenuButtonItem dmnuFontSansserif;
		private TD.SandBar.MenuButtonItem dmnuFontCursive;
		private TD.SandBar.MenuButtonItem dmnuFontFantasy;
		private TD.SandBar.MenuButtonItem dmnuFontMonospace;
		private System.Windows.Forms.FontDialog fdFont;
		private TD.SandBar.DropDownMenuItem dmnuSize;
		private TD.SandBar.MenuButtonItem dmnuSize1;
		private TD.SandBar.MenuButtonItem dmnuSize2;
		private TD.SandBar.MenuButtonItem dmnuSize3;
		private TD.SandBar.MenuButtonItem dmnuSize4;
		private TD.SandBar.MenuButtonItem dmnuSize7;
		private TD.SandBar.MenuButtonItem dmnuSize5;
		private TD.SandBar.MenuButtonItem dmnuSize6;
		private TD.SandBar.ToolBar tbMarkup;
		/// <summary>
		/// The markup being edited; every view is loaded from it and written back into it, and
		/// WordCount counts its text.
		/// </summary>
		public string Source;
		/// <summary>
		/// True only while the WYSIWYG tab is selected; tabs_SelectedIndexChanged sets it.
		/// </summary>
		public  bool  Editing				= false;
		private TD.SandBar.ButtonItem     cmdFormatLink;
		private TD.SandBar.MenuButtonItem mnuFormatLink;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ImageList ilTabs;
		private AxDHTMLEDLib.AxDHTMLEdit dhtmlEdit;
		private AxDHTMLEDLib.AxDHTMLEdit dhtmlPreview;
		private System.Windows.Forms.TabControl tabs;
		private TD.SandBar.MenuButtonItem mnuHelpContextHelp;
		private TD.SandBar.MenuButtonItem mnuHelpSearch;
		private TD.SandBar.MenuButtonItem mnuHelpContents;
		private TD.SandBar.MenuBarItem    mnuHelp;
		private Compona.SourceCode.SyntaxDocument syntaxDocument1;
		public  Compona.Windows.Forms.SyntaxBoxControl txtSource;
		private System.ComponentModel.IContainer components;

		public fMarkupEditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Every change in the source editor copies its text into Source and recounts words, so
			// Source stays current while that tab is in use.
			txtSource.Document.Change += new System.EventHandler(this.txtSource_TextChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fMarkupEditorForm));
			this.sandBarManager = new TD.SandBar.SandBarManager();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.tbWordCount = new TD.SandBar.ToolBar();
			this.lblWordCount = new TD.SandBar.LabelItem();
			this.tbFormatting = new TD.SandBar.ToolBar();
			this.cmdColor = new TD.SandBar.ButtonItem();
			this.mnuFormatChangeColor = new TD.SandBar.MenuButtonItem();
			this.dmnuFont = new TD.SandBar.DropDownMenuItem();
			this.dmnuFontSerif = new TD.SandBar.MenuButtonItem();
			this.dmnuFontSansserif = new TD.SandBar.MenuButtonItem();
			this.dmnuFontCursive = new TD.SandBar.MenuButtonItem();
			this.dmnuFontFantasy = new TD.SandBar.MenuButtonItem();
			this.dmnuFontMonospace = new TD.SandBar.MenuButtonItem();
			this.dmnuSize = new TD.SandBar.DropDownMenuItem();
			this.dmnuSize1 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize2 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize3 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize4 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize5 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize6 = new TD.SandBar.MenuButtonItem();
			this.dmnuSize7 = new TD.SandBar.MenuButtonItem();
			this.cmdFormatLink = new TD.SandBar.ButtonItem();
			this.mnuFormatLink = new TD.SandBar.MenuButtonItem();
			this.cmdBold = new TD.SandBar.ButtonItem();
			this.mnuFormatBold = new TD.SandBar.MenuButtonItem();
			this.cmdItalic = new TD.SandBar.ButtonItem();
			this.mnuFormatItalic = new TD.SandBar.MenuButtonItem();
			this.cmdUnderline = new TD.SandBar.ButtonItem();
			this.mnuFormatUnderline = new TD.SandBar.MenuButtonItem();
			this.cmdAlignLeft = new TD.SandBar.ButtonItem();
			this.mnuFormatAlignLeft = new TD.SandBar.MenuButtonItem();
			this.cmdCenter = new TD.SandBar.ButtonItem();
			this.mnuFormatCenter = new TD.SandBar.MenuButtonItem();
			this.cmdAlignRight = new TD.SandBar.ButtonItem();
			this.mnuFormatAlignRight = new TD.SandBar.MenuButtonItem();
			this.cmdNumbering = new TD.SandBar.ButtonItem();
			this.mnuFormatNumbering = new TD.SandBar.MenuButtonItem();
			this.cmdBullets = new TD.SandBar.ButtonItem();
			this.mnuFormatBullets = new TD.SandBar.MenuButtonItem();
			this.cmdDecreaseIndent = new TD.SandBar.ButtonItem();
			this.mnuFormatDecreaseIndent = new TD.SandBar.MenuButtonItem();
			this.cmdIncreaseIndent = new TD.SandBar.ButtonItem();
			this.mnuFormatIncreaseIndent = new TD.SandBar.MenuButtonItem();
			this.ilMarkup = new System.Windows.Forms.ImageList(this.components);
			this.tbMarkup = new TD.SandBar.ToolBar();
			this.cmdClose = new TD.SandBar.ButtonItem();
			this.mnuFileClose = new TD.SandBar.MenuButtonItem();
			this.cmdCloseNoSave = new TD.SandBar.ButtonItem();
			this.mnuFileCloseNoSave = new TD.SandBar.MenuButtonItem();
			this.cmdCut = new TD.SandBar.ButtonItem();
			this.mnuEditCut = new TD.SandBar.MenuButtonItem();
			this.cmdCopy = new TD.SandBar.ButtonItem();
			this.mnuEditCopy = new TD.SandBar.MenuButtonItem();
			this.cmdPaste = new TD.SandBar.ButtonItem();
			this.mnuEditPaste = new TD.SandBar.MenuButtonItem();
			this.cmdDelete = new TD.SandBar.ButtonItem();
			this.mnuEditDelete = new TD.SandBar.MenuButtonItem();
			this.menuBar = new TD.SandBar.MenuBar();
			this.mnuFile = new TD.SandBar.MenuBarItem();
			this.mnuEdit = new TD.SandBar.MenuBarItem();
			this.mnuEditSelectAll = new TD.SandBar.MenuButtonItem();
			this.mnuFormat = new TD.SandBar.MenuBarItem();
			this.mnuHelp = new TD.SandBar.MenuBarItem();
			this.mnuHelpContextHelp = new TD.SandBar.MenuButtonItem();
			this.mnuHelpContents = new TD.SandBar.MenuButtonItem();
			this.mnuHelpSearch = new TD.SandBar.MenuButtonItem();
			this.timCheckFormatting = new System.Timers.Timer();
			this.cdForeground = new System.Windows.Forms.ColorDialog();
			this.fdFont = new System.Windows.Forms.FontDialog();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dhtmlEdit = new AxDHTMLEDLib.AxDHTMLEdit();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.dhtmlPreview = new AxDHTMLEDLib.AxDHTMLEdit();
			this.ilTabs = new System.Windows.Forms.ImageList(this.components);
			this.syntaxDocument1 = new Compona.SourceCode.SyntaxDocument(this.components);
			this.txtSource = new Compona.Windows.Forms.SyntaxBoxControl();
			this.topSandBarDock.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timCheckFormatting)).BeginInit();
			this.tabs.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dhtmlEdit)).BeginInit();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dhtmlPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// sandBarManager
			// 
			this.sandBarManager.BottomContainer = this.bottomSandBarDock;
			this.sandBarManager.LeftContainer = this.leftSandBarDock;
			this.sandBarManager.OwnerForm = this;
			this.sandBarManager.RightContainer = this.rightSandBarDock;
			this.sandBarManager.TopContainer = this.topSandBarDock;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 510);
			this.bottomSandBarDock.Manager = this.sandBarManager;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(768, 0);
			this.bottomSandBarDock.TabIndex = 2;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 51);
			this.leftSandBarDock.Manager = this.sandBarManager;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 459);
			this.leftSandBarDock.TabIndex = 0;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Location = new System.Drawing.Point(768, 51);
			this.rightSandBarDock.Manager = this.sandBarManager;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 459);
			this.rightSandBarDock.TabIndex = 1;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.tbWordCount,
																						 this.tbFormatting,
																						 this.tbMarkup,
																						 this.menuBar});
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Manager = this.sandBarManager;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(768, 51);
			this.topSandBarDock.TabIndex = 3;
			// 
			// tbWordCount
			// 
			this.tbWordCount.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				   this.lblWordCount});
			this.tbWordCount.Closable = false;
			this.tbWordCount.DockLine = 1;
			this.tbWordCount.DrawActionsButton = false;
			this.tbWordCount.Guid = new System.Guid("bccf186e-71c6-4646-9309-40e3cad3dc29");
			this.tbWordCount.Location = new System.Drawing.Point(632, 25);
			this.tbWordCount.Movable = false;
			this.tbWordCount.Name = "tbWordCount";
			this.tbWordCount.Size = new System.Drawing.Size(136, 26);
			this.tbWordCount.Stretch = true;
			this.tbWordCount.TabIndex = 6;
			this.tbWordCount.Tearable = false;
			this.tbWordCount.Text = "Word Count";
			// 
			// lblWordCount
			// 
			this.lblWordCount.Text = "Word Count";
			this.lblWordCount.ToolTipText = "This is how many words are in this mark-up (excluding HTML).";
			// 
			// tbFormatting
			// 
			this.tbFormatting.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					this.cmdColor,
																					this.dmnuFont,
																					this.dmnuSize,
																					this.cmdFormatLink,
																					this.cmdBold,
																					this.cmdItalic,
																					this.cmdUnderline,
																					this.cmdAlignLeft,
																					this.cmdCenter,
																					this.cmdAlignRight,
																					this.cmdNumbering,
																					this.cmdBullets,
																					this.cmdDecreaseIndent,
																					this.cmdIncreaseIndent});
			this.tbFormatting.Closable = false;
			this.tbFormatting.DockLine = 1;
			this.tbFormatting.Guid = new System.Guid("ad1e3ddc-a380-4e78-92fd-4dc06f49634a");
			this.tbFormatting.ImageList = this.ilMarkup;
			this.tbFormatting.Location = new System.Drawing.Point(238, 25);
			this.tbFormatting.Movable = false;
			this.tbFormatting.Name = "tbFormatting";
			this.tbFormatting.Size = new System.Drawing.Size(392, 26);
			this.tbFormatting.TabIndex = 4;
			this.tbFormatting.Tearable = false;
			this.tbFormatting.Text = "Formatting";
			// 
			// cmdColor
			// 
			this.cmdColor.BuddyMenu = this.mnuFormatChangeColor;
			this.cmdColor.Icon = ((System.Drawing.Icon)(resources.GetObject("cmdColor.Icon")));
			this.cmdColor.ToolTipText = "Change Text Color";
			// 
			// mnuFormatChangeColor
			// 
			this.mnuFormatChangeColor.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFormatChangeColor.Icon")));
			this.mnuFormatChangeColor.Text = "Change Text Color...";
			this.mnuFormatChangeColor.Activate += new System.EventHandler(this.mnuFormatChangeColor_Activate);
			// 
			// dmnuFont
			// 
			this.dmnuFont.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFont.Icon")));
			this.dmnuFont.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				 this.dmnuFontSerif,
																				 this.dmnuFontSansserif,
																				 this.dmnuFontCursive,
																				 this.dmnuFontFantasy,
																				 this.dmnuFontMonospace});
			this.dmnuFont.Text = "";
			this.dmnuFont.ToolTipText = "Select Font";
			this.dmnuFont.Visible = false;
			// 
			// dmnuFontSerif
			// 
			this.dmnuFontSerif.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFontSerif.Icon")));
			this.dmnuFontSerif.Text = "Serif";
			this.dmnuFontSerif.Activate += new System.EventHandler(this.dmnuFontSerif_Activate);
			// 
			// dmnuFontSansserif
			// 
			this.dmnuFontSansserif.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFontSansserif.Icon")));
			this.dmnuFontSansserif.Text = "Sans-serif";
			this.dmnuFontSansserif.Activate += new System.EventHandler(this.dmnuFontSansserif_Activate);
			// 
			// dmnuFontCursive
			// 
			this.dmnuFontCursive.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFontCursive.Icon")));
			this.dmnuFontCursive.Text = "Cursive";
			this.dmnuFontCursive.Activate += new System.EventHandler(this.dmnuFontCursive_Activate);
			// 
			// dmnuFontFantasy
			// 
			this.dmnuFontFantasy.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFontFantasy.Icon")));
			this.dmnuFontFantasy.Text = "Fantasy";
			this.dmnuFontFantasy.Activate += new System.EventHandler(this.dmnuFontFantasy_Activate);
			// 
			// dmnuFontMonospace
			// 
			this.dmnuFontMonospace.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuFontMonospace.Icon")));
			this.dmnuFontMonospace.Text = "Monospace";
			this.dmnuFontMonospace.Activate += new System.EventHandler(this.dmnuFontMonospace_Activate);
			// 
			// dmnuSize
			// 
			this.dmnuSize.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize.Icon")));
			this.dmnuSize.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				 this.dmnuSize1,
																				 this.dmnuSize2,
																				 this.dmnuSize3,
																				 this.dmnuSize4,
																				 this.dmnuSize5,
																				 this.dmnuSize6,
																				 this.dmnuSize7});
			this.dmnuSize.Text = "";
			this.dmnuSize.ToolTipText = "Select Font Size";
			this.dmnuSize.Visible = false;
			// 
			// dmnuSize1
			// 
			this.dmnuSize1.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize1.Icon")));
			this.dmnuSize1.Text = "1 - Smallest";
			this.dmnuSize1.Activate += new System.EventHandler(this.dmnuSize1_Activate);
			// 
			// dmnuSize2
			// 
			this.dmnuSize2.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize2.Icon")));
			this.dmnuSize2.Text = "2 - Smaller";
			this.dmnuSize2.Activate += new System.EventHandler(this.dmnuSize2_Activate);
			// 
			// dmnuSize3
			// 
			this.dmnuSize3.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize3.Icon")));
			this.dmnuSize3.Text = "3 - Small";
			this.dmnuSize3.Activate += new System.EventHandler(this.dmnuSize3_Activate);
			// 
			// dmnuSize4
			// 
			this.dmnuSize4.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize4.Icon")));
			this.dmnuSize4.Text = "4 - Medium";
			this.dmnuSize4.Activate += new System.EventHandler(this.dmnuSize4_Activate);
			// 
			// dmnuSize5
			// 
			this.dmnuSize5.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize5.Icon")));
			this.dmnuSize5.Text = "5 - Large";
			this.dmnuSize5.Activate += new System.EventHandler(this.dmnuSize5_Activate);
			// 
			// dmnuSize6
			// 
			this.dmnuSize6.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize6.Icon")));
			this.dmnuSize6.Text = "6 - Larger";
			this.dmnuSize6.Activate += new System.EventHandler(this.dmnuSize6_Activate);
			// 
			// dmnuSize7
			// 
			this.dmnuSize7.Icon = ((System.Drawing.Icon)(resources.GetObject("dmnuSize7.Icon")));
			this.dmnuSize7.Text = "7 - Largest";
			this.dmnuSize7.Activate += new System.EventHandler(this.dmnuSize7_Activate);
			// 
			// cmdFormatLink
			// 
			this.cmdFormatLink.BeginGroup = true;
			this.cmdFormatLink.BuddyMenu = this.mnuFormatLink;
			this.cmdFormatLink.Icon = ((System.Drawing.Icon)(resources.GetObject("cmdFormatLink.Icon")));
			this.cmdFormatLink.ToolTipText = "Change Hyperlink";
			// 
			// mnuFormatLink
			// 
			this.mnuFormatLink.BeginGroup = true;
			this.mnuFormatLink.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFormatLink.Icon")));
			this.mnuFormatLink.Text = "Change Hyperlink...";
			this.mnuFormatLink.Activate += new System.EventHandler(this.mnuFormatLink_Activate);
			// 
			// cmdBold
			// 
			this.cmdBold.BeginGroup = true;
			this.cmdBold.BuddyMenu = this.mnuFormatBold;
			this.cmdBold.ImageIndex = 0;
			this.cmdBold.ToolTipText = "Bold";
			// 
			// mnuFormatBold
			// 
			this.mnuFormatBold.BeginGroup = true;
			this.mnuFormatBold.ImageIndex = 0;
			this.mnuFormatBold.Text = "&Bold              Ctrl+B";
			this.mnuFormatBold.Activate += new System.EventHandler(this.mnuFormatBold_Activate);
			// 
			// cmdItalic
			// 
			this.cmdItalic.BuddyMenu = this.mnuFormatItalic;
			this.cmdItalic.ImageIndex = 1;
			this.cmdItalic.ToolTipText = "Italic";
			// 
			// mnuFormatItalic
			// 
			this.mnuFormatItalic.ImageIndex = 1;
			this.mnuFormatItalic.Text = "&Italic              Ctrl+I";
			this.mnuFormatItalic.Activate += new System.EventHandler(this.mnuFormatItalic_Activate);
			// 
			// cmdUnderline
			// 
			this.cmdUnderline.BuddyMenu = this.mnuFormatUnderline;
			this.cmdUnderline.ImageIndex = 2;
			this.cmdUnderline.ToolTipText = "Underline";
			// 
			// mnuFormatUnderline
			// 
			this.mnuFormatUnderline.ImageIndex = 2;
			this.mnuFormatUnderline.Text = "&Underline      Ctrl+U";
			this.mnuFormatUnderline.Activate += new System.EventHandler(this.mnuFormatUnderline_Activate);
			// 
			// cmdAlignLeft
			// 
			this.cmdAlignLeft.BeginGroup = true;
			this.cmdAlignLeft.BuddyMenu = this.mnuFormatAlignLeft;
			this.cmdAlignLeft.ImageIndex = 3;
			this.cmdAlignLeft.ToolTipText = "Align Left";
			// 
			// mnuFormatAlignLeft
			// 
			this.mnuFormatAlignLeft.BeginGroup = true;
			this.mnuFormatAlignLeft.ImageIndex = 3;
			this.mnuFormatAlignLeft.Text = "Align Left";
			this.mnuFormatAlignLeft.Activate += new System.EventHandler(this.mnuFormatAlignLeft_Activate);
			// 
			// cmdCenter
			// 
			this.cmdCenter.BuddyMenu = this.mnuFormatCenter;
			this.cmdCenter.ImageIndex = 4;
			this.cmdCenter.ToolTipText = "Center";
			// 
			// mnuFormatCenter
			// 
			this.mnuFormatCenter.ImageIndex = 4;
			this.mnuFormatCenter.Text = "Center";
			this.mnuFormatCenter.Activate += new System.EventHandler(this.mnuFormatCenter_Activate);
			// 
			// cmdAlignRight
			// 
			this.cmdAlignRight.BuddyMenu = this.mnuFormatAlignRight;
			this.cmdAlignRight.ImageIndex = 5;
			this.cmdAlignRight.ToolTipText = "Align Right";
			// 
			// mnuFormatAlignRight
			// 
			this.mnuFormatAlignRight.ImageIndex = 5;
			this.mnuFormatAlignRight.Text = "Align Right";
			this.mnuFormatAlignRight.Activate += new System.EventHandler(this.mnuFormatAlignRight_Activate);
			// 
			// cmdNumbering
			// 
			this.cmdNumbering.BeginGroup = true;
			this.cmdNumbering.BuddyMenu = this.mnuFormatNumbering;
			this.cmdNumbering.ImageIndex = 6;
			this.cmdNumbering.ToolTipText = "Numbering";
			// 
			// mnuFormatNumbering
			// 
			this.mnuFormatNumbering.BeginGroup = true;
			this.mnuFormatNumbering.ImageIndex = 6;
			this.mnuFormatNumbering.Text = "Numbering";
			this.mnuFormatNumbering.Activate += new System.EventHandler(this.mnuFormatNumbering_Activate);
			// 
			// cmdBullets
			// 
			this.cmdBullets.BuddyMenu = this.mnuFormatBullets;
			this.cmdBullets.ImageIndex = 7;
			this.cmdBullets.ToolTipText = "Bullets";
			// 
			// mnuFormatBullets
			// 
			this.mnuFormatBullets.ImageIndex = 7;
			this.mnuFormatBullets.Text = "Bullets";
			this.mnuFormatBullets.Activate += new System.EventHandler(this.mnuFormatBullets_Activate);
			// 
			// cmdDecreaseIndent
			// 
			this.cmdDecreaseIndent.BuddyMenu = this.mnuFormatDecreaseIndent;
			this.cmdDecreaseIndent.ImageIndex = 8;
			this.cmdDecreaseIndent.ToolTipText = "Decrease Indent";
			// 
			// mnuFormatDecreaseIndent
			// 
			this.mnuFormatDecreaseIndent.ImageIndex = 8;
			this.mnuFormatDecreaseIndent.Text = "Decrease Indent";
			this.mnuFormatDecreaseIndent.Activate += new System.EventHandler(this.mnuFormatDecreaseIndent_Activate);
			// 
			// cmdIncreaseIndent
			// 
			this.cmdIncreaseIndent.BuddyMenu = this.mnuFormatIncreaseIndent;
			this.cmdIncreaseIndent.ImageIndex = 9;
			this.cmdIncreaseIndent.ToolTipText = "Increase Indent";
			// 
			// mnuFormatIncreaseIndent
			// 
			this.mnuFormatIncreaseIndent.ImageIndex = 9;
			this.mnuFormatIncreaseIndent.Text = "Increase Indent";
			this.mnuFormatIncreaseIndent.Activate += new System.EventHandler(this.mnuFormatIncreaseIndent_Activate);
			// 
			// ilMarkup
			// 
			this.ilMarkup.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilMarkup.ImageSize = new System.Drawing.Size(16, 16);
			this.ilMarkup.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMarkup.ImageStream")));
			this.ilMarkup.TransparentColor = System.Drawing.Color.Silver;
			// 
			// tbMarkup
			// 
			this.tbMarkup.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.cmdClose,
																				this.cmdCloseNoSave,
																				this.cmdCut,
																				this.cmdCopy,
																				this.cmdPaste,
																				this.cmdDelete});
			this.tbMarkup.Closable = false;
			this.tbMarkup.DockLine = 1;
			this.tbMarkup.Guid = new System.Guid("329322a1-7581-4533-9a6d-dc16e82357c7");
			this.tbMarkup.ImageList = this.ilMarkup;
			this.tbMarkup.Location = new System.Drawing.Point(2, 25);
			this.tbMarkup.Movable = false;
			this.tbMarkup.Name = "tbMarkup";
			this.tbMarkup.Size = new System.Drawing.Size(234, 26);
			this.tbMarkup.TabIndex = 3;
			this.tbMarkup.Tearable = false;
			this.tbMarkup.Text = "Mark-up";
			// 
			// cmdClose
			// 
			this.cmdClose.BuddyMenu = this.mnuFileClose;
			this.cmdClose.ImageIndex = 12;
			this.cmdClose.Text = "Save";
			this.cmdClose.ToolTipText = "Close and Make Changes";
			// 
			// mnuFileClose
			// 
			this.mnuFileClose.ImageIndex = 12;
			this.mnuFileClose.Text = "&Close and Make Changes";
			this.mnuFileClose.Activate += new System.EventHandler(this.mnuFileClose_Activate);
			// 
			// cmdCloseNoSave
			// 
			this.cmdCloseNoSave.BuddyMenu = this.mnuFileCloseNoSave;
			this.cmdCloseNoSave.ImageIndex = 13;
			this.cmdCloseNoSave.Text = "Cancel";
			this.cmdCloseNoSave.ToolTipText = "Close Without Making Changes";
			// 
			// mnuFileCloseNoSave
			// 
			this.mnuFileCloseNoSave.ImageIndex = 13;
			this.mnuFileCloseNoSave.Text = "Close &Without Making Changes";
			this.mnuFileCloseNoSave.Activate += new System.EventHandler(this.mnuFileCloseNoSave_Activate);
			// 
			// cmdCut
			// 
			this.cmdCut.BeginGroup = true;
			this.cmdCut.BuddyMenu = this.mnuEditCut;
			this.cmdCut.Icon = ((System.Drawing.Icon)(resources.GetObject("cmdCut.Icon")));
			this.cmdCut.ToolTipText = "Cut";
			// 
			// mnuEditCut
			// 
			this.mnuEditCut.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditCut.Icon")));
			this.mnuEditCut.Text = "Cu&t               Ctrl+X";
			this.mnuEditCut.Activate += new System.EventHandler(this.mnuEditCut_Activate);
			// 
			// cmdCopy
			// 
			this.cmdCopy.BuddyMenu = this.mnuEditCopy;
			this.cmdCopy.ImageIndex = 10;
			this.cmdCopy.ToolTipText = "Copy";
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.ImageIndex = 10;
			this.mnuEditCopy.Text = "&Copy            Ctrl+C";
			this.mnuEditCopy.Activate += new System.EventHandler(this.mnuEditCopy_Activate);
			// 
			// cmdPaste
			// 
			this.cmdPaste.BuddyMenu = this.mnuEditPaste;
			this.cmdPaste.ImageIndex = 11;
			this.cmdPaste.ToolTipText = "Paste";
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.ImageIndex = 11;
			this.mnuEditPaste.Text = "&Paste            Ctrl+V";
			this.mnuEditPaste.Activate += new System.EventHandler(this.mnuEditPaste_Activate);
			// 
			// cmdDelete
			// 
			this.cmdDelete.BuddyMenu = this.mnuEditDelete;
			this.cmdDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("cmdDelete.Icon")));
			this.cmdDelete.ToolTipText = "Delete";
			// 
			// mnuEditDelete
			// 
			this.mnuEditDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditDelete.Icon")));
			this.mnuEditDelete.Text = "&Delete               Del";
			this.mnuEditDelete.Activate += new System.EventHandler(this.mnuEditDelete_Activate);
			// 
			// menuBar
			// 
			this.menuBar.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																			   this.mnuFile,
																			   this.mnuEdit,
																			   this.mnuFormat,
																			   this.mnuHelp});
			this.menuBar.Guid = new System.Guid("b7faa9b9-2584-4bfd-b5dc-f4e74366d5cb");
			this.menuBar.ImageList = this.ilMarkup;
			this.menuBar.Location = new System.Drawing.Point(2, 0);
			this.menuBar.Movable = false;
			this.menuBar.Name = "menuBar";
			this.menuBar.Size = new System.Drawing.Size(766, 25);
			this.menuBar.TabIndex = 0;
			this.menuBar.Tearable = false;
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mnuFileClose,
																				this.mnuFileCloseNoSave});
			this.mnuFile.Text = "&File";
			// 
			// mnuEdit
			// 
			this.mnuEdit.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mnuEditCut,
																				this.mnuEditCopy,
																				this.mnuEditPaste,
																				this.mnuEditDelete,
																				this.mnuEditSelectAll});
			this.mnuEdit.Text = "&Edit";
			// 
			// mnuEditSelectAll
			// 
			this.mnuEditSelectAll.BeginGroup = true;
			this.mnuEditSelectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditSelectAll.Icon")));
			this.mnuEditSelectAll.Text = "Select &All      Ctrl+A";
			this.mnuEditSelectAll.Activate += new System.EventHandler(this.mnuEditSelectAll_Activate);
			// 
			// mnuFormat
			// 
			this.mnuFormat.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				  this.mnuFormatChangeColor,
																				  this.mnuFormatLink,
																				  this.mnuFormatBold,
																				  this.mnuFormatItalic,
																				  this.mnuFormatUnderline,
																				  this.mnuFormatAlignLeft,
																				  this.mnuFormatCenter,
																				  this.mnuFormatAlignRight,
																				  this.mnuFormatNumbering,
																				  this.mnuFormatBullets,
																				  this.mnuFormatDecreaseIndent,
																				  this.mnuFormatIncreaseIndent});
			this.mnuFormat.Text = "Format";
			// 
			// mnuHelp
			// 
			this.mnuHelp.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mnuHelpContextHelp,
																				this.mnuHelpContents,
																				this.mnuHelpSearch});
			this.mnuHelp.Text = "&Help";
			// 
			// mnuHelpContextHelp
			// 
			this.mnuHelpContextHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuHelpContextHelp.Icon")));
			this.mnuHelpContextHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpContextHelp.Text = "Context Help...";
			this.mnuHelpContextHelp.Activate += new System.EventHandler(this.mnuHelpContextHelp_Activate);
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.BeginGroup = true;
			this.mnuHelpContents.ImageIndex = 14;
			this.mnuHelpContents.Shortcut = ((System.Windows.Forms.Shortcut)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
			this.mnuHelpContents.Text = "&Contents...";
			this.mnuHelpContents.Activate += new System.EventHandler(this.mnuHelpContents_Activate);
			// 
			// mnuHelpSearch
			// 
			this.mnuHelpSearch.ImageIndex = 16;
			this.mnuHelpSearch.Shortcut = ((System.Windows.Forms.Shortcut)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F3)));
			this.mnuHelpSearch.Text = "&Search...";
			this.mnuHelpSearch.Activate += new System.EventHandler(this.mnuHelpSearch_Activate);
			// 
			// timCheckFormatting
			// 
			this.timCheckFormatting.SynchronizingObject = this;
			this.timCheckFormatting.Elapsed += new System.Timers.ElapsedEventHandler(this.timCheckFormatting_Elapsed);
			// 
			// cdForeground
			// 
			this.cdForeground.AnyColor = true;
			this.cdForeground.FullOpen = true;
			// 
			// tabs
			// 
			this.tabs.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.tabPage1,
																			   this.tabPage2,
																			   this.tabPage3});
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.HotTrack = true;
			this.tabs.ImageList = this.ilTabs;
			this.tabs.Location = new System.Drawing.Point(0, 51);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(768, 459);
			this.tabs.TabIndex = 10;
			this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.txtSource});
			this.tabPage1.ImageIndex = 0;
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(760, 432);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Source Code";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.dhtmlEdit});
			this.tabPage2.ImageIndex = 1;
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(760, 432);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "WYSIWYG Editor";
			// 
			// dhtmlEdit
			// 
			this.dhtmlEdit.ContainingControl = this;
			this.dhtmlEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dhtmlEdit.Enabled = true;
			this.dhtmlEdit.Name = "dhtmlEdit";
			this.dhtmlEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dhtmlEdit.OcxState")));
			this.dhtmlEdit.Size = new System.Drawing.Size(760, 432);
			this.dhtmlEdit.TabIndex = 8;
			this.dhtmlEdit.onkeydown += new System.EventHandler(this.dhtmlEdit_onkeydown);
			this.dhtmlEdit.onclick += new System.EventHandler(this.dhtmlEdit_onclick);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.dhtmlPreview});
			this.tabPage3.ImageIndex = 2;
			this.tabPage3.Location = new System.Drawing.Point(4, 23);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(760, 432);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Browser Preview";
			// 
			// dhtmlPreview
			// 
			this.dhtmlPreview.ContainingControl = this;
			this.dhtmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dhtmlPreview.Enabled = true;
			this.dhtmlPreview.Name = "dhtmlPreview";
			this.dhtmlPreview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dhtmlPreview.OcxState")));
			this.dhtmlPreview.Size = new System.Drawing.Size(760, 432);
			this.dhtmlPreview.TabIndex = 9;
			// 
			// ilTabs
			// 
			this.ilTabs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilTabs.ImageSize = new System.Drawing.Size(16, 16);
			this.ilTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabs.ImageStream")));
			this.ilTabs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// txtSource
			// 
			this.txtSource.ActiveView = Compona.Windows.Forms.ActiveView.BottomRight;
			this.txtSource.AutoListPosition = null;
			this.txtSource.AutoListSelectedText = "";
			this.txtSource.AutoListVisible = false;
			this.txtSource.BackColor = System.Drawing.Color.White;
			this.txtSource.BorderStyle = Compona.Windows.Forms.BorderStyle.None;
			this.txtSource.CopyAsRTF = false;
			this.txtSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSource.Document = this.syntaxDocument1;
			this.txtSource.FontName = "Courier new";
			this.txtSource.InfoTipCount = 1;
			this.txtSource.InfoTipPosition = null;
			this.txtSource.InfoTipSelectedIndex = 0;
			this.txtSource.InfoTipVisible = false;
			this.txtSource.LockCursorUpdate = false;
			this.txtSource.Name = "txtSource";
			this.txtSource.ShowScopeIndicator = false;
			this.txtSource.Size = new System.Drawing.Size(760, 432);
			this.txtSource.SmoothScroll = false;
			this.txtSource.SplitviewH = -4;
			this.txtSource.SplitviewV = -4;
			this.txtSource.TabGuideColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(243)), ((System.Byte)(234)));
			this.txtSource.TabIndex = 8;
			this.txtSource.Text = "syntaxBoxControl1";
			this.txtSource.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
			// 
			// syntaxDocument1
			// 
			this.syntaxDocument1.Lines = new string[] {
														  ""};
			this.syntaxDocument1.MaxUndoBufferSize = 1000;
			this.syntaxDocument1.Modified = false;
			this.syntaxDocument1.UndoStep = 0;
			// 
			// fMarkupEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(768, 510);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabs,
																		  this.leftSandBarDock,
																		  this.rightSandBarDock,
																		  this.bottomSandBarDock,
																		  this.topSandBarDock});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "fMarkupEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Markup Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fMarkupEditorForm_Closing);
			this.Load += new System.EventHandler(this.fMarkupEditorForm_Load);
			this.Activated += new System.EventHandler(this.fMarkupEditorForm_Activated);
			this.topSandBarDock.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timCheckFormatting)).EndInit();
			this.tabs.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dhtmlEdit)).EndInit();
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dhtmlPreview)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Accepts the edit: DialogResult OK marks the result, then the window state is stored and
		/// the form is hidden.
		/// </summary>
		private void mnuFileClose_Activate(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;

			// A minimized state is not stored, so a restored editor never opens minimized.
			if (this.WindowState != FormWindowState.Minimized)
			{
				fMain.settings.EditorMarkupWindowState = this.WindowState;
			}

			// Returning to Normal first means the Top, Left, Width and Height that SaveState reads
			// are the normal-window bounds, not maximized ones.
			if (this.WindowState != FormWindowState.Normal)
				this.WindowState = FormWindowState.Normal;

			this.Hide();
		}

		/// <summary>
		/// Same steps as mnuFileClose_Activate but with DialogResult Cancel.
		/// </summary>
		private void mnuFileCloseNoSave_Activate(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;

			if (this.WindowState != FormWindowState.Minimized)
			{
				fMain.settings.EditorMarkupWindowState = this.WindowState;
			}

			if (this.WindowState != FormWindowState.Normal)
				this.WindowState = FormWindowState.Normal;

			this.Hide();
		}

		private void mnuEditDelete_Activate(object sender, System.EventArgs e)
		{
			// Edit commands are sent as keystrokes, so they act on whichever view has the keyboard
			// focus.
			SendKeys.Send("{delete}");
		}

		private void mnuEditSelectAll_Activate(object sender, System.EventArgs e)
		{
			SendKeys.Send("^a");
		}

		/// <summary>
		/// Applies the stored layout; each saved value is used only when it is not null, and
		/// int.Parse throws if a stored number is not a valid integer.
		/// </summary>
		public void SetupDocuments()
		{
			// The highlighting rules are loaded from syntax.syn in the executable's folder.
			this.txtSource.Document.SyntaxFile = (new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath)).DirectoryName + "\\syntax.syn";

			if (fMain.settings.EditorMarkupTop != null)
			{
				// Manual start position is needed, or CenterParent would override the restored Top
				// and Left.
				this.StartPosition = FormStartPosition.Manual;
				this.Top = int.Parse(fMain.settings.EditorMarkupTop);
			}
			if (fMain.settings.EditorMarkupLeft != null)
			{
				this.Left = int.Parse(fMain.settings.EditorMarkupLeft);
			}
			if (fMain.settings.EditorMarkupWidth != null)
			{
				// Auto-scaling is turned off before the saved width is applied, so scaling does
				// not resize the restored bounds.
				this.AutoScaleMode = AutoScaleMode.None;
				this.Width = int.Parse(fMain.settings.EditorMarkupWidth);
			}
			if (fMain.settings.EditorMarkupHeight != null)
			{
				this.Height = int.Parse(fMain.settings.EditorMarkupHeight);
			}
			this.WindowState = fMain.settings.EditorMarkupWindowState;

			if (fMain.settings.EditorMarkupUIState != null)
			{
				// The saved toolbar layout is applied before the four bars are forced visible, so
				// a layout that hid one of them cannot leave it hidden.
				this.sandBarManager.SetLayout(fMain.settings.EditorMarkupUIState);
			}
			this.menuBar.Visible		= true;
			this.tbMarkup.Visible		= true;
			this.tbFormatting.Visible	= true;
			this.tbWordCount.Visible	= true;

			// Called by hand so the current tab is loaded from Source and the format menu is
			// enabled or disabled to match.
			this.tabs_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Stores the toolbar layout and bounds as strings, in the form SetupDocuments parses back
		/// with int.Parse.
		/// </summary>
		public void SaveState()
		{
			fMain.settings.EditorMarkupUIState	= this.sandBarManager.GetLayout(true);
			fMain.settings.EditorMarkupTop		= this.Top.ToString();
			fMain.settings.EditorMarkupLeft		= this.Left.ToString();
			fMain.settings.EditorMarkupWidth	= this.Width.ToString();
			fMain.settings.EditorMarkupHeight	= this.Height.ToString();
			// The tab is saved by its caption ("Source Code", "WYSIWYG Editor", "Browser
			// Preview"), which the Load handler compares against.
			fMain.settings.EditorMarkupTab		= this.tabs.SelectedTab.Text;
		}

		// called when this dialog closes
		private void fMarkupEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Source is pulled out of the WYSIWYG control before the state is saved; this reads
			// only if that tab is still selected.
			this.RefreshFromEditor();
			this.SaveState();
		}

		private void txtSource_TextChanged(object sender, System.EventArgs e)
		{
			this.Source = this.txtSource.Document.Text;
			this.WordCount();
		}

		private void docMan_MouseDown(object sender, MouseEventArgs e)
		{
			// Delegates to RefreshFromEditor, which does nothing unless the WYSIWYG tab is
			// selected.
			RefreshFromEditor();
		}

		/// <summary>
		/// Copies the body of the WYSIWYG document back into Source, trimming its wrapper text;
		/// used only while tab 1 is selected.
		/// </summary>
		private void RefreshFromEditor()
		{
			if (this.tabs.SelectedIndex == 1)
			{
				try
				{
					this.Source = this.dhtmlEdit.DocumentHTML;
					// Keeps everything after "<BODY>" (six characters). For
					// "...<BODY>\r\n<P>Hi</P></BODY></HTML>\r\n" this leaves
					// "\r\n<P>Hi</P></BODY></HTML>\r\n".
					this.Source = this.Source.Substring(this.Source.IndexOf("<BODY>", 0, this.Source.Length)+6);
					// Drops the last 16 characters; "</BODY></HTML>\r\n" is 7 + 7 + 2 = 16, so the
					// example becomes "\r\n<P>Hi</P>". Text shorter than 16 throws, and the catch
					// below keeps Source as it was at that point.
					this.Source = this.Source.Substring(0, this.Source.Length-16);
					// A leftover "</" from a closing tag that did not fit the 16-character cut is
					// removed.
					if (this.Source.Length >= 2 && this.Source.Substring(this.Source.Length-2) == "</")
					{
						this.Source = this.Source.Substring(0, this.Source.Length-2);
					}
					// Leading and trailing line breaks are removed; the example ends as
					// "<P>Hi</P>".
					if (this.Source.Length >= 2 && this.Source.Substring(0,2) == "\r\n")
					{
						this.Source = this.Source.Substring(2, this.Source.Length-2);
					}
					if (this.Source.Length >= 2 && this.Source.Substring(this.Source.Length-2) == "\r\n")
					{
						this.Source = this.Source.Substring(0, this.Source.Length-2);
					}
					// A body holding only an empty paragraph, such as "<P> &nbsp;</P>", counts as
					// no markup at all.
					if (this.Source.Replace(" ","") == "<P>&nbsp;</P>")
					{
						this.Source = "";
					}
					// Collapses each run of blank lines into one line break, e.g. "a\r\n\r\n\r\nb"
					// becomes "a\r\nb".
					this.Source = System.Text.RegularExpressions.Regex.Replace(this.Source, "\\r?\\n\\s*\\n", "\r\n");
				}
				catch
				{
					// exceptions are normal here
				}
			}
		}

		//Cut
		private void mnuEditCut_Activate(object sender, System.EventArgs e)
		{
			SendKeys.Send("^x");
		}

		//Copy
		private void mnuEditCopy_Activate(object sender, System.EventArgs e)
		{
			SendKeys.Send("^c");
		}

		//Paste
		private void mnuEditPaste_Activate(object sender, System.EventArgs e)
		{
			SendKeys.Send("^v");
		}

		/// <summary>
		/// Runs a formatting command on the WYSIWYG document without a value.
		/// </summary>
		private void DOM(string command)
		{
			this.DOM(command, null);
		}

		private void DOM(string command, object value)
		{
			// The false argument asks for no user interface from the control; afterwards
			// CheckFormatting refreshes the menu checks and pulls the new markup into Source.
			this.dhtmlEdit.DOM.execCommand(command, false, value);
			this.CheckFormatting();
		}

		private void mnuFormatBold_Activate(object sender, System.EventArgs e)
		{
			this.DOM("Bold");
		}

		private void mnuFormatItalic_Activate(object sender, System.EventArgs e)
		{
			this.DOM("Italic");
		}

		private void mnuFormatUnderline_Activate(object sender, System.EventArgs e)
		{
			this.DOM("Underline");
		}

		private void mnuFormatAlignLeft_Activate(object sender, System.EventArgs e)
		{
			this.DOM("JustifyLeft");
		}

		private void mnuFormatCenter_Activate(object sender, System.EventArgs e)
		{
			this.DOM("JustifyCenter");
		}

		private void mnuFormatAlignRight_Activate(object sender, System.EventArgs e)
		{
			this.DOM("JustifyRight");
		}

		private void mnuFormatNumbering_Activate(object sender, System.EventArgs e)
		{
			this.DOM("InsertOrderedList");
		}

		private void mnuFormatBullets_Activate(object sender, System.EventArgs e)
		{
			this.DOM("InsertUnorderedList");
		}

		private void mnuFormatDecreaseIndent_Activate(object sender, System.EventArgs e)
		{
			this.DOM("Outdent");
		}

		private void mnuFormatIncreaseIndent_Activate(object sender, System.EventArgs e)
		{
			this.DOM("Indent");
		}

		/// <summary>
		/// Unboxes the command state as a bool; used for on/off states such as Bold or
		/// JustifyCenter.
		/// </summary>
		private bool GetValue(string command)
		{
			return (bool) this.dhtmlEdit.DOM.queryCommandValue(command);
		}

		private int GetNumericValue(string command)
		{
			// Any failure to read a number, such as a mixed or empty selection, gives 0.
			try
			{return (int) this.dhtmlEdit.DOM.queryCommandValue(command);}catch{return 0;}
		}

		private string GetStringValue(string command)
		{
			return this.dhtmlEdit.DOM.queryCommandValue(command).ToString();
		}

		/// <summary>
		/// Mirrors the formatting at the WYSIWYG cursor into the menu and toolbar, then syncs
		/// Source and the word count.
		/// </summary>
		private void CheckFormatting()
		{
			this.mnuFormatBold.Checked			= GetValue("Bold");
			this.mnuFormatItalic.Checked		= GetValue("Italic");
			this.mnuFormatUnderline.Checked		= GetValue("Underline");

			// & binds tighter than |, so Align Left is checked when left justification is reported
			// or when neither center nor right is; plain text therefore shows as left-aligned.
			this.mnuFormatAlignLeft.Checked		= GetValue("JustifyLeft") | !GetValue("JustifyCenter") & !GetValue("JustifyRight");
			this.mnuFormatCenter.Checked		= GetValue("JustifyCenter");
			this.mnuFormatAlignRight.Checked	= GetValue("JustifyRight");

			this.mnuFormatNumbering.Checked		= GetValue("InsertOrderedList");
			this.mnuFormatBullets.Checked		= GetValue("InsertUnorderedList");

			// The number is read as a Win32 color value; a failed read gives 0, which is black.
			this.cdForeground.Color				= System.Drawing.ColorTranslator.FromWin32(this.GetNumericValue("ForeColor"));
			string c = this.cdForeground.Color.ToKnownColor().ToString();
			// ToKnownColor returns 0 for a color with no name, and that enum value prints as "0";
			// such colors are shown as HTML hex text, named colors by their name.
			if (c == "0")
				this.cmdColor.Text = System.Drawing.ColorTranslator.ToHtml(this.cdForeground.Color);
			else
				this.cmdColor.Text = c;

			this.dmnuFont.Text = this.GetStringValue("FontName");

			// Only sizes "1" to "7" change the label; any other reported size leaves the previous
			// text in place.
			switch (this.GetStringValue("FontSize"))
			{
				case "1":
					this.dmnuSize.Text = "1 - Smallest";
					break;
				case "2":
					this.dmnuSize.Text = "2 - Smaller";
					break;
				case "3":
					this.dmnuSize.Text = "3 - Small";
					break;
				case "4":
					this.dmnuSize.Text = "4 - Medium";
					break;
				case "5":
					this.dmnuSize.Text = "5 - Large";
					break;
				case "6":
					this.dmnuSize.Text = "6 - Larger";
					break;
				case "7":
					this.dmnuSize.Text = "7 - Largest";
					break;
			}

			// This call is what keeps Source current while the WYSIWYG tab is in use.
			this.RefreshFromEditor();
			this.WordCount();
		}

		/// <summary>
		/// Counts words in Source as space-separated runs after tags are removed, and shows the
		/// total in the toolbar label.
		/// </summary>
		private void WordCount()
		{
			System.Text.RegularExpressions.Regex r;
			string old;

			// Remove every tag, so only text is counted. Entities such as &nbsp; stay in and can
			// count as words.
			r = new System.Text.RegularExpressions.Regex("<[^>]*>",System.Text.RegularExpressions.RegexOptions.IgnoreCase|System.Text.RegularExpressions.RegexOptions.CultureInvariant);
			string w = r.Replace(this.Source,"");
			// Only CRLF breaks and spaces separate words; a tab or a lone "\n" does not.
			w = w.Replace("\r\n"," ");

			// Replaces double spaces until nothing changes, so any run of spaces ends up as one.
			do
			{
				old = w;
				w = w.Replace("  "," ");
			}
			while (old != w);
			w = w.Trim();

			long total = 0;
			if (w.Length > 0)
			{
				for (int i = 0; i < w.Length; i++)
				{
					if (w[i] == ' ')
						total++;
				}
				// n single spaces separate n + 1 words: "<b>Hello</b>  big\r\nworld" becomes
				// "Hello big world", with 2 spaces and 3 words. Empty text stays at 0.
				total++;
			}

			this.lblWordCount.Text = "Word Count: " + total.ToString();
		}

		private void dhtmlEdit_onclick(object sender, System.EventArgs e)
		{
			this.CheckFormatting();
		}

		/// <summary>
		/// One-shot pause: a keystroke starts the timer, and when it fires it stops itself before
		/// checking, so a run of keys leads to checks only after gaps in typing.
		/// </summary>
		private void timCheckFormatting_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// SynchronizingObject is the form, so this runs on the UI thread and may touch the
			// controls.
			this.timCheckFormatting.Enabled = false;
			this.CheckFormatting();
		}

		private void dhtmlEdit_onkeydown(object sender, System.EventArgs e)
		{
			// The check is delayed, so it does not run on every key.
			this.timCheckFormatting.Enabled = true;
		}

		private void mnuFormatChangeColor_Activate(object sender, System.EventArgs e)
		{
			// The dialog starts at the color CheckFormatting last read; the choice is sent as an
			// HTML hex string.
			if (this.cdForeground.ShowDialog(this) == DialogResult.OK)
			{
				this.DOM("ForeColor", System.Drawing.ColorTranslator.ToHtml(this.cdForeground.Color));
			}
		}

		/// <summary>
		/// Sets a font family on the selection; the menu passes CSS generic family names.
		/// </summary>
		private void FontName(string name)
		{
			this.DOM("FontName", name);
		}

		private void dmnuFontSerif_Activate(object sender, System.EventArgs e)
		{
			this.FontName("serif");
		}

		private void dmnuFontSansserif_Activate(object sender, System.EventArgs e)
		{
			this.FontName("sans-serif");
		}

		private void dmnuFontCursive_Activate(object sender, System.EventArgs e)
		{
			this.FontName("cursive");
		}

		private void dmnuFontFantasy_Activate(object sender, System.EventArgs e)
		{
			this.FontName("fantasy");
		}

		private void dmnuFontMonospace_Activate(object sender, System.EventArgs e)
		{
			this.FontName("monospace");
		}

		/// <summary>
		/// Sets the HTML size on the 1-to-7 scale, the same scale CheckFormatting reads back.
		/// </summary>
		private void FontSize(int size)
		{
			this.DOM("FontSize", size);
		}

		private void dmnuSize1_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(1);
		}

		private void dmnuSize2_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(2);
		}

		private void dmnuSize3_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(3);
		}

		private void dmnuSize4_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(4);
		}

		private void dmnuSize5_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(5);
		}

		private void dmnuSize6_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(6);
		}

		private void dmnuSize7_Activate(object sender, System.EventArgs e)
		{
			this.FontSize(7);
		}

		private void mnuFormatLink_Activate(object sender, System.EventArgs e)
		{
			this.DOM("CreateLink");
		}

		/// <summary>
		/// Loads Source into the view that just became visible, then enables format commands only
		/// on the WYSIWYG tab. SelectedIndex is already the new tab here, so this does not read the
		/// WYSIWYG view being left; Source holds whatever the last CheckFormatting pulled from it.
		/// </summary>
		private void tabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (this.tabs.SelectedIndex)
			{
				case 0:
					this.txtSource.Document.Text = this.Source;
					break;
				case 1:
					this.dhtmlEdit.DocumentHTML = this.Source;
					break;
				case 2:
					this.dhtmlPreview.DocumentHTML = this.Source;
					break;
			}
			this.mnuFormatChangeColor.Enabled		= (this.tabs.SelectedIndex == 1);
			this.mnuFormatLink.Enabled				= (this.tabs.SelectedIndex == 1);
			this.dmnuFont.Enabled					= (this.tabs.SelectedIndex == 1);
			this.dmnuSize.Enabled					= (this.tabs.SelectedIndex == 1);
			this.mnuFormatBold.Enabled				= (this.tabs.SelectedIndex == 1);
			this.mnuFormatItalic.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatUnderline.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatAlignLeft.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatCenter.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatAlignRight.Enabled		= (this.tabs.SelectedIndex == 1);
			this.mnuFormatNumbering.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatBullets.Enabled			= (this.tabs.SelectedIndex == 1);
			this.mnuFormatDecreaseIndent.Enabled	= (this.tabs.SelectedIndex == 1);
			this.mnuFormatIncreaseIndent.Enabled	= (this.tabs.SelectedIndex == 1);

			// Assignment, not comparison: Editing is set to whether tab 1 is selected, and that
			// value picks the branch.
			if (this.Editing = (this.tabs.SelectedIndex == 1))
			{
				// Pending messages are pumped twice so the control can process the document just
				// assigned before its state is queried.
				Application.DoEvents();
				Application.DoEvents();
				this.CheckFormatting();
			}
			else
			{
				// Outside the WYSIWYG view no format states are shown as checked.
				this.mnuFormatBold.Checked			= false;
				this.mnuFormatItalic.Checked		= false;
				this.mnuFormatUnderline.Checked		= false;
	
				this.mnuFormatAlignLeft.Checked		= false;
				this.mnuFormatCenter.Checked		= false;
				this.mnuFormatAlignRight.Checked	= false;
	
				this.mnuFormatNumbering.Checked		= false;
				this.mnuFormatBullets.Checked		= false;
			}
		}

		/// <summary>
		/// Selects the saved tab by its caption; a saved "Source Code", or any other value, leaves
		/// index 0, and no SelectedIndexChanged fires for it.
		/// </summary>
		private void fMarkupEditorForm_Load(object sender, System.EventArgs e)
		{
			string style = fMain.settings.Style;

			if (fMain.settings.EditorMarkupTab == "WYSIWYG Editor")
			{
				this.tabs.SelectedIndex = 1;
			}
			else if (fMain.settings.EditorMarkupTab == "Browser Preview")
			{
				this.tabs.SelectedIndex = 2;
			}

			// Shows the count for the initial Source before any edit event has fired.
			this.WordCount();

			// update the UI style
			switch (style)
			{
				// Picks the toolbar renderer by style name; an unknown name keeps the manager's
				// default renderer.
				case "Visual Studio 2005":
					this.sandBarManager.Renderer	= new TD.SandBar.WhidbeyRenderer();
					break;

				case "Office 2003":
					this.sandBarManager.Renderer	= new TD.SandBar.Office2003Renderer();
					break;

				case "Office 2002":
					this.sandBarManager.Renderer	= new TD.SandBar.Office2002Renderer();
					break;

				case "Media Player":
					this.sandBarManager.Renderer	= new MediaPlayerRenderer();
					break;
			}
		}

		private void mnuHelpContextHelp_Activate(object sender, System.EventArgs e)
		{
			fMain.HelpTopic("Use the Markup Editor");
		}

		private void mnuHelpContents_Activate(object sender, System.EventArgs e)
		{
			string path;

			// The help file is expected next to the executable; if it is missing, an error box is
			// shown instead.
			path = (new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath)).DirectoryName + "\\Syndication Studio 2004.chm";

			if (System.IO.File.Exists(path))
			{
				Help.ShowHelp(this, path, HelpNavigator.TableOfContents);
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit galtalor.com.", "Help File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void mnuHelpSearch_Activate(object sender, System.EventArgs e)
		{
			string path;

			path = (new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath)).DirectoryName + "\\Syndication Studio 2004.chm";

			if (System.IO.File.Exists(path))
			{
				// Opens the help file's search for the given keyword.
				Help.ShowHelp(this, path, HelpNavigator.Find, "solution");
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit galtalor.com.", "Help File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void fMarkupEditorForm_Activated(object sender, System.EventArgs e)
		{
			// Each time the form is activated, the source editor is reloaded from Source; this
			// also raises the change event, which recounts words.
			this.txtSource.Document.Text = this.Source;
		}
	}
}
