namespace Syndication_Studio
{
	public partial class fMain
	{
		// Edit > Find and Replace: the only way to ShowFind(); fMain.cs holds its handler but no field.
		private TD.SandBar.MenuButtonItem mnuEditFind;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.sandBarManager = new TD.SandBar.SandBarManager();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar = new TD.SandBar.MenuBar();
			this.mnuFile = new TD.SandBar.MenuBarItem();
			this.mnuFileNew = new TD.SandBar.MenuButtonItem();
			this.mnuFileNewSolution = new TD.SandBar.MenuButtonItem();
			this.mnuFileNewAtom = new TD.SandBar.MenuButtonItem();
			this.mnuFileNewRSS1 = new TD.SandBar.MenuButtonItem();
			this.mnuFileNewRSS2 = new TD.SandBar.MenuButtonItem();
			this.mnuFileNewOPML = new TD.SandBar.MenuButtonItem();
			this.mnuFileOpen = new TD.SandBar.MenuButtonItem();
			this.mnuFileOpenURL = new TD.SandBar.MenuButtonItem();
			this.mnuFileRecentFeeds = new TD.SandBar.MenuButtonItem();
			this.mnuFileRecentDirectories = new TD.SandBar.MenuButtonItem();
			this.mnuFileRecentSolutions = new TD.SandBar.MenuButtonItem();
			this.mnuFileClose = new TD.SandBar.MenuButtonItem();
			this.mnuFileCloseAll = new TD.SandBar.MenuButtonItem();
			this.mnuFileSave = new TD.SandBar.MenuButtonItem();
			this.mnuFileSaveAs = new TD.SandBar.MenuButtonItem();
			this.mnuFilePreferences = new TD.SandBar.MenuButtonItem();
			this.mnuFileExit = new TD.SandBar.MenuButtonItem();
			this.mnuEdit = new TD.SandBar.MenuBarItem();
			this.mnuEditCut = new TD.SandBar.MenuButtonItem();
			this.mnuEditCopy = new TD.SandBar.MenuButtonItem();
			this.mnuEditPaste = new TD.SandBar.MenuButtonItem();
			this.mnuEditDelete = new TD.SandBar.MenuButtonItem();
			this.mnuEditSelectAll = new TD.SandBar.MenuButtonItem();
			this.mnuEditFind = new TD.SandBar.MenuButtonItem();
			this.mnuEditAtomContent = new TD.SandBar.MenuButtonItem();
			this.mnuView = new TD.SandBar.MenuBarItem();
			this.mnuViewShowToolbar = new TD.SandBar.MenuButtonItem();
			this.mnuViewShowInsertion = new TD.SandBar.MenuButtonItem();
			this.mnuViewShowTools = new TD.SandBar.MenuButtonItem();
			this.mnuViewShowStatusBar = new TD.SandBar.MenuButtonItem();
			this.mnuInsert = new TD.SandBar.MenuBarItem();
			this.mnuInsertNewChannel = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewEntry = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewContent = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewContributor = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewLink = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewCategory = new TD.SandBar.MenuButtonItem();
			this.mnuInsertNewEnclosure = new TD.SandBar.MenuButtonItem();
			this.mnuTools = new TD.SandBar.MenuBarItem();
			this.mnuToolsSpecificationValidator = new TD.SandBar.MenuButtonItem();
			this.mnuToolsConversionWizard = new TD.SandBar.MenuButtonItem();
			this.mnuToolsFTPPublisher = new TD.SandBar.MenuButtonItem();
			this.mnuToolsSolutionPublisher = new TD.SandBar.MenuButtonItem();
			this.mnuToolsDynamicDates = new TD.SandBar.MenuButtonItem();
			this.mnuWindow = new TD.SandBar.MenuBarItem();
			this.mnuWindowCascade = new TD.SandBar.MenuButtonItem();
			this.mnuWindowTileHorizontal = new TD.SandBar.MenuButtonItem();
			this.mnuTileVertical = new TD.SandBar.MenuButtonItem();
			this.mnuHelp = new TD.SandBar.MenuBarItem();
			this.mnuHelpDynamicHelp = new TD.SandBar.MenuButtonItem();
			this.mnuHelpContents = new TD.SandBar.MenuButtonItem();
			this.mnuHelpIndex = new TD.SandBar.MenuButtonItem();
			this.mnuHelpSearch = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTipoftheDay = new TD.SandBar.MenuButtonItem();
			this.cmdHelpOntheWeb = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLor = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorHomepage = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorNews = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorProducts = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorStore = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorSupport = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebGaltaLorDownloads = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebResources = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebResourcesAtomEnabled = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebResourcesFeedValidator = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebResourcesLockergnome = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebFormatSpecs = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebFormatSpecsRSS1 = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebFormatSpecsRSS2 = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebFormatSpecsAtom = new TD.SandBar.MenuButtonItem();
			this.mnuHelpOntheWebFormatSpecsOPML = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupport = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportHomepage = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportFora = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportForaGeneral = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportForaUsability = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportForaFeatureRequests = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportForaSpecifications = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportForaErrorsandBugs = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportEmail = new TD.SandBar.MenuButtonItem();
			this.mnuHelpTechSupportPhone = new TD.SandBar.MenuButtonItem();
			this.mnuHelpCheckforUpdates = new TD.SandBar.MenuButtonItem();
			this.mnuHelpRegister = new TD.SandBar.MenuButtonItem();
			this.mnuHelpAbout = new TD.SandBar.MenuButtonItem();
			this.tbStandard = new TD.SandBar.ToolBar();
			this.dmnuNew = new TD.SandBar.DropDownMenuItem();
			this.dmnuNewSolution = new TD.SandBar.MenuButtonItem();
			this.dmnuNewAtom = new TD.SandBar.MenuButtonItem();
			this.dmnuNewRSS1 = new TD.SandBar.MenuButtonItem();
			this.dmnuNewRSS2 = new TD.SandBar.MenuButtonItem();
			this.dmnuNewOPML = new TD.SandBar.MenuButtonItem();
			this.buttonItem2 = new TD.SandBar.ButtonItem();
			this.cmdOpenURL = new TD.SandBar.ButtonItem();
			this.cmdSave = new TD.SandBar.ButtonItem();
			this.cmdCut = new TD.SandBar.ButtonItem();
			this.cmdCopy = new TD.SandBar.ButtonItem();
			this.cmdPaste = new TD.SandBar.ButtonItem();
			this.tbInsertion = new TD.SandBar.ToolBar();
			this.cmdInsertNewChannel = new TD.SandBar.ButtonItem();
			this.cmdInsertNewEntry = new TD.SandBar.ButtonItem();
			this.cmdDelete = new TD.SandBar.ButtonItem();
			this.cmdInsertNewContent = new TD.SandBar.ButtonItem();
			this.cmdInsertNewContributor = new TD.SandBar.ButtonItem();
			this.cmdInsertNew = new TD.SandBar.ButtonItem();
			this.cmdEditAtomContent = new TD.SandBar.ButtonItem();
			this.cmdInsertNewCategory = new TD.SandBar.ButtonItem();
			this.cmdInsertNewEnclosure = new TD.SandBar.ButtonItem();
			this.tbTools = new TD.SandBar.ToolBar();
			this.cmdSpecificationValidator = new TD.SandBar.ButtonItem();
			this.cmdConversionWizard = new TD.SandBar.ButtonItem();
			this.cmdFTPPublisher = new TD.SandBar.ButtonItem();
			this.cmdToolsSolutionPublisher = new TD.SandBar.ButtonItem();
			this.cmdDynamicDates = new TD.SandBar.ButtonItem();
			this.cmdWindowCascade = new TD.SandBar.ButtonItem();
			this.cmdWindowTileHorizontal = new TD.SandBar.ButtonItem();
			this.cmdWindowTileVertical = new TD.SandBar.ButtonItem();
			this.tbStatus = new TD.SandBar.ToolBar();
			this.lblStatus = new TD.SandBar.LabelItem();
			this.cmOPML = new TD.SandBar.ContextMenuBarItem();
			this.cmOPMLOpenFeed = new TD.SandBar.MenuButtonItem();
			this.cmOPMLOpenHTML = new TD.SandBar.MenuButtonItem();
			this.cmOPMLInsertNewEntry = new TD.SandBar.MenuButtonItem();
			this.cmOPMLCut = new TD.SandBar.MenuButtonItem();
			this.cmOPMLCopy = new TD.SandBar.MenuButtonItem();
			this.cmOPMLPaste = new TD.SandBar.MenuButtonItem();
			this.cmOPMLDeleteEntry = new TD.SandBar.MenuButtonItem();
			this.cmOPMLAlphabetizeChildren = new TD.SandBar.MenuButtonItem();
			this.cmRSS2 = new TD.SandBar.ContextMenuBarItem();
			this.cmRSS2InsertNewEntry = new TD.SandBar.MenuButtonItem();
			this.cmRSS2InsertNewCategory = new TD.SandBar.MenuButtonItem();
			this.cmRSS2InsertNewEnclosure = new TD.SandBar.MenuButtonItem();
			this.cmRSS2Cut = new TD.SandBar.MenuButtonItem();
			this.cmRSS2Copy = new TD.SandBar.MenuButtonItem();
			this.cmRSS2Paste = new TD.SandBar.MenuButtonItem();
			this.cmRSS2Delete = new TD.SandBar.MenuButtonItem();
			this.cmAtom = new TD.SandBar.ContextMenuBarItem();
			this.cmAtomEditContent = new TD.SandBar.MenuButtonItem();
			this.cmAtomCut = new TD.SandBar.MenuButtonItem();
			this.cmAtomCopy = new TD.SandBar.MenuButtonItem();
			this.cmAtomPaste = new TD.SandBar.MenuButtonItem();
			this.cmAtomInsertNewEntry = new TD.SandBar.MenuButtonItem();
			this.cmAtomInsertNewContent = new TD.SandBar.MenuButtonItem();
			this.cmAtomInsertNewContributor = new TD.SandBar.MenuButtonItem();
			this.cmAtomInsertNewLink = new TD.SandBar.MenuButtonItem();
			this.cmAtomDelete = new TD.SandBar.MenuButtonItem();
			this.cmSolution = new TD.SandBar.ContextMenuBarItem();
			this.cmSolutionPublishSolution = new TD.SandBar.MenuButtonItem();
			this.cmSolutionInsertNewChannel = new TD.SandBar.MenuButtonItem();
			this.cmSolutionInsertNewEntry = new TD.SandBar.MenuButtonItem();
			this.cmSolutionCut = new TD.SandBar.MenuButtonItem();
			this.cmSolutionCopy = new TD.SandBar.MenuButtonItem();
			this.cmSolutionPaste = new TD.SandBar.MenuButtonItem();
			this.cmSolutionDelete = new TD.SandBar.MenuButtonItem();
			this.contextMenuBarItem1 = new TD.SandBar.ContextMenuBarItem();
			this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
			this.menuButtonItem2 = new TD.SandBar.MenuButtonItem();
			this.menuButtonItem10 = new TD.SandBar.MenuButtonItem();
			this.ilImages = new System.Windows.Forms.ImageList(this.components);
			this.ofdOpen = new System.Windows.Forms.OpenFileDialog();
			this.sfdSave = new System.Windows.Forms.SaveFileDialog();
			this.topSandBarDock.SuspendLayout();
			this.bottomSandBarDock.SuspendLayout();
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
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 103);
			this.leftSandBarDock.Manager = this.sandBarManager;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 473);
			this.leftSandBarDock.TabIndex = 0;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Location = new System.Drawing.Point(800, 103);
			this.rightSandBarDock.Manager = this.sandBarManager;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 473);
			this.rightSandBarDock.TabIndex = 1;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tbStatus});
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 576);
			this.bottomSandBarDock.Manager = this.sandBarManager;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(800, 24);
			this.bottomSandBarDock.TabIndex = 2;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tbTools,
				this.tbInsertion,
				this.tbStandard,
				this.menuBar});
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.sandBarManager;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(800, 103);
			this.topSandBarDock.TabIndex = 3;
			// 
			// menuBar
			// 
			this.menuBar.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
				this.mnuFile,
				this.mnuEdit,
				this.mnuView,
				this.mnuInsert,
				this.mnuTools,
				this.mnuWindow,
				this.mnuHelp});
			this.menuBar.DockLine = 0;
			this.menuBar.Guid = new System.Guid("dc5d853b-e35e-42d0-b81a-9370d9522a13");
			this.menuBar.ImageList = this.ilImages;
			this.menuBar.Location = new System.Drawing.Point(2, 0);
			this.menuBar.Name = "menuBar";
			this.menuBar.Size = new System.Drawing.Size(798, 25);
			this.menuBar.TabIndex = 0;
			this.menuBar.ExitMenuLoop += new System.EventHandler(this.menuBar_ExitMenuLoop);
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuFileNew,
				this.mnuFileOpen,
				this.mnuFileOpenURL,
				this.mnuFileRecentFeeds,
				this.mnuFileRecentDirectories,
				this.mnuFileRecentSolutions,
				this.mnuFileClose,
				this.mnuFileCloseAll,
				this.mnuFileSave,
				this.mnuFileSaveAs,
				this.mnuFilePreferences,
				this.mnuFileExit});
			this.mnuFile.Text = "&File";
			this.mnuFile.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuFile_BeforePopup);
			// 
			// mnuFileNew
			// 
			this.mnuFileNew.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuFileNewSolution,
				this.mnuFileNewAtom,
				this.mnuFileNewRSS1,
				this.mnuFileNewRSS2,
				this.mnuFileNewOPML});
			this.mnuFileNew.Text = "&New";
			this.mnuFileNew.Select += new System.EventHandler(this.mnuFileNew_Select);
			// 
			// mnuFileNewSolution
			// 
			this.mnuFileNewSolution.Text = "&Solution";
			this.mnuFileNewSolution.Activate += new System.EventHandler(this.mnuFileNewSolution_Activate);
			this.mnuFileNewSolution.Select += new System.EventHandler(this.mnuFileNewSolution_Select);
			// 
			// mnuFileNewAtom
			// 
			this.mnuFileNewAtom.BeginGroup = true;
			this.mnuFileNewAtom.Text = "&Atom Feed";
			this.mnuFileNewAtom.Activate += new System.EventHandler(this.mnuFileNewAtom_Activate);
			this.mnuFileNewAtom.Select += new System.EventHandler(this.mnuFileNewAtom_Select);
			// 
			// mnuFileNewRSS1
			// 
			this.mnuFileNewRSS1.Text = "RSS &1 Channel";
			this.mnuFileNewRSS1.Activate += new System.EventHandler(this.mnuFileNewRSS1_Activate);
			this.mnuFileNewRSS1.Select += new System.EventHandler(this.mnuFileNewRSS1_Select);
			// 
			// mnuFileNewRSS2
			// 
			this.mnuFileNewRSS2.Text = "RSS &2 Channel";
			this.mnuFileNewRSS2.Activate += new System.EventHandler(this.mnuFileNewRSS2_Activate);
			this.mnuFileNewRSS2.Select += new System.EventHandler(this.mnuFileNewRSS2_Select);
			// 
			// mnuFileNewOPML
			// 
			this.mnuFileNewOPML.Text = "&OPML Directory";
			this.mnuFileNewOPML.Activate += new System.EventHandler(this.mnuFileNewOPML_Activate);
			this.mnuFileNewOPML.Select += new System.EventHandler(this.mnuFileNewOPML_Select);
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuFileOpen.Text = "&Open...";
			this.mnuFileOpen.Activate += new System.EventHandler(this.mnuFileOpen_Activate);
			this.mnuFileOpen.Select += new System.EventHandler(this.mnuFileOpen_Select);
			// 
			// mnuFileOpenURL
			// 
			this.mnuFileOpenURL.Text = "Open &URL...";
			this.mnuFileOpenURL.Activate += new System.EventHandler(this.mnuFileOpenURL_Activate);
			this.mnuFileOpenURL.Select += new System.EventHandler(this.mnuFileOpenURL_Select);
			// 
			// mnuFileRecentFeeds
			// 
			this.mnuFileRecentFeeds.BeginGroup = true;
			this.mnuFileRecentFeeds.Text = "Recent &Feeds";
			this.mnuFileRecentFeeds.Select += new System.EventHandler(this.mnuFileRecentFeeds_Select);
			// 
			// mnuFileRecentDirectories
			// 
			this.mnuFileRecentDirectories.Text = "Recent &Directories";
			this.mnuFileRecentDirectories.Select += new System.EventHandler(this.mnuFileRecentDirectories_Select);
			// 
			// mnuFileRecentSolutions
			// 
			this.mnuFileRecentSolutions.Text = "Recent Solu&tions";
			this.mnuFileRecentSolutions.Select += new System.EventHandler(this.mnuFileRecentSolutions_Select);
			// 
			// mnuFileClose
			// 
			this.mnuFileClose.BeginGroup = true;
			this.mnuFileClose.Enabled = false;
			this.mnuFileClose.Text = "&Close";
			this.mnuFileClose.Activate += new System.EventHandler(this.mnuFileClose_Activate);
			this.mnuFileClose.Select += new System.EventHandler(this.mnuFileClose_Select);
			// 
			// mnuFileCloseAll
			// 
			this.mnuFileCloseAll.Enabled = false;
			this.mnuFileCloseAll.Text = "Clos&e All";
			this.mnuFileCloseAll.Activate += new System.EventHandler(this.mnuFileCloseAll_Activate);
			this.mnuFileCloseAll.Select += new System.EventHandler(this.mnuFileCloseAll_Select);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.BeginGroup = true;
			this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuFileSave.Enabled = false;
			this.mnuFileSave.Text = "&Save";
			this.mnuFileSave.Activate += new System.EventHandler(this.mnuFileSave_Activate);
			this.mnuFileSave.Select += new System.EventHandler(this.mnuFileSave_Select);
			// 
			// mnuFileSaveAs
			// 
			this.mnuFileSaveAs.Enabled = false;
			this.mnuFileSaveAs.Text = "Save &As...";
			this.mnuFileSaveAs.Activate += new System.EventHandler(this.mnuFileSaveAs_Activate);
			this.mnuFileSaveAs.Select += new System.EventHandler(this.mnuFileSaveAs_Select);
			// 
			// mnuFilePreferences
			// 
			this.mnuFilePreferences.BeginGroup = true;
			this.mnuFilePreferences.Text = "&Preferences...";
			this.mnuFilePreferences.Activate += new System.EventHandler(this.mnuFilePreferences_Activate);
			this.mnuFilePreferences.Select += new System.EventHandler(this.mnuFilePreferences_Select);
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.BeginGroup = true;
			this.mnuFileExit.Text = "E&xit";
			this.mnuFileExit.Activate += new System.EventHandler(this.mnuFileExit_Activate);
			this.mnuFileExit.Select += new System.EventHandler(this.mnuFileExit_Select);
			// 
			// mnuEdit
			// 
			this.mnuEdit.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuEditCut,
				this.mnuEditCopy,
				this.mnuEditPaste,
				this.mnuEditDelete,
				this.mnuEditSelectAll,
				this.mnuEditFind,
				this.mnuEditAtomContent});
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuEdit_BeforePopup);
			// 
			// mnuEditCut
			// 
			this.mnuEditCut.Enabled = false;
			this.mnuEditCut.Text = "Cu&t";
			this.mnuEditCut.Activate += new System.EventHandler(this.mnuEditCut_Activate);
			this.mnuEditCut.Select += new System.EventHandler(this.mnuEditCut_Select);
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Enabled = false;
			this.mnuEditCopy.Text = "&Copy";
			this.mnuEditCopy.Activate += new System.EventHandler(this.mnuEditCopy_Activate);
			this.mnuEditCopy.Select += new System.EventHandler(this.mnuEditCopy_Select);
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.Enabled = false;
			this.mnuEditPaste.Text = "&Paste";
			this.mnuEditPaste.Activate += new System.EventHandler(this.mnuEditPaste_Activate);
			this.mnuEditPaste.Select += new System.EventHandler(this.mnuEditPaste_Select);
			// 
			// mnuEditDelete
			// 
			this.mnuEditDelete.Enabled = false;
			this.mnuEditDelete.Text = "&Delete";
			this.mnuEditDelete.Activate += new System.EventHandler(this.mnuEditDelete_Activate);
			this.mnuEditDelete.Select += new System.EventHandler(this.mnuEditDelete_Select);
			// 
			// mnuEditSelectAll
			// 
			this.mnuEditSelectAll.BeginGroup = true;
			this.mnuEditSelectAll.Enabled = false;
			this.mnuEditSelectAll.Text = "Select &All";
			this.mnuEditSelectAll.Activate += new System.EventHandler(this.mnuEditSelectAll_Activate);
			this.mnuEditSelectAll.Select += new System.EventHandler(this.mnuEditSelectAll_Select);
			// 
			// mnuEditFind
			// 
			this.mnuEditFind.BeginGroup = true;
			this.mnuEditFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnuEditFind.Text = "&Find and Replace...";
			this.mnuEditFind.Activate += new System.EventHandler(this.mnuEditFind_Activate);
			// 
			// mnuEditAtomContent
			// 
			this.mnuEditAtomContent.BeginGroup = true;
			this.mnuEditAtomContent.Enabled = false;
			this.mnuEditAtomContent.Text = "Edit Atom C&ontent...";
			this.mnuEditAtomContent.Activate += new System.EventHandler(this.mnuEditAtomContent_Activate);
			this.mnuEditAtomContent.Select += new System.EventHandler(this.mnuEditAtomContent_Select);
			// 
			// mnuView
			// 
			this.mnuView.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuViewShowToolbar,
				this.mnuViewShowInsertion,
				this.mnuViewShowTools,
				this.mnuViewShowStatusBar});
			this.mnuView.Text = "&View";
			this.mnuView.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuView_BeforePopup);
			// 
			// mnuViewShowToolbar
			// 
			this.mnuViewShowToolbar.Text = "&Standard Toolbar";
			this.mnuViewShowToolbar.Activate += new System.EventHandler(this.mnuViewShowToolbar_Activate);
			this.mnuViewShowToolbar.Select += new System.EventHandler(this.mnuViewShowToolbar_Select);
			// 
			// mnuViewShowInsertion
			// 
			this.mnuViewShowInsertion.Text = "&Insertion Toolbar";
			this.mnuViewShowInsertion.Activate += new System.EventHandler(this.mnuViewShowInsertion_Activate);
			this.mnuViewShowInsertion.Select += new System.EventHandler(this.mnuViewShowInsertion_Select);
			// 
			// mnuViewShowTools
			// 
			this.mnuViewShowTools.Text = "&Tools Toolbar";
			this.mnuViewShowTools.Activate += new System.EventHandler(this.mnuViewShowTools_Activate);
			this.mnuViewShowTools.Select += new System.EventHandler(this.mnuViewShowTools_Select);
			// 
			// mnuViewShowStatusBar
			// 
			this.mnuViewShowStatusBar.BeginGroup = true;
			this.mnuViewShowStatusBar.Text = "Status &Bar";
			this.mnuViewShowStatusBar.Activate += new System.EventHandler(this.mnuViewShowStatusBar_Activate);
			this.mnuViewShowStatusBar.Select += new System.EventHandler(this.mnuViewShowStatusBar_Select);
			// 
			// mnuInsert
			// 
			this.mnuInsert.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuInsertNewChannel,
				this.mnuInsertNewEntry,
				this.mnuInsertNewContent,
				this.mnuInsertNewContributor,
				this.mnuInsertNewLink,
				this.mnuInsertNewCategory,
				this.mnuInsertNewEnclosure});
			this.mnuInsert.Text = "&Insert";
			this.mnuInsert.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuInsert_BeforePopup);
			// 
			// mnuInsertNewChannel
			// 
			this.mnuInsertNewChannel.Enabled = false;
			this.mnuInsertNewChannel.Text = "New &Channel";
			this.mnuInsertNewChannel.Activate += new System.EventHandler(this.mnuInsertNewChannel_Activate);
			this.mnuInsertNewChannel.Select += new System.EventHandler(this.mnuInsertNewChannel_Select);
			// 
			// mnuInsertNewEntry
			// 
			this.mnuInsertNewEntry.Enabled = false;
			this.mnuInsertNewEntry.Text = "New &Entry";
			this.mnuInsertNewEntry.Activate += new System.EventHandler(this.mnuInsertNewEntry_Activate);
			this.mnuInsertNewEntry.Select += new System.EventHandler(this.mnuInsertNewEntry_Select);
			// 
			// mnuInsertNewContent
			// 
			this.mnuInsertNewContent.BeginGroup = true;
			this.mnuInsertNewContent.Enabled = false;
			this.mnuInsertNewContent.Text = "New Con&tent";
			this.mnuInsertNewContent.Activate += new System.EventHandler(this.mnuInsertNewContent_Activate);
			this.mnuInsertNewContent.Select += new System.EventHandler(this.mnuInsertNewContent_Select);
			// 
			// mnuInsertNewContributor
			// 
			this.mnuInsertNewContributor.Enabled = false;
			this.mnuInsertNewContributor.Text = "New Cont&ributor";
			this.mnuInsertNewContributor.Activate += new System.EventHandler(this.mnuInsertNewContributor_Activate);
			this.mnuInsertNewContributor.Select += new System.EventHandler(this.mnuInsertNewContributor_Select);
			// 
			// mnuInsertNewLink
			// 
			this.mnuInsertNewLink.Enabled = false;
			this.mnuInsertNewLink.Text = "New &Link";
			this.mnuInsertNewLink.Activate += new System.EventHandler(this.mnuInsertNewLink_Activate);
			this.mnuInsertNewLink.Select += new System.EventHandler(this.mnuInsertNewLink_Select);
			// 
			// mnuInsertNewCategory
			// 
			this.mnuInsertNewCategory.BeginGroup = true;
			this.mnuInsertNewCategory.Enabled = false;
			this.mnuInsertNewCategory.Text = "New C&ategory";
			this.mnuInsertNewCategory.Activate += new System.EventHandler(this.mnuInsertNewCategory_Activate);
			this.mnuInsertNewCategory.Select += new System.EventHandler(this.mnuInsertNewCategory_Select);
			// 
			// mnuInsertNewEnclosure
			// 
			this.mnuInsertNewEnclosure.Enabled = false;
			this.mnuInsertNewEnclosure.Text = "New E&nclosure";
			this.mnuInsertNewEnclosure.Activate += new System.EventHandler(this.mnuInsertNewEnclosure_Activate);
			this.mnuInsertNewEnclosure.Select += new System.EventHandler(this.mnuInsertNewEnclosure_Select);
			// 
			// mnuTools
			// 
			this.mnuTools.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuToolsSpecificationValidator,
				this.mnuToolsConversionWizard,
				this.mnuToolsFTPPublisher,
				this.mnuToolsSolutionPublisher,
				this.mnuToolsDynamicDates});
			this.mnuTools.Text = "&Tools";
			this.mnuTools.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuTools_BeforePopup);
			// 
			// mnuToolsSpecificationValidator
			// 
			this.mnuToolsSpecificationValidator.Enabled = false;
			this.mnuToolsSpecificationValidator.Text = "Specification &Validator...";
			this.mnuToolsSpecificationValidator.Activate += new System.EventHandler(this.mnuToolsSpecificationValidator_Activate);
			this.mnuToolsSpecificationValidator.Select += new System.EventHandler(this.mnuToolsSpecificationValidator_Select);
			// 
			// mnuToolsConversionWizard
			// 
			this.mnuToolsConversionWizard.Enabled = false;
			this.mnuToolsConversionWizard.Text = "&Conversion Wizard...";
			this.mnuToolsConversionWizard.Activate += new System.EventHandler(this.mnuToolsConversionWizard_Activate);
			this.mnuToolsConversionWizard.Select += new System.EventHandler(this.mnuToolsConversionWizard_Select);
			// 
			// mnuToolsFTPPublisher
			// 
			this.mnuToolsFTPPublisher.BeginGroup = true;
			this.mnuToolsFTPPublisher.Text = "&FTP Publisher...";
			this.mnuToolsFTPPublisher.Activate += new System.EventHandler(this.mnuToolsFTPPublisher_Activate);
			this.mnuToolsFTPPublisher.Select += new System.EventHandler(this.mnuToolsFTPPublisher_Select);
			// 
			// mnuToolsSolutionPublisher
			// 
			this.mnuToolsSolutionPublisher.Enabled = false;
			this.mnuToolsSolutionPublisher.Text = "&Solution Publisher...";
			this.mnuToolsSolutionPublisher.Activate += new System.EventHandler(this.mnuToolsSolutionPublisher_Activate);
			this.mnuToolsSolutionPublisher.Select += new System.EventHandler(this.mnuToolsSolutionPublisher_Select);
			// 
			// mnuToolsDynamicDates
			// 
			this.mnuToolsDynamicDates.BeginGroup = true;
			this.mnuToolsDynamicDates.Text = "&Dynamic Dates";
			this.mnuToolsDynamicDates.Activate += new System.EventHandler(this.mnuToolsDynamicDates_Activate);
			// 
			// mnuWindow
			// 
			this.mnuWindow.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuWindowCascade,
				this.mnuWindowTileHorizontal,
				this.mnuTileVertical});
			this.mnuWindow.MdiList = true;
			this.mnuWindow.Text = "&Window";
			this.mnuWindow.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuWindow_BeforePopup);
			// 
			// mnuWindowCascade
			// 
			this.mnuWindowCascade.Text = "&Cascade";
			this.mnuWindowCascade.Activate += new System.EventHandler(this.mnuWindowCascade_Activate);
			// 
			// mnuWindowTileHorizontal
			// 
			this.mnuWindowTileHorizontal.Text = "Tile &Horizontally";
			this.mnuWindowTileHorizontal.Activate += new System.EventHandler(this.mnuWindowTileHorizontal_Activate);
			// 
			// mnuTileVertical
			// 
			this.mnuTileVertical.Text = "Tile &Vertically";
			this.mnuTileVertical.Activate += new System.EventHandler(this.mnuTileVertical_Activate);
			// 
			// mnuHelp
			// 
			this.mnuHelp.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpDynamicHelp,
				this.mnuHelpContents,
				this.mnuHelpIndex,
				this.mnuHelpSearch,
				this.mnuHelpTipoftheDay,
				this.cmdHelpOntheWeb,
				this.mnuHelpTechSupport,
				this.mnuHelpCheckforUpdates,
				this.mnuHelpRegister,
				this.mnuHelpAbout});
			this.mnuHelp.Text = "&Help";
			this.mnuHelp.BeforePopup += new TD.SandBar.MenuPopupEventHandler(this.mnuHelp_BeforePopup);
			// 
			// mnuHelpDynamicHelp
			// 
			this.mnuHelpDynamicHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpDynamicHelp.Text = "&Dynamic Help";
			this.mnuHelpDynamicHelp.Activate += new System.EventHandler(this.mnuHelpDynamicHelp_Activate);
			this.mnuHelpDynamicHelp.Select += new System.EventHandler(this.mnuHelpDynamicHelp_Select);
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.BeginGroup = true;
			this.mnuHelpContents.Shortcut = ((System.Windows.Forms.Shortcut)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
			this.mnuHelpContents.Text = "&Contents...";
			this.mnuHelpContents.Activate += new System.EventHandler(this.mnuHelpContents_Activate);
			this.mnuHelpContents.Select += new System.EventHandler(this.mnuHelpContents_Select);
			// 
			// mnuHelpIndex
			// 
			this.mnuHelpIndex.Text = "&Index...";
			this.mnuHelpIndex.Activate += new System.EventHandler(this.mnuHelpIndex_Activate);
			this.mnuHelpIndex.Select += new System.EventHandler(this.mnuHelpIndex_Select);
			// 
			// mnuHelpSearch
			// 
			this.mnuHelpSearch.Shortcut = ((System.Windows.Forms.Shortcut)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F3)));
			this.mnuHelpSearch.Text = "&Search...";
			this.mnuHelpSearch.Activate += new System.EventHandler(this.mnuHelpSearch_Activate);
			this.mnuHelpSearch.Select += new System.EventHandler(this.mnuHelpSearch_Select);
			// 
			// mnuHelpTipoftheDay
			// 
			this.mnuHelpTipoftheDay.BeginGroup = true;
			this.mnuHelpTipoftheDay.Text = "&Tip of the Day...";
			this.mnuHelpTipoftheDay.Activate += new System.EventHandler(this.mnuHelpTipoftheDay_Activate);
			this.mnuHelpTipoftheDay.Select += new System.EventHandler(this.mnuHelpTipoftheDay_Select);
			// 
			// cmdHelpOntheWeb
			// 
			this.cmdHelpOntheWeb.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpOntheWebGaltaLor,
				this.mnuHelpOntheWebResources,
				this.mnuHelpOntheWebFormatSpecs});
			this.cmdHelpOntheWeb.Text = "On the &Web";
			this.cmdHelpOntheWeb.Activate += new System.EventHandler(this.cmdHelpOntheWeb_Activate);
			this.cmdHelpOntheWeb.Select += new System.EventHandler(this.cmdHelpOntheWeb_Select);
			// 
			// mnuHelpOntheWebGaltaLor
			// 
			this.mnuHelpOntheWebGaltaLor.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpOntheWebGaltaLorHomepage,
				this.mnuHelpOntheWebGaltaLorNews,
				this.mnuHelpOntheWebGaltaLorProducts,
				this.mnuHelpOntheWebGaltaLorStore,
				this.mnuHelpOntheWebGaltaLorSupport,
				this.mnuHelpOntheWebGaltaLorDownloads});
			this.mnuHelpOntheWebGaltaLor.Text = "&Larkspur Software";
			this.mnuHelpOntheWebGaltaLor.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLor_Activate);
			this.mnuHelpOntheWebGaltaLor.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLor_Select);
			// 
			// mnuHelpOntheWebGaltaLorHomepage
			// 
			this.mnuHelpOntheWebGaltaLorHomepage.Text = "&Home Page";
			this.mnuHelpOntheWebGaltaLorHomepage.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorHomepage_Activate);
			this.mnuHelpOntheWebGaltaLorHomepage.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorHomepage_Select);
			// 
			// mnuHelpOntheWebGaltaLorNews
			// 
			this.mnuHelpOntheWebGaltaLorNews.Text = "&News";
			this.mnuHelpOntheWebGaltaLorNews.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorNews_Activate);
			this.mnuHelpOntheWebGaltaLorNews.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorNews_Select);
			// 
			// mnuHelpOntheWebGaltaLorProducts
			// 
			this.mnuHelpOntheWebGaltaLorProducts.Text = "&Products";
			this.mnuHelpOntheWebGaltaLorProducts.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorProducts_Activate);
			this.mnuHelpOntheWebGaltaLorProducts.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorProducts_Select);
			// 
			// mnuHelpOntheWebGaltaLorStore
			// 
			this.mnuHelpOntheWebGaltaLorStore.Text = "&Store";
			this.mnuHelpOntheWebGaltaLorStore.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorStore_Activate);
			this.mnuHelpOntheWebGaltaLorStore.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorStore_Select);
			// 
			// mnuHelpOntheWebGaltaLorSupport
			// 
			this.mnuHelpOntheWebGaltaLorSupport.Text = "S&upport";
			this.mnuHelpOntheWebGaltaLorSupport.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorSupport_Activate);
			this.mnuHelpOntheWebGaltaLorSupport.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorSupport_Select);
			// 
			// mnuHelpOntheWebGaltaLorDownloads
			// 
			this.mnuHelpOntheWebGaltaLorDownloads.Text = "&Downloads";
			this.mnuHelpOntheWebGaltaLorDownloads.Activate += new System.EventHandler(this.mnuHelpOntheWebGaltaLorDownloads_Activate);
			this.mnuHelpOntheWebGaltaLorDownloads.Select += new System.EventHandler(this.mnuHelpOntheWebGaltaLorDownloads_Select);
			// 
			// mnuHelpOntheWebResources
			// 
			this.mnuHelpOntheWebResources.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpOntheWebResourcesAtomEnabled,
				this.mnuHelpOntheWebResourcesFeedValidator,
				this.mnuHelpOntheWebResourcesLockergnome});
			this.mnuHelpOntheWebResources.Text = "Syndication &Resources";
			this.mnuHelpOntheWebResources.Select += new System.EventHandler(this.mnuHelpOntheWebResources_Select);
			// 
			// mnuHelpOntheWebResourcesAtomEnabled
			// 
			this.mnuHelpOntheWebResourcesAtomEnabled.Text = "&AtomEnabled.org";
			this.mnuHelpOntheWebResourcesAtomEnabled.Activate += new System.EventHandler(this.mnuHelpOntheWebResourcesAtomEnabled_Activate);
			this.mnuHelpOntheWebResourcesAtomEnabled.Select += new System.EventHandler(this.mnuHelpOntheWebResourcesAtomEnabled_Select);
			// 
			// mnuHelpOntheWebResourcesFeedValidator
			// 
			this.mnuHelpOntheWebResourcesFeedValidator.Text = "&FeedValidator.org";
			this.mnuHelpOntheWebResourcesFeedValidator.Activate += new System.EventHandler(this.mnuHelpOntheWebResourcesFeedValidator_Activate);
			this.mnuHelpOntheWebResourcesFeedValidator.Select += new System.EventHandler(this.mnuHelpOntheWebResourcesFeedValidator_Select);
			// 
			// mnuHelpOntheWebResourcesLockergnome
			// 
			this.mnuHelpOntheWebResourcesLockergnome.Text = "&Lockergnome's RSS Resource";
			this.mnuHelpOntheWebResourcesLockergnome.Activate += new System.EventHandler(this.mnuHelpOntheWebResourcesLockergnome_Activate);
			this.mnuHelpOntheWebResourcesLockergnome.Select += new System.EventHandler(this.mnuHelpOntheWebResourcesLockergnome_Select);
			// 
			// mnuHelpOntheWebFormatSpecs
			// 
			this.mnuHelpOntheWebFormatSpecs.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpOntheWebFormatSpecsRSS1,
				this.mnuHelpOntheWebFormatSpecsRSS2,
				this.mnuHelpOntheWebFormatSpecsAtom,
				this.mnuHelpOntheWebFormatSpecsOPML});
			this.mnuHelpOntheWebFormatSpecs.Text = "Format &Specifications";
			this.mnuHelpOntheWebFormatSpecs.Select += new System.EventHandler(this.mnuHelpOntheWebFormatSpecs_Select);
			// 
			// mnuHelpOntheWebFormatSpecsRSS1
			// 
			this.mnuHelpOntheWebFormatSpecsRSS1.Text = "RSS &1.0";
			this.mnuHelpOntheWebFormatSpecsRSS1.Activate += new System.EventHandler(this.mnuHelpOntheWebFormatSpecsRSS1_Activate);
			// 
			// mnuHelpOntheWebFormatSpecsRSS2
			// 
			this.mnuHelpOntheWebFormatSpecsRSS2.Text = "RSS &2.0";
			this.mnuHelpOntheWebFormatSpecsRSS2.Activate += new System.EventHandler(this.mnuHelpOntheWebFormatSpecsRSS2_Activate);
			// 
			// mnuHelpOntheWebFormatSpecsAtom
			// 
			this.mnuHelpOntheWebFormatSpecsAtom.Text = "&Atom";
			this.mnuHelpOntheWebFormatSpecsAtom.Activate += new System.EventHandler(this.mnuHelpOntheWebFormatSpecsAtom_Activate);
			// 
			// mnuHelpOntheWebFormatSpecsOPML
			// 
			this.mnuHelpOntheWebFormatSpecsOPML.Text = "&OPML";
			this.mnuHelpOntheWebFormatSpecsOPML.Activate += new System.EventHandler(this.mnuHelpOntheWebFormatSpecsOPML_Activate);
			// 
			// mnuHelpTechSupport
			// 
			this.mnuHelpTechSupport.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpTechSupportHomepage,
				this.mnuHelpTechSupportFora,
				this.mnuHelpTechSupportEmail,
				this.mnuHelpTechSupportPhone});
			this.mnuHelpTechSupport.Text = "Technical Su&pport";
			this.mnuHelpTechSupport.Activate += new System.EventHandler(this.mnuHelpTechSupport_Activate);
			this.mnuHelpTechSupport.Select += new System.EventHandler(this.mnuHelpTechSupport_Select);
			// 
			// mnuHelpTechSupportHomepage
			// 
			this.mnuHelpTechSupportHomepage.Text = "Support &Home Page";
			this.mnuHelpTechSupportHomepage.Activate += new System.EventHandler(this.mnuHelpTechSupportHomepage_Activate);
			this.mnuHelpTechSupportHomepage.Select += new System.EventHandler(this.mnuHelpTechSupportHomepage_Select);
			// 
			// mnuHelpTechSupportFora
			// 
			this.mnuHelpTechSupportFora.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.mnuHelpTechSupportForaGeneral,
				this.mnuHelpTechSupportForaUsability,
				this.mnuHelpTechSupportForaFeatureRequests,
				this.mnuHelpTechSupportForaSpecifications,
				this.mnuHelpTechSupportForaErrorsandBugs});
			this.mnuHelpTechSupportFora.Text = "Support &Forums";
			this.mnuHelpTechSupportFora.Select += new System.EventHandler(this.mnuHelpTechSupportFora_Select);
			// 
			// mnuHelpTechSupportForaGeneral
			// 
			this.mnuHelpTechSupportForaGeneral.Text = "&General";
			this.mnuHelpTechSupportForaGeneral.Activate += new System.EventHandler(this.mnuHelpTechSupportForaGeneral_Activate);
			// 
			// mnuHelpTechSupportForaUsability
			// 
			this.mnuHelpTechSupportForaUsability.Text = "&Usability";
			this.mnuHelpTechSupportForaUsability.Activate += new System.EventHandler(this.mnuHelpTechSupportForaUsability_Activate);
			// 
			// mnuHelpTechSupportForaFeatureRequests
			// 
			this.mnuHelpTechSupportForaFeatureRequests.Text = "&Feature Requests";
			this.mnuHelpTechSupportForaFeatureRequests.Activate += new System.EventHandler(this.mnuHelpTechSupportForaFeatureRequests_Activate);
			// 
			// mnuHelpTechSupportForaSpecifications
			// 
			this.mnuHelpTechSupportForaSpecifications.Text = "&Specifications";
			this.mnuHelpTechSupportForaSpecifications.Activate += new System.EventHandler(this.mnuHelpTechSupportForaSpecifications_Activate);
			// 
			// mnuHelpTechSupportForaErrorsandBugs
			// 
			this.mnuHelpTechSupportForaErrorsandBugs.Text = "&Errors and Bugs";
			this.mnuHelpTechSupportForaErrorsandBugs.Activate += new System.EventHandler(this.mnuHelpTechSupportForaErrorsandBugs_Activate);
			// 
			// mnuHelpTechSupportEmail
			// 
			this.mnuHelpTechSupportEmail.Text = "&E-mail...";
			this.mnuHelpTechSupportEmail.Activate += new System.EventHandler(this.mnuHelpTechSupportEmail_Activate);
			this.mnuHelpTechSupportEmail.Select += new System.EventHandler(this.mnuHelpTechSupportEmail_Select);
			// 
			// mnuHelpTechSupportPhone
			// 
			this.mnuHelpTechSupportPhone.Text = "&Telephone...";
			this.mnuHelpTechSupportPhone.Activate += new System.EventHandler(this.mnuHelpTechSupportPhone_Activate);
			this.mnuHelpTechSupportPhone.Select += new System.EventHandler(this.mnuHelpTechSupportPhone_Select);
			// 
			// mnuHelpCheckforUpdates
			// 
			this.mnuHelpCheckforUpdates.BeginGroup = true;
			this.mnuHelpCheckforUpdates.Text = "Check for &Updates...";
			this.mnuHelpCheckforUpdates.Activate += new System.EventHandler(this.mnuHelpCheckforUpdates_Activate_1);
			this.mnuHelpCheckforUpdates.Select += new System.EventHandler(this.mnuHelpCheckforUpdates_Select);
			// 
			// mnuHelpRegister
			// 
			this.mnuHelpRegister.Text = "&Register...";
			this.mnuHelpRegister.Activate += new System.EventHandler(this.mnuHelpRegister_Activate);
			this.mnuHelpRegister.Select += new System.EventHandler(this.mnuHelpRegister_Select);
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.BeginGroup = true;
			this.mnuHelpAbout.Text = "&About Syndication Studio...";
			this.mnuHelpAbout.Activate += new System.EventHandler(this.mnuHelpAbout_Activate);
			this.mnuHelpAbout.Select += new System.EventHandler(this.mnuHelpAbout_Select);
			// 
			// tbStandard
			// 
			this.tbStandard.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
				this.dmnuNew,
				this.buttonItem2,
				this.cmdOpenURL,
				this.cmdSave,
				this.cmdCut,
				this.cmdCopy,
				this.cmdPaste});
			this.tbStandard.DockLine = 1;
			this.tbStandard.Guid = new System.Guid("2adbca28-c068-4486-a9b7-b8782a157fef");
			this.tbStandard.ImageList = this.ilImages;
			this.tbStandard.Location = new System.Drawing.Point(2, 25);
			this.tbStandard.Name = "tbStandard";
			this.tbStandard.Size = new System.Drawing.Size(330, 26);
			this.tbStandard.TabIndex = 1;
			this.tbStandard.Text = "Standard";
			this.tbStandard.ButtonClick += new TD.SandBar.ToolBarItemEventHandler(this.tbStandard_ButtonClick);
			this.tbStandard.VisibleChanged += new System.EventHandler(this.toolBar_VisibleChanged);
			// 
			// dmnuNew
			// 
			this.dmnuNew.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.dmnuNewSolution,
				this.dmnuNewAtom,
				this.dmnuNewRSS1,
				this.dmnuNewRSS2,
				this.dmnuNewOPML});
			this.dmnuNew.Text = "New";
			this.dmnuNew.ToolTipText = "New Document";
			// 
			// dmnuNewSolution
			// 
			this.dmnuNewSolution.Text = "&Solution";
			this.dmnuNewSolution.Activate += new System.EventHandler(this.dmnuNewSolution_Activate);
			// 
			// dmnuNewAtom
			// 
			this.dmnuNewAtom.BeginGroup = true;
			this.dmnuNewAtom.Text = "&Atom Feed";
			this.dmnuNewAtom.Activate += new System.EventHandler(this.dmnuNewAtom_Activate);
			// 
			// dmnuNewRSS1
			// 
			this.dmnuNewRSS1.Text = "RSS &1 Channel";
			this.dmnuNewRSS1.Activate += new System.EventHandler(this.dmnuNewRSS1_Activate);
			// 
			// dmnuNewRSS2
			// 
			this.dmnuNewRSS2.Text = "RSS &2 Channel";
			this.dmnuNewRSS2.Activate += new System.EventHandler(this.dmnuNewRSS2_Activate);
			// 
			// dmnuNewOPML
			// 
			this.dmnuNewOPML.Text = "&OPML Directory";
			this.dmnuNewOPML.Activate += new System.EventHandler(this.dmnuNewOPML_Activate);
			// 
			// buttonItem2
			// 
			this.buttonItem2.BuddyMenu = this.mnuFileOpen;
			this.buttonItem2.Text = "Open";
			this.buttonItem2.ToolTipText = "Open";
			// 
			// cmdOpenURL
			// 
			this.cmdOpenURL.BuddyMenu = this.mnuFileOpenURL;
			this.cmdOpenURL.Text = "Open URL";
			this.cmdOpenURL.ToolTipText = "Open URL";
			// 
			// cmdSave
			// 
			this.cmdSave.BeginGroup = true;
			this.cmdSave.BuddyMenu = this.mnuFileSave;
			this.cmdSave.Text = "Save";
			this.cmdSave.ToolTipText = "Save";
			// 
			// cmdCut
			// 
			this.cmdCut.BeginGroup = true;
			this.cmdCut.BuddyMenu = this.mnuEditCut;
			this.cmdCut.Text = "Cut";
			this.cmdCut.ToolTipText = "Cut";
			// 
			// cmdCopy
			// 
			this.cmdCopy.BuddyMenu = this.mnuEditCopy;
			this.cmdCopy.Text = "Copy";
			this.cmdCopy.ToolTipText = "Copy";
			// 
			// cmdPaste
			// 
			this.cmdPaste.BuddyMenu = this.mnuEditPaste;
			this.cmdPaste.Text = "Paste";
			this.cmdPaste.ToolTipText = "Paste";
			// 
			// tbInsertion
			// 
			this.tbInsertion.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
				this.cmdInsertNewChannel,
				this.cmdInsertNewEntry,
				this.cmdDelete,
				this.cmdInsertNewContent,
				this.cmdInsertNewContributor,
				this.cmdInsertNew,
				this.cmdEditAtomContent,
				this.cmdInsertNewCategory,
				this.cmdInsertNewEnclosure});
			this.tbInsertion.DockLine = 2;
			this.tbInsertion.Guid = new System.Guid("662a1b8d-0cf1-4060-a284-df6705ef30da");
			this.tbInsertion.ImageList = this.ilImages;
			this.tbInsertion.Location = new System.Drawing.Point(2, 51);
			this.tbInsertion.Name = "tbInsertion";
			this.tbInsertion.Size = new System.Drawing.Size(530, 26);
			this.tbInsertion.TabIndex = 2;
			this.tbInsertion.Text = "Insertion";
			// 
			// cmdInsertNewChannel
			// 
			this.cmdInsertNewChannel.BuddyMenu = this.mnuInsertNewChannel;
			this.cmdInsertNewChannel.Text = "Channel";
			this.cmdInsertNewChannel.ToolTipText = "Insert New Channel";
			// 
			// cmdInsertNewEntry
			// 
			this.cmdInsertNewEntry.BuddyMenu = this.mnuInsertNewEntry;
			this.cmdInsertNewEntry.Text = "Entry";
			this.cmdInsertNewEntry.ToolTipText = "Insert New Entry";
			// 
			// cmdDelete
			// 
			this.cmdDelete.BuddyMenu = this.mnuEditDelete;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.ToolTipText = "Delete";
			// 
			// cmdInsertNewContent
			// 
			this.cmdInsertNewContent.BeginGroup = true;
			this.cmdInsertNewContent.BuddyMenu = this.mnuInsertNewContent;
			this.cmdInsertNewContent.Text = "Content";
			this.cmdInsertNewContent.ToolTipText = "Insert New Atom Content";
			// 
			// cmdInsertNewContributor
			// 
			this.cmdInsertNewContributor.BuddyMenu = this.mnuInsertNewContributor;
			this.cmdInsertNewContributor.Text = "Contributor";
			this.cmdInsertNewContributor.ToolTipText = "Insert New Atom Contributor";
			// 
			// cmdInsertNew
			// 
			this.cmdInsertNew.BuddyMenu = this.mnuInsertNewLink;
			this.cmdInsertNew.Text = "Link";
			this.cmdInsertNew.ToolTipText = "Insert New Atom Link";
			// 
			// cmdEditAtomContent
			// 
			this.cmdEditAtomContent.BuddyMenu = this.mnuEditAtomContent;
			this.cmdEditAtomContent.Text = "Edit Content";
			this.cmdEditAtomContent.ToolTipText = "Edit Atom Content";
			// 
			// cmdInsertNewCategory
			// 
			this.cmdInsertNewCategory.BeginGroup = true;
			this.cmdInsertNewCategory.BuddyMenu = this.mnuInsertNewCategory;
			this.cmdInsertNewCategory.Text = "Category";
			this.cmdInsertNewCategory.ToolTipText = "Insert New RSS 2 Category";
			// 
			// cmdInsertNewEnclosure
			// 
			this.cmdInsertNewEnclosure.BuddyMenu = this.mnuInsertNewEnclosure;
			this.cmdInsertNewEnclosure.Text = "Enclosure";
			this.cmdInsertNewEnclosure.ToolTipText = "Insert New RSS 2 Enclosure";
			// 
			// tbTools
			// 
			this.tbTools.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
				this.cmdSpecificationValidator,
				this.cmdConversionWizard,
				this.cmdFTPPublisher,
				this.cmdToolsSolutionPublisher,
				this.cmdDynamicDates,
				this.cmdWindowCascade,
				this.cmdWindowTileHorizontal,
				this.cmdWindowTileVertical});
			this.tbTools.DockLine = 3;
			this.tbTools.Guid = new System.Guid("559f7b7c-acf7-4514-a45c-8c229cd8dbad");
			this.tbTools.ImageList = this.ilImages;
			this.tbTools.Location = new System.Drawing.Point(2, 77);
			this.tbTools.Name = "tbTools";
			this.tbTools.Size = new System.Drawing.Size(440, 26);
			this.tbTools.TabIndex = 3;
			this.tbTools.Text = "Tools";
			// 
			// cmdSpecificationValidator
			// 
			this.cmdSpecificationValidator.BuddyMenu = this.mnuToolsSpecificationValidator;
			this.cmdSpecificationValidator.Text = "Validator";
			this.cmdSpecificationValidator.ToolTipText = "Specification Validator";
			// 
			// cmdConversionWizard
			// 
			this.cmdConversionWizard.BuddyMenu = this.mnuToolsConversionWizard;
			this.cmdConversionWizard.Text = "Convert";
			this.cmdConversionWizard.ToolTipText = "Conversion Wizard";
			// 
			// cmdFTPPublisher
			// 
			this.cmdFTPPublisher.BeginGroup = true;
			this.cmdFTPPublisher.BuddyMenu = this.mnuToolsFTPPublisher;
			this.cmdFTPPublisher.Text = "FTP";
			this.cmdFTPPublisher.ToolTipText = "FTP Publisher";
			// 
			// cmdToolsSolutionPublisher
			// 
			this.cmdToolsSolutionPublisher.BuddyMenu = this.mnuToolsSolutionPublisher;
			this.cmdToolsSolutionPublisher.Text = "Publish";
			this.cmdToolsSolutionPublisher.ToolTipText = "Solution Publisher";
			// 
			// cmdDynamicDates
			// 
			this.cmdDynamicDates.BeginGroup = true;
			this.cmdDynamicDates.BuddyMenu = this.mnuToolsDynamicDates;
			this.cmdDynamicDates.Text = "Dates";
			this.cmdDynamicDates.ToolTipText = "Dynamic Dates";
			// 
			// cmdWindowCascade
			// 
			this.cmdWindowCascade.BeginGroup = true;
			this.cmdWindowCascade.BuddyMenu = this.mnuWindowCascade;
			this.cmdWindowCascade.Text = "Cascade";
			this.cmdWindowCascade.ToolTipText = "Cascade";
			// 
			// cmdWindowTileHorizontal
			// 
			this.cmdWindowTileHorizontal.BuddyMenu = this.mnuWindowTileHorizontal;
			this.cmdWindowTileHorizontal.Text = "Tile H";
			this.cmdWindowTileHorizontal.ToolTipText = "Tile Horizontally";
			// 
			// cmdWindowTileVertical
			// 
			this.cmdWindowTileVertical.BuddyMenu = this.mnuTileVertical;
			this.cmdWindowTileVertical.Text = "Tile V";
			this.cmdWindowTileVertical.ToolTipText = "Tile Vertically";
			// 
			// tbStatus
			// 
			this.tbStatus.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
				this.lblStatus});
			this.tbStatus.Closable = false;
			this.tbStatus.DockLine = 0;
			this.tbStatus.DrawActionsButton = false;
			this.tbStatus.Guid = new System.Guid("512a46bc-51b0-409a-bd70-ebbe93b11b3d");
			this.tbStatus.Location = new System.Drawing.Point(2, 0);
			this.tbStatus.Movable = false;
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.Size = new System.Drawing.Size(798, 24);
			this.tbStatus.Stretch = true;
			this.tbStatus.TabIndex = 4;
			this.tbStatus.Tearable = false;
			this.tbStatus.Text = "Status Bar";
			// 
			// lblStatus
			// 
			this.lblStatus.Text = "Ready";
			// 
			// cmOPML
			// 
			this.cmOPML.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.cmOPMLOpenFeed,
				this.cmOPMLOpenHTML,
				this.cmOPMLInsertNewEntry,
				this.cmOPMLCut,
				this.cmOPMLCopy,
				this.cmOPMLPaste,
				this.cmOPMLDeleteEntry,
				this.cmOPMLAlphabetizeChildren});
			// 
			// cmOPMLOpenFeed
			// 
			this.cmOPMLOpenFeed.Text = "&Open Feed";
			this.cmOPMLOpenFeed.Activate += new System.EventHandler(this.cmOPMLOpenFeed_Activate);
			this.cmOPMLOpenFeed.Select += new System.EventHandler(this.cmOPMLOpenFeed_Select);
			// 
			// cmOPMLOpenHTML
			// 
			this.cmOPMLOpenHTML.Text = "Open &Web Site";
			this.cmOPMLOpenHTML.Activate += new System.EventHandler(this.cmOPMLOpenHTML_Activate);
			this.cmOPMLOpenHTML.Select += new System.EventHandler(this.cmOPMLOpenHTML_Select);
			// 
			// cmOPMLInsertNewEntry
			// 
			this.cmOPMLInsertNewEntry.BeginGroup = true;
			this.cmOPMLInsertNewEntry.Text = "Insert New &Entry";
			this.cmOPMLInsertNewEntry.Activate += new System.EventHandler(this.cmOPMLInsertNewEntry_Activate);
			// 
			// cmOPMLCut
			// 
			this.cmOPMLCut.BeginGroup = true;
			this.cmOPMLCut.Text = "Cu&t";
			this.cmOPMLCut.Activate += new System.EventHandler(this.mnuEditCut_Activate);
			// 
			// cmOPMLCopy
			// 
			this.cmOPMLCopy.Text = "&Copy";
			this.cmOPMLCopy.Activate += new System.EventHandler(this.mnuEditCopy_Activate);
			// 
			// cmOPMLPaste
			// 
			this.cmOPMLPaste.Text = "&Paste";
			this.cmOPMLPaste.Activate += new System.EventHandler(this.mnuEditPaste_Activate);
			// 
			// cmOPMLDeleteEntry
			// 
			this.cmOPMLDeleteEntry.Text = "&Delete";
			this.cmOPMLDeleteEntry.Activate += new System.EventHandler(this.cmOPMLDeleteEntry_Activate);
			// 
			// cmOPMLAlphabetizeChildren
			// 
			this.cmOPMLAlphabetizeChildren.BeginGroup = true;
			this.cmOPMLAlphabetizeChildren.Text = "&Alphabetize Children";
			this.cmOPMLAlphabetizeChildren.Activate += new System.EventHandler(this.cmOPMLAlphabetizeChildren_Activate);
			this.cmOPMLAlphabetizeChildren.Select += new System.EventHandler(this.cmOPMLAlphabetizeChildren_Select);
			// 
			// cmRSS2
			// 
			this.cmRSS2.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.cmRSS2InsertNewEntry,
				this.cmRSS2InsertNewCategory,
				this.cmRSS2InsertNewEnclosure,
				this.cmRSS2Cut,
				this.cmRSS2Copy,
				this.cmRSS2Paste,
				this.cmRSS2Delete});
			// 
			// cmRSS2InsertNewEntry
			// 
			this.cmRSS2InsertNewEntry.Text = "Insert New &Entry";
			this.cmRSS2InsertNewEntry.Activate += new System.EventHandler(this.cmRSS2InsertNewEntry_Activate);
			// 
			// cmRSS2InsertNewCategory
			// 
			this.cmRSS2InsertNewCategory.Text = "Insert New C&ategory";
			this.cmRSS2InsertNewCategory.Activate += new System.EventHandler(this.cmRSS2InsertNewCategory_Activate);
			// 
			// cmRSS2InsertNewEnclosure
			// 
			this.cmRSS2InsertNewEnclosure.Text = "Insert New E&nclosure";
			this.cmRSS2InsertNewEnclosure.Activate += new System.EventHandler(this.cmRSS2InsertNewEnclosure_Activate);
			// 
			// cmRSS2Cut
			// 
			this.cmRSS2Cut.BeginGroup = true;
			this.cmRSS2Cut.Text = "Cu&t";
			this.cmRSS2Cut.Activate += new System.EventHandler(this.mnuEditCut_Activate);
			// 
			// cmRSS2Copy
			// 
			this.cmRSS2Copy.Text = "&Copy";
			this.cmRSS2Copy.Activate += new System.EventHandler(this.mnuEditCopy_Activate);
			// 
			// cmRSS2Paste
			// 
			this.cmRSS2Paste.Text = "&Paste";
			this.cmRSS2Paste.Activate += new System.EventHandler(this.mnuEditPaste_Activate);
			// 
			// cmRSS2Delete
			// 
			this.cmRSS2Delete.BeginGroup = true;
			this.cmRSS2Delete.Text = "&Delete";
			this.cmRSS2Delete.Activate += new System.EventHandler(this.cmRSS2Delete_Activate);
			// 
			// cmAtom
			// 
			this.cmAtom.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.cmAtomEditContent,
				this.cmAtomCut,
				this.cmAtomCopy,
				this.cmAtomPaste,
				this.cmAtomInsertNewEntry,
				this.cmAtomInsertNewContent,
				this.cmAtomInsertNewContributor,
				this.cmAtomInsertNewLink,
				this.cmAtomDelete});
			// 
			// cmAtomEditContent
			// 
			this.cmAtomEditContent.Text = "&Edit Content...";
			this.cmAtomEditContent.Activate += new System.EventHandler(this.cmAtomEditContent_Activate);
			// 
			// cmAtomCut
			// 
			this.cmAtomCut.Text = "Cu&t";
			this.cmAtomCut.Activate += new System.EventHandler(this.mnuEditCut_Activate);
			// 
			// cmAtomCopy
			// 
			this.cmAtomCopy.Text = "&Copy";
			this.cmAtomCopy.Activate += new System.EventHandler(this.mnuEditCopy_Activate);
			// 
			// cmAtomPaste
			// 
			this.cmAtomPaste.Text = "&Paste";
			this.cmAtomPaste.Activate += new System.EventHandler(this.mnuEditPaste_Activate);
			// 
			// cmAtomInsertNewEntry
			// 
			this.cmAtomInsertNewEntry.BeginGroup = true;
			this.cmAtomInsertNewEntry.Text = "Insert New E&ntry";
			this.cmAtomInsertNewEntry.Activate += new System.EventHandler(this.cmAtomInsertNewEntry_Activate);
			// 
			// cmAtomInsertNewContent
			// 
			this.cmAtomInsertNewContent.Text = "Insert New C&ontent";
			this.cmAtomInsertNewContent.Activate += new System.EventHandler(this.cmAtomInsertNewContent_Activate);
			// 
			// cmAtomInsertNewContributor
			// 
			this.cmAtomInsertNewContributor.Text = "Insert New Cont&ributor";
			this.cmAtomInsertNewContributor.Activate += new System.EventHandler(this.cmAtomInsertNewContributor_Activate);
			// 
			// cmAtomInsertNewLink
			// 
			this.cmAtomInsertNewLink.Text = "Insert New &Link";
			this.cmAtomInsertNewLink.Activate += new System.EventHandler(this.cmAtomInsertNewLink_Activate);
			// 
			// cmAtomDelete
			// 
			this.cmAtomDelete.BeginGroup = true;
			this.cmAtomDelete.Text = "&Delete";
			this.cmAtomDelete.Activate += new System.EventHandler(this.cmAtomDelete_Activate);
			// 
			// cmSolution
			// 
			this.cmSolution.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.cmSolutionPublishSolution,
				this.cmSolutionInsertNewChannel,
				this.cmSolutionInsertNewEntry,
				this.cmSolutionCut,
				this.cmSolutionCopy,
				this.cmSolutionPaste,
				this.cmSolutionDelete});
			// 
			// cmSolutionPublishSolution
			// 
			this.cmSolutionPublishSolution.Text = "P&ublish Solution...";
			this.cmSolutionPublishSolution.Activate += new System.EventHandler(this.cmSolutionPublishSolution_Activate);
			// 
			// cmSolutionInsertNewChannel
			// 
			this.cmSolutionInsertNewChannel.BeginGroup = true;
			this.cmSolutionInsertNewChannel.Text = "Insert New C&hannel";
			this.cmSolutionInsertNewChannel.Activate += new System.EventHandler(this.cmSolutionInsertNewChannel_Activate);
			// 
			// cmSolutionInsertNewEntry
			// 
			this.cmSolutionInsertNewEntry.Text = "Insert New &Entry";
			this.cmSolutionInsertNewEntry.Activate += new System.EventHandler(this.cmSolutionInsertNewEntry_Activate);
			// 
			// cmSolutionCut
			// 
			this.cmSolutionCut.BeginGroup = true;
			this.cmSolutionCut.Text = "Cu&t";
			this.cmSolutionCut.Activate += new System.EventHandler(this.cmSolutionCut_Activate);
			// 
			// cmSolutionCopy
			// 
			this.cmSolutionCopy.Text = "&Copy";
			this.cmSolutionCopy.Activate += new System.EventHandler(this.cmSolutionCopy_Activate);
			// 
			// cmSolutionPaste
			// 
			this.cmSolutionPaste.Text = "&Paste";
			this.cmSolutionPaste.Activate += new System.EventHandler(this.cmSolutionPaste_Activate);
			// 
			// cmSolutionDelete
			// 
			this.cmSolutionDelete.BeginGroup = true;
			this.cmSolutionDelete.Text = "&Delete";
			this.cmSolutionDelete.Activate += new System.EventHandler(this.cmSolutionDelete_Activate);
			// 
			// contextMenuBarItem1
			// 
			this.contextMenuBarItem1.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
				this.menuButtonItem1,
				this.menuButtonItem2,
				this.menuButtonItem10});
			// 
			// ilImages
			// 
			this.ilImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilImages.ImageSize = new System.Drawing.Size(16, 16);
			this.ilImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ofdOpen
			// 
			this.ofdOpen.Filter = "All Supported Files|*.sss; *.atom; *.atm; *.rdf; *.rss; *.opml; *.xml|Syndication Studio Solution Files|*.sss|Atom Files|*.atom; *.atm|RSS 1 Files|*.rdf|RSS 2 Files|*.rss|OPML Files|*.opml|XML Files|*.xml|All Files|*.*";
			this.ofdOpen.Title = "Open...";
			// 
			// fMain
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.leftSandBarDock,
				this.rightSandBarDock,
				this.bottomSandBarDock,
				this.topSandBarDock});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.IsMdiContainer = true;
			this.Name = "fMain";
			this.Text = "Syndication Studio";
			this.Load += new System.EventHandler(this.fMain_Load);
			this.Closed += new System.EventHandler(this.fMain_Closed);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.fMain_DragEnter);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.fMain_DragDrop);
			this.topSandBarDock.ResumeLayout(false);
			this.bottomSandBarDock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
