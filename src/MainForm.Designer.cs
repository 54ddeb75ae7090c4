#pragma warning disable 1591

partial class MainForm
{
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.MenuStrip mainMenuStrip;
	private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
	private System.Windows.Forms.ToolStripMenuItem imageMenuItem;
	private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
	private System.Windows.Forms.SplitContainer splitContainer;
	private PictureViewer pictureViewer;
	private System.Windows.Forms.ToolStripMenuItem expandAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem collapseAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem checkAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem uncheckAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem editItemMenuItem;
	private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
	private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
	private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
	private System.Windows.Forms.ToolStripMenuItem dragMode2MenuItem;
	private System.Windows.Forms.ToolStripMenuItem helpTopicsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem changelogMenuItem;
	private System.Windows.Forms.ToolStripMenuItem manualMenuItem;
	private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
	private System.Windows.Forms.ToolStripMenuItem dragMode3MenuItem;
	private System.Windows.Forms.ToolStripMenuItem dragMode1MenuItem;
	private System.Windows.Forms.ToolStripMenuItem zoomMenuItem;
	private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
	private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
	private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
	private System.Windows.Forms.ToolStripMenuItem statusBarMenuItem;
	private System.Windows.Forms.ToolStrip imageToolStrip;
	private System.Windows.Forms.ToolStripButton dragMode2Button;
	private System.Windows.Forms.ToolStripButton dragMode3Button;
	private System.Windows.Forms.ToolStripButton dragMode1Button;
	private System.Windows.Forms.ToolStripButton actualSizeButton;
	private System.Windows.Forms.ToolStripButton zoomToFitButton;
	private System.Windows.Forms.ToolStripButton fitToWidthButton;
	private System.Windows.Forms.ToolStripButton fitToHeightButton;
	private System.Windows.Forms.ToolStripButton rotateLeftButton;
	private System.Windows.Forms.ToolStripButton rotateRightButton;
	private System.Windows.Forms.ToolStripButton flipHorizontalButton;
	private System.Windows.Forms.ToolStripButton flipVerticalButton;
	private ZoomComboBox zoomComboBox;
	private System.Windows.Forms.ToolStripMenuItem openSelectionMenuItem;
	private System.Windows.Forms.ToolStripMenuItem toolbarsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem viewerMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fullScreenMenuItem;
	private System.Windows.Forms.ToolStripButton overviewButton;
	private System.Windows.Forms.ToolStripMenuItem actualSizeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem zoomToFitMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fitToWidthMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fitToHeightMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateLeftMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateRightMenuItem;
	private System.Windows.Forms.ToolStripMenuItem flipHorizontalMenuItem;
	private System.Windows.Forms.ToolStripMenuItem flipVerticalMenuItem;
	private System.Windows.Forms.ToolStripMenuItem overviewMenuItem;
	private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem upMenuItem;
	private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
	private System.Windows.Forms.StatusStrip statusStrip;
	private System.Windows.Forms.ToolStripStatusLabel messageStatusLabel;
	private System.Windows.Forms.ToolStripStatusLabel filterStatusLabel;
	private System.Windows.Forms.ToolStripStatusLabel imageSizeStatusLabel;
	private System.Windows.Forms.ToolStripStatusLabel positionStatusLabel;
	private System.Windows.Forms.ContextMenuStrip itemContextMenu;
	private System.Windows.Forms.ToolStripMenuItem renameContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem deleteContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openSelectionContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem listModeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem detailsModeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
	private System.Windows.Forms.ToolStripMenuItem treeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem connectDriveMenuItem;
	private System.Windows.Forms.ToolStripMenuItem disconnectDriveMenuItem;
	private System.Windows.Forms.ToolStripMenuItem shellMenuItem;
	private System.Windows.Forms.ToolStripMenuItem cutContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem pasteContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem goMenuItem;
	private System.Windows.Forms.ToolStripMenuItem foldersMenuItem;
	private System.Windows.Forms.ToolStripMenuItem goToMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openWithMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openWithContextMenuItem;
	private System.Windows.Forms.ContextMenuStrip openWithContextMenu;
	private System.Windows.Forms.ToolStripSeparator openWithSeparator;
	private System.Windows.Forms.ToolStripMenuItem chooseProgramMenuItem;
	private System.Windows.Forms.ToolStrip mainToolStrip;
	private System.Windows.Forms.ToolStripButton viewerButton;
	private System.Windows.Forms.ToolStripButton fullScreenButton;
	private System.Windows.Forms.ToolStripButton refreshButton;
	private System.Windows.Forms.ToolStripButton stopButton;
	private System.Windows.Forms.ToolStripButton upButton;
	private System.Windows.Forms.ToolStripButton goToButton;
	private System.Windows.Forms.ToolStripButton expandAllButton;
	private System.Windows.Forms.ToolStripButton collapseAllButton;
	private System.Windows.Forms.ToolStripButton checkAllButton;
	private System.Windows.Forms.ToolStripButton uncheckAllButton;
	private System.Windows.Forms.ToolStripButton listModeButton;
	private System.Windows.Forms.ToolStripButton detailsModeButton;
	private System.Windows.Forms.ToolStripButton propertiesButton;
	private System.Windows.Forms.ToolStripButton editItemButton;
	private System.Windows.Forms.ToolStripButton filterButton;
	private System.Windows.Forms.ToolStripButton openSelectionButton;
	private System.Windows.Forms.ToolStripMenuItem editMenuItem;
	private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
	private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
	private System.Windows.Forms.ToolStripMenuItem sendToMenuItem;
	private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
	private System.Windows.Forms.ToolStripMenuItem invertSelectionMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyToMenuItem;
	private System.Windows.Forms.ToolStripMenuItem moveToMenuItem;
	private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
	private System.Windows.Forms.ToolStripMenuItem stopMenuItem;
	private System.Windows.Forms.ToolStripMenuItem sendToContextMenuItem;
	private System.Windows.Forms.ContextMenuStrip shellContextMenu;
	private System.Windows.Forms.ToolStripMenuItem shellContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openPathMenuItem;
	private System.Windows.Forms.ToolStripSeparator shellSeparator;
	private System.Windows.Forms.ToolStripMenuItem ejectMenuItem;
	private System.Windows.Forms.ToolStripMenuItem ejectContextMenuItem;
	private System.Windows.Forms.ToolStripSeparator ejectContextSeparator;
	private System.Windows.Forms.ContextMenuStrip imageContextMenu;
	private System.Windows.Forms.ToolStripMenuItem dragMode1ContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem dragMode2ContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem dragMode3ContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem actualSizeContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem zoomToFitContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fitToWidthContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fitToHeightContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateLeftContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem rotateRightContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem flipHorizontalContextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem flipVerticalContextMenuItem;
	private System.Windows.Forms.ToolStripButton previousButton;
	private System.Windows.Forms.ToolStripButton nextButton;
	private System.Windows.Forms.ToolStripButton previousSiblingButton;
	private System.Windows.Forms.ToolStripButton nextSiblingButton;
	private System.Windows.Forms.ToolStripMenuItem previousMenuItem;
	private System.Windows.Forms.ToolStripMenuItem nextMenuItem;
	private System.Windows.Forms.ToolStripMenuItem previousSiblingMenuItem;
	private System.Windows.Forms.ToolStripMenuItem nextSiblingMenuItem;
	private System.Windows.Forms.ToolStripSeparator shellContextSeparator;
	private System.Windows.Forms.ToolStripContainer toolStripContainer;
	private System.Windows.Forms.ToolStripPanel leftToolStripPanel;
	private System.Windows.Forms.ToolStripPanel rightToolStripPanel;
	private System.Windows.Forms.ToolStripPanel topToolStripPanel;
	private System.Windows.Forms.ToolStripPanel bottomToolStripPanel;
	private System.Windows.Forms.ToolStripContentPanel contentPanel;
	private FileBrowserView fileBrowser;
	private System.Windows.Forms.ToolStripMenuItem drivePropertiesMenuItem;
	private System.Windows.Forms.ToolStripMenuItem drivePropertiesContextMenuItem;
	
	/// <summary>
	/// Disposes resources used by this form.
	/// </summary>
	/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose (bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		
		base.Dispose (disposing);
	}
	
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (MainForm));
		shellContextSeparator = new System.Windows.Forms.ToolStripSeparator();
		ejectContextSeparator = new System.Windows.Forms.ToolStripSeparator();
		treeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		expandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		collapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		checkAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		uncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		listModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		detailsModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		editItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		upMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		statusStrip = new System.Windows.Forms.StatusStrip();
		messageStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
		filterStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
		imageSizeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
		positionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
		splitContainer = new System.Windows.Forms.SplitContainer();
		fileBrowser = new FileBrowserView();
		pictureViewer = new PictureViewer();
		imageContextMenu = new System.Windows.Forms.ContextMenuStrip (components);
		dragMode1ContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		dragMode2ContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		dragMode3ContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		actualSizeContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		zoomToFitContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fitToWidthContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fitToHeightContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		rotateLeftContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		rotateRightContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		flipHorizontalContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		flipVerticalContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		mainMenuStrip = new System.Windows.Forms.MenuStrip();
		fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		shellMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		shellContextMenu = new System.Windows.Forms.ContextMenuStrip (components);
		saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		shellSeparator = new System.Windows.Forms.ToolStripSeparator();
		sendToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		ejectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		drivePropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		copyToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		moveToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		invertSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		stopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		viewerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolbarsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		statusBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		goMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		goToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		previousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		nextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		previousSiblingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		nextSiblingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		foldersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		imageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		dragMode1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
		dragMode2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
		dragMode3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
		zoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		actualSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		zoomToFitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fitToWidthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fitToHeightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		rotateLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		rotateRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		flipHorizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		flipVerticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		overviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		connectDriveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		disconnectDriveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpTopicsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		manualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		changelogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		shellContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		itemContextMenu = new System.Windows.Forms.ContextMenuStrip (components);
		openContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openWithContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		sendToContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		ejectContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		cutContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		copyContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		pasteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		drivePropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		renameContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		deleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openSelectionContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		imageToolStrip = new System.Windows.Forms.ToolStrip();
		dragMode1Button = new System.Windows.Forms.ToolStripButton();
		dragMode2Button = new System.Windows.Forms.ToolStripButton();
		dragMode3Button = new System.Windows.Forms.ToolStripButton();
		zoomComboBox = new ZoomComboBox();
		actualSizeButton = new System.Windows.Forms.ToolStripButton();
		zoomToFitButton = new System.Windows.Forms.ToolStripButton();
		fitToWidthButton = new System.Windows.Forms.ToolStripButton();
		fitToHeightButton = new System.Windows.Forms.ToolStripButton();
		rotateLeftButton = new System.Windows.Forms.ToolStripButton();
		rotateRightButton = new System.Windows.Forms.ToolStripButton();
		flipHorizontalButton = new System.Windows.Forms.ToolStripButton();
		flipVerticalButton = new System.Windows.Forms.ToolStripButton();
		overviewButton = new System.Windows.Forms.ToolStripButton();
		leftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
		rightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
		topToolStripPanel = new System.Windows.Forms.ToolStripPanel();
		bottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
		contentPanel = new System.Windows.Forms.ToolStripContentPanel();
		openWithContextMenu = new System.Windows.Forms.ContextMenuStrip (components);
		openWithSeparator = new System.Windows.Forms.ToolStripSeparator();
		chooseProgramMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		mainToolStrip = new System.Windows.Forms.ToolStrip();
		viewerButton = new System.Windows.Forms.ToolStripButton();
		fullScreenButton = new System.Windows.Forms.ToolStripButton();
		refreshButton = new System.Windows.Forms.ToolStripButton();
		stopButton = new System.Windows.Forms.ToolStripButton();
		expandAllButton = new System.Windows.Forms.ToolStripButton();
		collapseAllButton = new System.Windows.Forms.ToolStripButton();
		checkAllButton = new System.Windows.Forms.ToolStripButton();
		uncheckAllButton = new System.Windows.Forms.ToolStripButton();
		goToButton = new System.Windows.Forms.ToolStripButton();
		upButton = new System.Windows.Forms.ToolStripButton();
		previousButton = new System.Windows.Forms.ToolStripButton();
		nextButton = new System.Windows.Forms.ToolStripButton();
		previousSiblingButton = new System.Windows.Forms.ToolStripButton();
		nextSiblingButton = new System.Windows.Forms.ToolStripButton();
		listModeButton = new System.Windows.Forms.ToolStripButton();
		detailsModeButton = new System.Windows.Forms.ToolStripButton();
		propertiesButton = new System.Windows.Forms.ToolStripButton();
		editItemButton = new System.Windows.Forms.ToolStripButton();
		filterButton = new System.Windows.Forms.ToolStripButton();
		openSelectionButton = new System.Windows.Forms.ToolStripButton();
		toolStripContainer = new System.Windows.Forms.ToolStripContainer();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
		System.Windows.Forms.ToolStripSeparator toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
		statusStrip.SuspendLayout();
		splitContainer.Panel1.SuspendLayout();
		splitContainer.Panel2.SuspendLayout();
		splitContainer.SuspendLayout();
		imageContextMenu.SuspendLayout();
		mainMenuStrip.SuspendLayout();
		shellContextMenu.SuspendLayout();
		itemContextMenu.SuspendLayout();
		imageToolStrip.SuspendLayout();
		openWithContextMenu.SuspendLayout();
		mainToolStrip.SuspendLayout();
		toolStripContainer.BottomToolStripPanel.SuspendLayout();
		toolStripContainer.ContentPanel.SuspendLayout();
		toolStripContainer.TopToolStripPanel.SuspendLayout();
		toolStripContainer.SuspendLayout();
		this.SuspendLayout();
		toolStripSeparator1.Name = ResourceStrings.GetString (102188685);
		toolStripSeparator1.Size = new System.Drawing.Size (177, 6);
		toolStripSeparator2.Name = ResourceStrings.GetString (102188703);
		toolStripSeparator2.Size = new System.Drawing.Size (177, 6);
		toolStripSeparator3.Name = ResourceStrings.GetString (102188713);
		toolStripSeparator3.Size = new System.Drawing.Size (210, 6);
		toolStripSeparator4.Name = ResourceStrings.GetString (102188730);
		toolStripSeparator4.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator5.Name = ResourceStrings.GetString (102188630);
		toolStripSeparator5.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator6.Name = ResourceStrings.GetString (102188642);
		toolStripSeparator6.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator7.Name = ResourceStrings.GetString (102188670);
		toolStripSeparator7.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator8.Name = ResourceStrings.GetString (102188554);
		toolStripSeparator8.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator9.Name = ResourceStrings.GetString (102188582);
		toolStripSeparator9.Size = new System.Drawing.Size (162, 6);
		toolStripSeparator10.Name = ResourceStrings.GetString (102188592);
		toolStripSeparator10.Size = new System.Drawing.Size (162, 6);
		toolStripSeparator11.Name = ResourceStrings.GetString (102188994);
		toolStripSeparator11.Size = new System.Drawing.Size (162, 6);
		toolStripSeparator12.Name = ResourceStrings.GetString (102189020);
		toolStripSeparator12.Size = new System.Drawing.Size (171, 6);
		toolStripSeparator13.Name = ResourceStrings.GetString (102189038);
		toolStripSeparator13.Size = new System.Drawing.Size (171, 6);
		toolStripSeparator14.Name = ResourceStrings.GetString (102189048);
		toolStripSeparator14.Size = new System.Drawing.Size (142, 6);
		toolStripSeparator15.Name = ResourceStrings.GetString (102188951);
		toolStripSeparator15.Size = new System.Drawing.Size (142, 6);
		toolStripSeparator16.Name = ResourceStrings.GetString (102188962);
		toolStripSeparator16.Size = new System.Drawing.Size (142, 6);
		toolStripSeparator17.Name = ResourceStrings.GetString (102188985);
		toolStripSeparator17.Size = new System.Drawing.Size (163, 6);
		toolStripSeparator18.Name = ResourceStrings.GetString (102188885);
		toolStripSeparator18.Size = new System.Drawing.Size (163, 6);
		toolStripSeparator19.Name = ResourceStrings.GetString (102188897);
		toolStripSeparator19.Size = new System.Drawing.Size (163, 6);
		toolStripSeparator20.Name = ResourceStrings.GetString (102188925);
		toolStripSeparator20.Size = new System.Drawing.Size (163, 6);
		toolStripSeparator21.Name = ResourceStrings.GetString (102188809);
		toolStripSeparator21.Size = new System.Drawing.Size (163, 6);
		toolStripSeparator22.Name = ResourceStrings.GetString (102188837);
		toolStripSeparator22.Size = new System.Drawing.Size (177, 6);
		toolStripSeparator23.Name = ResourceStrings.GetString (102188855);
		toolStripSeparator23.Size = new System.Drawing.Size (142, 6);
		toolStripSeparator24.Name = ResourceStrings.GetString (102188226);
		toolStripSeparator24.Size = new System.Drawing.Size (168, 6);
		toolStripSeparator25.Name = ResourceStrings.GetString (102188248);
		toolStripSeparator25.Size = new System.Drawing.Size (210, 6);
		toolStripSeparator26.Name = ResourceStrings.GetString (102188277);
		toolStripSeparator26.Size = new System.Drawing.Size (162, 6);
		toolStripSeparator27.Name = ResourceStrings.GetString (102188167);
		toolStripSeparator27.Size = new System.Drawing.Size (195, 6);
		toolStripSeparator28.Name = ResourceStrings.GetString (102188183);
		toolStripSeparator28.Size = new System.Drawing.Size (168, 6);
		toolStripSeparator29.Name = ResourceStrings.GetString (102188205);
		toolStripSeparator29.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator30.Name = ResourceStrings.GetString (102188216);
		toolStripSeparator30.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator31.Name = ResourceStrings.GetString (102188119);
		toolStripSeparator31.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator32.Name = ResourceStrings.GetString (102188130);
		toolStripSeparator32.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator33.Name = ResourceStrings.GetString (102188153);
		toolStripSeparator33.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator34.Name = ResourceStrings.GetString (102188052);
		toolStripSeparator34.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator35.Name = ResourceStrings.GetString (102188067);
		toolStripSeparator35.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator36.Name = ResourceStrings.GetString (102188094);
		toolStripSeparator36.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator37.Name = ResourceStrings.GetString (102188500);
		toolStripSeparator37.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator38.Name = ResourceStrings.GetString (102188514);
		toolStripSeparator38.Size = new System.Drawing.Size (167, 6);
		toolStripSeparator39.Name = ResourceStrings.GetString (102188540);
		toolStripSeparator39.Size = new System.Drawing.Size (167, 6);
		toolStripSeparator40.Name = ResourceStrings.GetString (102188430);
		toolStripSeparator40.Size = new System.Drawing.Size (168, 6);
		toolStripSeparator41.Name = ResourceStrings.GetString (102188452);
		toolStripSeparator41.Size = new System.Drawing.Size (171, 6);
		toolStripSeparator42.Name = ResourceStrings.GetString (102188470);
		toolStripSeparator42.Size = new System.Drawing.Size (167, 6);
		toolStripSeparator43.Name = ResourceStrings.GetString (102188365);
		toolStripSeparator43.Size = new System.Drawing.Size (167, 6);
		toolStripSeparator44.Name = ResourceStrings.GetString (102188376);
		toolStripSeparator44.Size = new System.Drawing.Size (167, 6);
		toolStripSeparator45.Name = ResourceStrings.GetString (102188407);
		toolStripSeparator45.Size = new System.Drawing.Size (195, 6);
		toolStripSeparator46.Name = ResourceStrings.GetString (102188295);
		toolStripSeparator46.Size = new System.Drawing.Size (195, 6);
		toolStripSeparator47.Name = ResourceStrings.GetString (102188311);
		toolStripSeparator47.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator48.Name = ResourceStrings.GetString (102188322);
		toolStripSeparator48.Size = new System.Drawing.Size (6, 25);
		toolStripSeparator49.Name = ResourceStrings.GetString (102188345);
		toolStripSeparator49.Size = new System.Drawing.Size (162, 6);
		// 
		// shellContextSeparator
		// 
		shellContextSeparator.Name = ResourceStrings.GetString (102187723);
		shellContextSeparator.Size = new System.Drawing.Size (168, 6);
		// 
		// ejectContextSeparator
		// 
		ejectContextSeparator.Name = ResourceStrings.GetString (102187745);
		ejectContextSeparator.Size = new System.Drawing.Size (168, 6);
		// 
		// treeMenuItem
		// 
		treeMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                     	expandAllMenuItem,
		                                     	collapseAllMenuItem,
		                                     	toolStripSeparator14,
		                                     	checkAllMenuItem,
		                                     	uncheckAllMenuItem,
		                                     	toolStripSeparator15,
		                                     	listModeMenuItem,
		                                     	detailsModeMenuItem,
		                                     	toolStripSeparator23,
		                                     	propertiesMenuItem,
		                                     	editItemMenuItem,
		                                     	toolStripSeparator16,
		                                     	filterMenuItem
		                                     });
		treeMenuItem.Name = ResourceStrings.GetString (102187775);
		treeMenuItem.Size = new System.Drawing.Size (77, 20);
		treeMenuItem.Text = ResourceStrings.GetString (102187775);
		// 
		// expandAllMenuItem
		// 
		expandAllMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102187662));
		expandAllMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		expandAllMenuItem.Name = ResourceStrings.GetString (102187681);
		expandAllMenuItem.Size = new System.Drawing.Size (145, 22);
		expandAllMenuItem.Text = ResourceStrings.GetString (102187681);
		expandAllMenuItem.Click += new System.EventHandler (ExpandAllMenuItem_Click);
		// 
		// collapseAllMenuItem
		// 
		collapseAllMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102187698));
		collapseAllMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		collapseAllMenuItem.Name = ResourceStrings.GetString (102187607);
		collapseAllMenuItem.Size = new System.Drawing.Size (145, 22);
		collapseAllMenuItem.Text = ResourceStrings.GetString (102187607);
		collapseAllMenuItem.Click += new System.EventHandler (CollapseAllMenuItem_Click);
		// 
		// checkAllMenuItem
		// 
		checkAllMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102187618));
		checkAllMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		checkAllMenuItem.Name = ResourceStrings.GetString (102187643);
		checkAllMenuItem.Size = new System.Drawing.Size (145, 22);
		checkAllMenuItem.Text = ResourceStrings.GetString (102187643);
		checkAllMenuItem.Click += new System.EventHandler (CheckAllMenuItem_Click);
		// 
		// uncheckAllMenuItem
		// 
		uncheckAllMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102187530));
		uncheckAllMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		uncheckAllMenuItem.Name = ResourceStrings.GetString (102187554);
		uncheckAllMenuItem.Size = new System.Drawing.Size (145, 22);
		uncheckAllMenuItem.Text = ResourceStrings.GetString (102187554);
		uncheckAllMenuItem.Click += new System.EventHandler (UncheckAllMenuItem_Click);
		// 
		// listModeMenuItem
		// 
		listModeMenuItem.Image = CursorResources.ListModeImage();
		listModeMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		listModeMenuItem.Name = ResourceStrings.GetString (102187580);
		listModeMenuItem.Size = new System.Drawing.Size (145, 22);
		listModeMenuItem.Text = ResourceStrings.GetString (102187580);
		listModeMenuItem.Click += new System.EventHandler (ListModeMenuItem_Click);
		// 
		// detailsModeMenuItem
		// 
		detailsModeMenuItem.Image = CursorResources.DetailsModeImage();
		detailsModeMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		detailsModeMenuItem.Name = ResourceStrings.GetString (102187970);
		detailsModeMenuItem.Size = new System.Drawing.Size (145, 22);
		detailsModeMenuItem.Text = ResourceStrings.GetString (102187970);
		detailsModeMenuItem.Click += new System.EventHandler (DetailsModeMenuItem_Click);
		// 
		// propertiesMenuItem
		// 
		propertiesMenuItem.Image = CursorResources.PropertiesImage();
		propertiesMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		propertiesMenuItem.Name = ResourceStrings.GetString (102187997);
		propertiesMenuItem.Size = new System.Drawing.Size (145, 22);
		propertiesMenuItem.Text = ResourceStrings.GetString (102187997);
		propertiesMenuItem.Click += new System.EventHandler (PropertiesMenuItem_Click);
		// 
		// editItemMenuItem
		// 
		editItemMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102188012));
		editItemMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		editItemMenuItem.Name = ResourceStrings.GetString (102188024);
		editItemMenuItem.Size = new System.Drawing.Size (145, 22);
		editItemMenuItem.Text = ResourceStrings.GetString (102188024);
		editItemMenuItem.Click += new System.EventHandler (EditItemMenuItem_Click);
		// 
		// filterMenuItem
		// 
		filterMenuItem.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102187918));
		filterMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		filterMenuItem.Name = ResourceStrings.GetString (102187940);
		filterMenuItem.Size = new System.Drawing.Size (145, 22);
		filterMenuItem.Text = ResourceStrings.GetString (102187940);
		filterMenuItem.Click += new System.EventHandler (FilterMenuItem_Click);
		// 
		// upMenuItem
		// 
		upMenuItem.Image = CursorResources.UpImage();
		upMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		upMenuItem.Name = ResourceStrings.GetString (102187956);
		upMenuItem.Size = new System.Drawing.Size (198, 22);
		upMenuItem.Text = ResourceStrings.GetString (102187956);
		upMenuItem.Click += new System.EventHandler (UpMenuItem_Click);
		// 
		// statusStrip
		// 
		statusStrip.Dock = System.Windows.Forms.DockStyle.None;
		statusStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                            	messageStatusLabel,
		                            	filterStatusLabel,
		                            	imageSizeStatusLabel,
		                            	positionStatusLabel
		                            });
		statusStrip.Location = new System.Drawing.Point (0, 0);
		statusStrip.Name = ResourceStrings.GetString (102187960);
		statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
		statusStrip.Size = new System.Drawing.Size (1016, 22);
		statusStrip.TabIndex = 8;
		// 
		// messageStatusLabel
		// 
		messageStatusLabel.AutoSize = false;
		messageStatusLabel.Margin = new System.Windows.Forms.Padding (0, 3, 2, 0);
		messageStatusLabel.Name = ResourceStrings.GetString (102187850);
		messageStatusLabel.Size = new System.Drawing.Size (779, 19);
		messageStatusLabel.Spring = true;
		messageStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// filterStatusLabel
		// 
		filterStatusLabel.Image = CursorResources.FilterLabelImage();
		filterStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
		filterStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		filterStatusLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
		filterStatusLabel.Margin = new System.Windows.Forms.Padding (0, 3, 2, 0);
		filterStatusLabel.Name = ResourceStrings.GetString (102187866);
		filterStatusLabel.Size = new System.Drawing.Size (14, 19);
		filterStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		filterStatusLabel.DoubleClickEnabled = true;
		filterStatusLabel.DoubleClick += new System.EventHandler (FilterMenuItem_Click);
		// 
		// imageSizeStatusLabel
		// 
		imageSizeStatusLabel.AutoSize = false;
		imageSizeStatusLabel.Image = CursorResources.ImageSizeImage();
		imageSizeStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		imageSizeStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		imageSizeStatusLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
		imageSizeStatusLabel.Margin = new System.Windows.Forms.Padding (0, 3, 2, 0);
		imageSizeStatusLabel.Name = ResourceStrings.GetString (102187882);
		imageSizeStatusLabel.Size = new System.Drawing.Size (100, 19);
		// 
		// positionStatusLabel
		// 
		positionStatusLabel.AutoSize = false;
		positionStatusLabel.Image = CursorResources.PositionImage();
		positionStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		positionStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		positionStatusLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
		positionStatusLabel.Margin = new System.Windows.Forms.Padding (0, 3, 2, 0);
		positionStatusLabel.Name = ResourceStrings.GetString (102187896);
		positionStatusLabel.Size = new System.Drawing.Size (100, 19);
		// 
		// splitContainer
		// 
		splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		splitContainer.Location = new System.Drawing.Point (0, 0);
		splitContainer.Name = ResourceStrings.GetString (102187786);
		splitContainer.Panel1.Controls.Add (fileBrowser);
		splitContainer.Panel1MinSize = 0;
		splitContainer.Panel2.Controls.Add (pictureViewer);
		splitContainer.Panel2MinSize = 0;
		splitContainer.Size = new System.Drawing.Size (1016, 639);
		splitContainer.SplitterDistance = 427;
		splitContainer.TabIndex = 4;
		splitContainer.DoubleClick += new System.EventHandler (SplitContainer_DoubleClick);
		// 
		// fileBrowser
		// 
		fileBrowser.AllowDrop = true;
		fileBrowser.SetCenterContent (false);
		fileBrowser.SetDetailsImageSize (50);
		fileBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
		fileBrowser.SetListImageSize (100);
		fileBrowser.Location = new System.Drawing.Point (0, 0);
		fileBrowser.SetMaxCheckedNodes (100);
		fileBrowser.SetDragMode (0);
		fileBrowser.Name = ResourceStrings.GetString (102187809);
		fileBrowser.SetNodeImageSize (16);
		fileBrowser.SetShowObjectTips (false);
		fileBrowser.SetShowThumbnailsInDetailsMode (false);
		fileBrowser.SetShowThumbnailsInListMode (false);
		fileBrowser.Size = new System.Drawing.Size (427, 639);
		fileBrowser.TabIndex = 0;
		fileBrowser.SetBackColor (System.Drawing.SystemColors.Window);
		fileBrowser.AddFileClicked (new ItemEventHandler (FileBrowser_FileClicked));
		fileBrowser.AddFolderClicked (new ItemEventHandler (FileBrowser_FolderClicked));
		fileBrowser.AddSelectedItemsChanged (new System.EventHandler (FileBrowser_SelectedItemsChanged));
		fileBrowser.AddRefreshEnded (new System.EventHandler (FileBrowser_RefreshEnded));
		fileBrowser.AddFolderChecked (new ItemEventHandler (FileBrowser_FolderChecked));
		fileBrowser.AddFileSelected (new ItemEventHandler (FileBrowser_FileSelected));
		fileBrowser.AddRefreshStarted (new System.EventHandler (FileBrowser_RefreshStarted));
		fileBrowser.AddFolderExpanded (new ItemEventHandler (FileBrowser_FolderExpanded));
		fileBrowser.AddCheckLimitReached (new System.EventHandler (FileBrowser_DirectoryChanged));
		fileBrowser.AddFolderCollapsed (new ItemEventHandler (FileBrowser_FolderCollapsed));
		fileBrowser.AddFolderSelected (new ItemEventHandler (FileBrowser_FolderSelected));
		fileBrowser.AddFolderUnchecked (new ItemEventHandler (FileBrowser_FolderUnchecked));
		fileBrowser.AddItemLoading (new ItemEventHandler (FileBrowser_ItemLoading));
		// 
		// pictureViewer
		// 
		pictureViewer.ContextMenuStrip = imageContextMenu;
		pictureViewer.Dock = System.Windows.Forms.DockStyle.Fill;
		pictureViewer.SetCustomZoom (1f);
		pictureViewer.SetSizeMode (ZoomType.ActualSize);
		pictureViewer.SetPreventEnlarge (true);
		pictureViewer.Location = new System.Drawing.Point (0, 0);
		pictureViewer.SetMaxZoom (16f);
		pictureViewer.SetMinZoom (0.01f);
		pictureViewer.SetDragMode (0);
		pictureViewer.Name = ResourceStrings.GetString (102187827);
		pictureViewer.Size = new System.Drawing.Size (585, 639);
		pictureViewer.TabIndex = 1;
		pictureViewer.SetBackColor (System.Drawing.SystemColors.Window);
		pictureViewer.SetZoom (1f);
		pictureViewer.SetZoomInFactor (2f);
		pictureViewer.SetZoomOutFactor (2f);
		pictureViewer.AddImageMouseMove (new System.Windows.Forms.MouseEventHandler (PictureViewer_ImageMouseMove));
		// 
		// imageContextMenu
		// 
		imageContextMenu.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                 	dragMode1ContextMenuItem,
		                                 	dragMode2ContextMenuItem,
		                                 	dragMode3ContextMenuItem,
		                                 	toolStripSeparator42,
		                                 	actualSizeContextMenuItem,
		                                 	zoomToFitContextMenuItem,
		                                 	fitToWidthContextMenuItem,
		                                 	fitToHeightContextMenuItem,
		                                 	toolStripSeparator43,
		                                 	rotateLeftContextMenuItem,
		                                 	rotateRightContextMenuItem,
		                                 	toolStripSeparator44,
		                                 	flipHorizontalContextMenuItem,
		                                 	flipVerticalContextMenuItem
		                                 });
		imageContextMenu.Name = ResourceStrings.GetString (102187203);
		imageContextMenu.Size = new System.Drawing.Size (171, 264);
		// 
		// dragMode1ContextMenuItem
		// 
		dragMode1ContextMenuItem.Image = CursorResources.DragMode1Image();
		dragMode1ContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode1ContextMenuItem.Name = ResourceStrings.GetString (102187227);
		dragMode1ContextMenuItem.Size = new System.Drawing.Size (170, 22);
		dragMode1ContextMenuItem.Text = ResourceStrings.GetString (102187227);
		dragMode1ContextMenuItem.Click += new System.EventHandler (DragMode1MenuItem_Click);
		// 
		// dragMode2ContextMenuItem
		// 
		dragMode2ContextMenuItem.Image = CursorResources.DragMode2Image();
		dragMode2ContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode2ContextMenuItem.Name = ResourceStrings.GetString (102187241);
		dragMode2ContextMenuItem.Size = new System.Drawing.Size (170, 22);
		dragMode2ContextMenuItem.Text = ResourceStrings.GetString (102187241);
		dragMode2ContextMenuItem.Click += new System.EventHandler (DragMode2MenuItem_Click);
		// 
		// dragMode3ContextMenuItem
		// 
		dragMode3ContextMenuItem.Image = CursorResources.DragMode3Image();
		dragMode3ContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode3ContextMenuItem.Name = ResourceStrings.GetString (102187256);
		dragMode3ContextMenuItem.Size = new System.Drawing.Size (170, 22);
		dragMode3ContextMenuItem.Text = ResourceStrings.GetString (102187256);
		dragMode3ContextMenuItem.Click += new System.EventHandler (DragMode3MenuItem_Click);
		// 
		// actualSizeContextMenuItem
		// 
		actualSizeContextMenuItem.Image = CursorResources.ActualSizeImage();
		actualSizeContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		actualSizeContextMenuItem.Name = ResourceStrings.GetString (102187146);
		actualSizeContextMenuItem.Size = new System.Drawing.Size (170, 22);
		actualSizeContextMenuItem.Text = ResourceStrings.GetString (102187146);
		actualSizeContextMenuItem.Click += new System.EventHandler (ActualSizeMenuItem_Click);
		// 
		// zoomToFitContextMenuItem
		// 
		zoomToFitContextMenuItem.Image = CursorResources.ZoomToFitImage();
		zoomToFitContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		zoomToFitContextMenuItem.Name = ResourceStrings.GetString (102187169);
		zoomToFitContextMenuItem.Size = new System.Drawing.Size (170, 22);
		zoomToFitContextMenuItem.Text = ResourceStrings.GetString (102187169);
		zoomToFitContextMenuItem.Click += new System.EventHandler (ZoomToFitMenuItem_Click);
		// 
		// fitToWidthContextMenuItem
		// 
		fitToWidthContextMenuItem.Image = CursorResources.FitToWidthImage();
		fitToWidthContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		fitToWidthContextMenuItem.Name = ResourceStrings.GetString (102187191);
		fitToWidthContextMenuItem.Size = new System.Drawing.Size (170, 22);
		fitToWidthContextMenuItem.Text = ResourceStrings.GetString (102187191);
		fitToWidthContextMenuItem.Click += new System.EventHandler (FitToWidthMenuItem_Click);
		// 
		// fitToHeightContextMenuItem
		// 
		fitToHeightContextMenuItem.Image = CursorResources.FitToHeightImage();
		fitToHeightContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		fitToHeightContextMenuItem.Name = ResourceStrings.GetString (102187072);
		fitToHeightContextMenuItem.Size = new System.Drawing.Size (170, 22);
		fitToHeightContextMenuItem.Text = ResourceStrings.GetString (102187072);
		fitToHeightContextMenuItem.Click += new System.EventHandler (FitToHeightMenuItem_Click);
		// 
		// rotateLeftContextMenuItem
		// 
		rotateLeftContextMenuItem.Image = CursorResources.RotateLeftImage();
		rotateLeftContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateLeftContextMenuItem.Name = ResourceStrings.GetString (102187100);
		rotateLeftContextMenuItem.Size = new System.Drawing.Size (170, 22);
		rotateLeftContextMenuItem.Text = ResourceStrings.GetString (102187100);
		rotateLeftContextMenuItem.Click += new System.EventHandler (RotateLeftMenuItem_Click);
		// 
		// rotateRightContextMenuItem
		// 
		rotateRightContextMenuItem.Image = CursorResources.RotateRightImage();
		rotateRightContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateRightContextMenuItem.Name = ResourceStrings.GetString (102187115);
		rotateRightContextMenuItem.Size = new System.Drawing.Size (170, 22);
		rotateRightContextMenuItem.Text = ResourceStrings.GetString (102187115);
		rotateRightContextMenuItem.Click += new System.EventHandler (RotateRightMenuItem_Click);
		// 
		// flipHorizontalContextMenuItem
		// 
		flipHorizontalContextMenuItem.Image = CursorResources.FlipHorizontalImage();
		flipHorizontalContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipHorizontalContextMenuItem.Name = ResourceStrings.GetString (102187009);
		flipHorizontalContextMenuItem.Size = new System.Drawing.Size (170, 22);
		flipHorizontalContextMenuItem.Text = ResourceStrings.GetString (102187009);
		flipHorizontalContextMenuItem.Click += new System.EventHandler (FlipHorizontalMenuItem_Click);
		// 
		// flipVerticalContextMenuItem
		// 
		flipVerticalContextMenuItem.Image = CursorResources.FlipVerticalImage();
		flipVerticalContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipVerticalContextMenuItem.Name = ResourceStrings.GetString (102187034);
		flipVerticalContextMenuItem.Size = new System.Drawing.Size (170, 22);
		flipVerticalContextMenuItem.Text = ResourceStrings.GetString (102187034);
		flipVerticalContextMenuItem.Click += new System.EventHandler (FlipVerticalMenuItem_Click);
		// 
		// mainMenuStrip
		// 
		mainMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
		mainMenuStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                              	fileMenuItem,
		                              	editMenuItem,
		                              	viewMenuItem,
		                              	goMenuItem,
		                              	treeMenuItem,
		                              	imageMenuItem,
		                              	toolsMenuItem,
		                              	helpMenuItem
		                              });
		mainMenuStrip.Location = new System.Drawing.Point (0, 0);
		mainMenuStrip.Name = ResourceStrings.GetString (102187069);
		mainMenuStrip.Padding = new System.Windows.Forms.Padding (6, 2, 2, 2);
		mainMenuStrip.Size = new System.Drawing.Size (1016, 24);
		mainMenuStrip.TabIndex = 2;
		// 
		// fileMenuItem
		// 
		fileMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                     	openMenuItem,
		                                     	openWithMenuItem,
		                                     	toolStripSeparator9,
		                                     	shellMenuItem,
		                                     	toolStripSeparator10,
		                                     	sendToMenuItem,
		                                     	toolStripSeparator26,
		                                     	ejectMenuItem,
		                                     	toolStripSeparator49,
		                                     	drivePropertiesMenuItem,
		                                     	renameMenuItem,
		                                     	deleteMenuItem,
		                                     	openSelectionMenuItem,
		                                     	toolStripSeparator11,
		                                     	exitMenuItem
		                                     });
		fileMenuItem.Name = ResourceStrings.GetString (102187469);
		fileMenuItem.Size = new System.Drawing.Size (55, 20);
		fileMenuItem.Text = ResourceStrings.GetString (102187469);
		fileMenuItem.DropDownOpening += new System.EventHandler (FileMenuItem_DropDownOpening);
		// 
		// openMenuItem
		// 
		openMenuItem.Name = ResourceStrings.GetString (102187475);
		openMenuItem.Size = new System.Drawing.Size (165, 22);
		openMenuItem.Text = ResourceStrings.GetString (102187475);
		openMenuItem.Click += new System.EventHandler (OpenMenuItem_Click);
		// 
		// openWithMenuItem
		// 
		openWithMenuItem.Name = ResourceStrings.GetString (102187489);
		openWithMenuItem.Size = new System.Drawing.Size (165, 22);
		openWithMenuItem.Text = ResourceStrings.GetString (102187489);
		openWithMenuItem.Click += new System.EventHandler (OpenWithMenuItem_Click);
		// 
		// shellMenuItem
		// 
		shellMenuItem.DropDown = shellContextMenu;
		shellMenuItem.Name = ResourceStrings.GetString (102187507);
		shellMenuItem.Size = new System.Drawing.Size (165, 22);
		shellMenuItem.Text = ResourceStrings.GetString (102187507);
		shellMenuItem.DropDownOpening += new System.EventHandler (ShellMenuItem_DropDownOpening);
		// 
		// shellContextMenu
		// 
		shellContextMenu.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                 	saveAsMenuItem,
		                                 	openPathMenuItem,
		                                 	shellSeparator
		                                 });
		shellContextMenu.Name = ResourceStrings.GetString (102187398);
		shellContextMenu.OwnerItem = shellContextMenuItem;
		shellContextMenu.Size = new System.Drawing.Size (169, 54);
		// 
		// saveAsMenuItem
		// 
		saveAsMenuItem.Image = CursorResources.SaveAsImage();
		saveAsMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		saveAsMenuItem.Name = ResourceStrings.GetString (102187415);
		saveAsMenuItem.Size = new System.Drawing.Size (168, 22);
		saveAsMenuItem.Text = ResourceStrings.GetString (102187415);
		saveAsMenuItem.Click += new System.EventHandler (SaveAsMenuItem_Click);
		// 
		// openPathMenuItem
		// 
		openPathMenuItem.Image = CursorResources.OpenPathImage();
		openPathMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		openPathMenuItem.Name = ResourceStrings.GetString (102187426);
		openPathMenuItem.Size = new System.Drawing.Size (168, 22);
		openPathMenuItem.Text = ResourceStrings.GetString (102187426);
		openPathMenuItem.Click += new System.EventHandler (OpenPathMenuItem_Click);
		// 
		// shellSeparator
		// 
		shellSeparator.Name = ResourceStrings.GetString (102187451);
		shellSeparator.Size = new System.Drawing.Size (165, 6);
		// 
		// sendToMenuItem
		// 
		sendToMenuItem.Name = ResourceStrings.GetString (102187338);
		sendToMenuItem.Size = new System.Drawing.Size (165, 22);
		sendToMenuItem.Text = ResourceStrings.GetString (102187338);
		// 
		// ejectMenuItem
		// 
		ejectMenuItem.Name = ResourceStrings.GetString (102187354);
		ejectMenuItem.Size = new System.Drawing.Size (165, 22);
		ejectMenuItem.Text = ResourceStrings.GetString (102187354);
		ejectMenuItem.Click += new System.EventHandler (EjectMenuItem_Click);
		// 
		// drivePropertiesMenuItem
		// 
		drivePropertiesMenuItem.Name = ResourceStrings.GetString (102187371);
		drivePropertiesMenuItem.Size = new System.Drawing.Size (165, 22);
		drivePropertiesMenuItem.Text = ResourceStrings.GetString (102187371);
		drivePropertiesMenuItem.Click += new System.EventHandler (DrivePropertiesMenuItem_Click);
		// 
		// renameMenuItem
		// 
		renameMenuItem.Name = ResourceStrings.GetString (102187267);
		renameMenuItem.Size = new System.Drawing.Size (165, 22);
		renameMenuItem.Text = ResourceStrings.GetString (102187267);
		renameMenuItem.Click += new System.EventHandler (RenameMenuItem_Click);
		// 
		// deleteMenuItem
		// 
		deleteMenuItem.Name = ResourceStrings.GetString (102187283);
		deleteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
		deleteMenuItem.Size = new System.Drawing.Size (165, 22);
		deleteMenuItem.Text = ResourceStrings.GetString (102187283);
		deleteMenuItem.Click += new System.EventHandler (DeleteMenuItem_Click);
		// 
		// openSelectionMenuItem
		// 
		openSelectionMenuItem.Image = CursorResources.OpenSelectionImage();
		openSelectionMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		openSelectionMenuItem.Name = ResourceStrings.GetString (102187299);
		openSelectionMenuItem.Size = new System.Drawing.Size (165, 22);
		openSelectionMenuItem.Text = ResourceStrings.GetString (102187299);
		openSelectionMenuItem.Click += new System.EventHandler (OpenSelectionMenuItem_Click);
		// 
		// exitMenuItem
		// 
		exitMenuItem.Name = ResourceStrings.GetString (102187327);
		exitMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt;
		exitMenuItem.Size = new System.Drawing.Size (165, 22);
		exitMenuItem.Text = ResourceStrings.GetString (102187327);
		exitMenuItem.Click += new System.EventHandler (ExitMenuItem_Click);
		// 
		// editMenuItem
		// 
		editMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                     	cutMenuItem,
		                                     	copyMenuItem,
		                                     	pasteMenuItem,
		                                     	toolStripSeparator38,
		                                     	copyToMenuItem,
		                                     	moveToMenuItem,
		                                     	toolStripSeparator39,
		                                     	selectAllMenuItem,
		                                     	invertSelectionMenuItem
		                                     });
		editMenuItem.Name = ResourceStrings.GetString (102190797);
		editMenuItem.Size = new System.Drawing.Size (57, 20);
		editMenuItem.Text = ResourceStrings.GetString (102190797);
		// 
		// cutMenuItem
		// 
		cutMenuItem.Name = ResourceStrings.GetString (102190803);
		cutMenuItem.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
		cutMenuItem.Size = new System.Drawing.Size (170, 22);
		cutMenuItem.Text = ResourceStrings.GetString (102190803);
		cutMenuItem.Click += new System.EventHandler (CutMenuItem_Click);
		// 
		// copyMenuItem
		// 
		copyMenuItem.Name = ResourceStrings.GetString (102190822);
		copyMenuItem.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
		copyMenuItem.Size = new System.Drawing.Size (170, 22);
		copyMenuItem.Text = ResourceStrings.GetString (102190822);
		copyMenuItem.Click += new System.EventHandler (CopyMenuItem_Click);
		// 
		// pasteMenuItem
		// 
		pasteMenuItem.Name = ResourceStrings.GetString (102190836);
		pasteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
		pasteMenuItem.Size = new System.Drawing.Size (170, 22);
		pasteMenuItem.Text = ResourceStrings.GetString (102190836);
		pasteMenuItem.Click += new System.EventHandler (PasteMenuItem_Click);
		// 
		// copyToMenuItem
		// 
		copyToMenuItem.Name = ResourceStrings.GetString (102190725);
		copyToMenuItem.Size = new System.Drawing.Size (170, 22);
		copyToMenuItem.Text = ResourceStrings.GetString (102190725);
		copyToMenuItem.Click += new System.EventHandler (CopyToMenuItem_Click);
		// 
		// moveToMenuItem
		// 
		moveToMenuItem.Name = ResourceStrings.GetString (102190739);
		moveToMenuItem.Size = new System.Drawing.Size (170, 22);
		moveToMenuItem.Text = ResourceStrings.GetString (102190739);
		moveToMenuItem.Click += new System.EventHandler (MoveToMenuItem_Click);
		// 
		// selectAllMenuItem
		// 
		selectAllMenuItem.Name = ResourceStrings.GetString (102190761);
		selectAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
		selectAllMenuItem.Size = new System.Drawing.Size (170, 22);
		selectAllMenuItem.Text = ResourceStrings.GetString (102190761);
		selectAllMenuItem.Click += new System.EventHandler (SelectAllMenuItem_Click);
		// 
		// invertSelectionMenuItem
		// 
		invertSelectionMenuItem.Name = ResourceStrings.GetString (102190778);
		invertSelectionMenuItem.Size = new System.Drawing.Size (170, 22);
		invertSelectionMenuItem.Text = ResourceStrings.GetString (102190778);
		invertSelectionMenuItem.Click += new System.EventHandler (InvertSelectionMenuItem_Click);
		// 
		// viewMenuItem
		// 
		viewMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                     	refreshMenuItem,
		                                     	stopMenuItem,
		                                     	toolStripSeparator12,
		                                     	viewerMenuItem,
		                                     	toolStripSeparator13,
		                                     	fullScreenMenuItem,
		                                     	toolStripSeparator41,
		                                     	toolbarsMenuItem,
		                                     	statusBarMenuItem
		                                     });
		viewMenuItem.Name = ResourceStrings.GetString (102190685);
		viewMenuItem.Size = new System.Drawing.Size (62, 20);
		viewMenuItem.Text = ResourceStrings.GetString (102190685);
		// 
		// refreshMenuItem
		// 
		refreshMenuItem.Image = CursorResources.RefreshImage();
		refreshMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		refreshMenuItem.Name = ResourceStrings.GetString (102190691);
		refreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
		refreshMenuItem.Size = new System.Drawing.Size (174, 22);
		refreshMenuItem.Text = ResourceStrings.GetString (102190691);
		refreshMenuItem.Click += new System.EventHandler (RefreshButton_Click);
		// 
		// stopMenuItem
		// 
		stopMenuItem.Image = CursorResources.StopImage();
		stopMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		stopMenuItem.Name = ResourceStrings.GetString (102190706);
		stopMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Pause | System.Windows.Forms.Keys.Control;
		stopMenuItem.Size = new System.Drawing.Size (174, 22);
		stopMenuItem.Text = ResourceStrings.GetString (102190706);
		stopMenuItem.Click += new System.EventHandler (StopButton_Click);
		// 
		// viewerMenuItem
		// 
		viewerMenuItem.Image = CursorResources.ViewerImage();
		viewerMenuItem.Name = ResourceStrings.GetString (102190592);
		viewerMenuItem.Size = new System.Drawing.Size (174, 22);
		viewerMenuItem.Text = ResourceStrings.GetString (102190592);
		viewerMenuItem.Click += new System.EventHandler (ViewerMenuItem_Click);
		// 
		// fullScreenMenuItem
		// 
		fullScreenMenuItem.Image = CursorResources.FullScreenImage();
		fullScreenMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		fullScreenMenuItem.Name = ResourceStrings.GetString (102190620);
		fullScreenMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
		fullScreenMenuItem.Size = new System.Drawing.Size (174, 22);
		fullScreenMenuItem.Text = ResourceStrings.GetString (102190620);
		fullScreenMenuItem.Click += new System.EventHandler (FullScreenMenuItem_Click);
		// 
		// toolbarsMenuItem
		// 
		toolbarsMenuItem.Name = ResourceStrings.GetString (102190632);
		toolbarsMenuItem.Size = new System.Drawing.Size (174, 22);
		toolbarsMenuItem.Text = ResourceStrings.GetString (102190632);
		toolbarsMenuItem.Click += new System.EventHandler (ToolbarsMenuItem_Click);
		// 
		// statusBarMenuItem
		// 
		statusBarMenuItem.Name = ResourceStrings.GetString (102191046);
		statusBarMenuItem.Size = new System.Drawing.Size (174, 22);
		statusBarMenuItem.Text = ResourceStrings.GetString (102191046);
		statusBarMenuItem.Click += new System.EventHandler (StatusBarMenuItem_Click);
		// 
		// goMenuItem
		// 
		goMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                   	goToMenuItem,
		                                   	upMenuItem,
		                                   	toolStripSeparator27,
		                                   	previousMenuItem,
		                                   	nextMenuItem,
		                                   	toolStripSeparator46,
		                                   	previousSiblingMenuItem,
		                                   	nextSiblingMenuItem,
		                                   	toolStripSeparator45,
		                                   	foldersMenuItem
		                                   });
		goMenuItem.Name = ResourceStrings.GetString (102191071);
		goMenuItem.Size = new System.Drawing.Size (53, 20);
		goMenuItem.Text = ResourceStrings.GetString (102191071);
		goMenuItem.DropDownOpening += new System.EventHandler (GoMenuItem_DropDownOpening);
		// 
		// goToMenuItem
		// 
		goToMenuItem.Image = CursorResources.GoToImage();
		goToMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		goToMenuItem.Name = ResourceStrings.GetString (102191075);
		goToMenuItem.Size = new System.Drawing.Size (198, 22);
		goToMenuItem.Text = ResourceStrings.GetString (102191075);
		goToMenuItem.Click += new System.EventHandler (GoToMenuItem_Click);
		// 
		// previousMenuItem
		// 
		previousMenuItem.Image = CursorResources.PreviousImage();
		previousMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		previousMenuItem.Name = ResourceStrings.GetString (102191089);
		previousMenuItem.Size = new System.Drawing.Size (198, 22);
		previousMenuItem.Text = ResourceStrings.GetString (102191089);
		previousMenuItem.Click += new System.EventHandler (PreviousMenuItem_Click);
		// 
		// nextMenuItem
		// 
		nextMenuItem.Image = CursorResources.NextImage();
		nextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		nextMenuItem.Name = ResourceStrings.GetString (102190989);
		nextMenuItem.Size = new System.Drawing.Size (198, 22);
		nextMenuItem.Text = ResourceStrings.GetString (102190989);
		nextMenuItem.Click += new System.EventHandler (NextMenuItem_Click);
		// 
		// previousSiblingMenuItem
		// 
		previousSiblingMenuItem.Image = CursorResources.PreviousSiblingImage();
		previousSiblingMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		previousSiblingMenuItem.Name = ResourceStrings.GetString (102191001);
		previousSiblingMenuItem.Size = new System.Drawing.Size (198, 22);
		previousSiblingMenuItem.Text = ResourceStrings.GetString (102191001);
		previousSiblingMenuItem.Click += new System.EventHandler (PreviousSiblingMenuItem_Click);
		// 
		// nextSiblingMenuItem
		// 
		nextSiblingMenuItem.Image = CursorResources.NextSiblingImage();
		nextSiblingMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		nextSiblingMenuItem.Name = ResourceStrings.GetString (102191036);
		nextSiblingMenuItem.Size = new System.Drawing.Size (198, 22);
		nextSiblingMenuItem.Text = ResourceStrings.GetString (102191036);
		nextSiblingMenuItem.Click += new System.EventHandler (NextSiblingMenuItem_Click);
		// 
		// foldersMenuItem
		// 
		foldersMenuItem.Name = ResourceStrings.GetString (102190931);
		foldersMenuItem.Size = new System.Drawing.Size (198, 22);
		foldersMenuItem.Text = ResourceStrings.GetString (102190931);
		// 
		// imageMenuItem
		// 
		imageMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                      	dragMode1MenuItem,
		                                      	dragMode2MenuItem,
		                                      	dragMode3MenuItem,
		                                      	toolStripSeparator17,
		                                      	zoomMenuItem,
		                                      	toolStripSeparator18,
		                                      	actualSizeMenuItem,
		                                      	zoomToFitMenuItem,
		                                      	fitToWidthMenuItem,
		                                      	fitToHeightMenuItem,
		                                      	toolStripSeparator19,
		                                      	rotateLeftMenuItem,
		                                      	rotateRightMenuItem,
		                                      	toolStripSeparator20,
		                                      	flipHorizontalMenuItem,
		                                      	flipVerticalMenuItem,
		                                      	toolStripSeparator21,
		                                      	overviewMenuItem
		                                      });
		imageMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
		imageMenuItem.Name = ResourceStrings.GetString (102190953);
		imageMenuItem.Size = new System.Drawing.Size (71, 20);
		imageMenuItem.Text = ResourceStrings.GetString (102190953);
		// 
		// dragMode1MenuItem
		// 
		dragMode1MenuItem.Image = CursorResources.DragMode1Image();
		dragMode1MenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode1MenuItem.Name = ResourceStrings.GetString (102190969);
		dragMode1MenuItem.Size = new System.Drawing.Size (166, 22);
		dragMode1MenuItem.Text = ResourceStrings.GetString (102190969);
		dragMode1MenuItem.Click += new System.EventHandler (DragMode1MenuItem_Click);
		// 
		// dragMode2MenuItem
		// 
		dragMode2MenuItem.Image = CursorResources.DragMode2Image();
		dragMode2MenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode2MenuItem.Name = ResourceStrings.GetString (102190860);
		dragMode2MenuItem.Size = new System.Drawing.Size (166, 22);
		dragMode2MenuItem.Text = ResourceStrings.GetString (102190860);
		dragMode2MenuItem.Click += new System.EventHandler (DragMode2MenuItem_Click);
		// 
		// dragMode3MenuItem
		// 
		dragMode3MenuItem.Image = CursorResources.DragMode3Image();
		dragMode3MenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode3MenuItem.Name = ResourceStrings.GetString (102190876);
		dragMode3MenuItem.Size = new System.Drawing.Size (166, 22);
		dragMode3MenuItem.Text = ResourceStrings.GetString (102190876);
		dragMode3MenuItem.Click += new System.EventHandler (DragMode3MenuItem_Click);
		// 
		// zoomMenuItem
		// 
		zoomMenuItem.Name = ResourceStrings.GetString (102190895);
		zoomMenuItem.Size = new System.Drawing.Size (166, 22);
		zoomMenuItem.Text = ResourceStrings.GetString (102190895);
		zoomMenuItem.Click += new System.EventHandler (ZoomMenuItem_Click);
		// 
		// actualSizeMenuItem
		// 
		actualSizeMenuItem.Image = CursorResources.ActualSizeImage();
		actualSizeMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		actualSizeMenuItem.Name = ResourceStrings.GetString (102190909);
		actualSizeMenuItem.Size = new System.Drawing.Size (166, 22);
		actualSizeMenuItem.Text = ResourceStrings.GetString (102190909);
		actualSizeMenuItem.Click += new System.EventHandler (ActualSizeMenuItem_Click);
		// 
		// zoomToFitMenuItem
		// 
		zoomToFitMenuItem.Image = CursorResources.ZoomToFitImage();
		zoomToFitMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		zoomToFitMenuItem.Name = ResourceStrings.GetString (102190281);
		zoomToFitMenuItem.Size = new System.Drawing.Size (166, 22);
		zoomToFitMenuItem.Text = ResourceStrings.GetString (102190281);
		zoomToFitMenuItem.Click += new System.EventHandler (ZoomToFitMenuItem_Click);
		// 
		// fitToWidthMenuItem
		// 
		fitToWidthMenuItem.Image = CursorResources.FitToWidthImage();
		fitToWidthMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		fitToWidthMenuItem.Name = ResourceStrings.GetString (102190300);
		fitToWidthMenuItem.Size = new System.Drawing.Size (166, 22);
		fitToWidthMenuItem.Text = ResourceStrings.GetString (102190300);
		fitToWidthMenuItem.Click += new System.EventHandler (FitToWidthMenuItem_Click);
		// 
		// fitToHeightMenuItem
		// 
		fitToHeightMenuItem.Image = CursorResources.FitToHeightImage();
		fitToHeightMenuItem.Name = ResourceStrings.GetString (102190318);
		fitToHeightMenuItem.Size = new System.Drawing.Size (166, 22);
		fitToHeightMenuItem.Text = ResourceStrings.GetString (102190318);
		fitToHeightMenuItem.Click += new System.EventHandler (FitToHeightMenuItem_Click);
		// 
		// rotateLeftMenuItem
		// 
		rotateLeftMenuItem.Image = CursorResources.RotateLeftImage();
		rotateLeftMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateLeftMenuItem.Name = ResourceStrings.GetString (102190331);
		rotateLeftMenuItem.Size = new System.Drawing.Size (166, 22);
		rotateLeftMenuItem.Text = ResourceStrings.GetString (102190331);
		rotateLeftMenuItem.Click += new System.EventHandler (RotateLeftMenuItem_Click);
		// 
		// rotateRightMenuItem
		// 
		rotateRightMenuItem.Image = CursorResources.RotateRightImage();
		rotateRightMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateRightMenuItem.Name = ResourceStrings.GetString (102190231);
		rotateRightMenuItem.Size = new System.Drawing.Size (166, 22);
		rotateRightMenuItem.Text = ResourceStrings.GetString (102190231);
		rotateRightMenuItem.Click += new System.EventHandler (RotateRightMenuItem_Click);
		// 
		// flipHorizontalMenuItem
		// 
		flipHorizontalMenuItem.Image = CursorResources.FlipHorizontalImage();
		flipHorizontalMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipHorizontalMenuItem.Name = ResourceStrings.GetString (102190242);
		flipHorizontalMenuItem.Size = new System.Drawing.Size (166, 22);
		flipHorizontalMenuItem.Text = ResourceStrings.GetString (102190242);
		flipHorizontalMenuItem.Click += new System.EventHandler (FlipHorizontalMenuItem_Click);
		// 
		// flipVerticalMenuItem
		// 
		flipVerticalMenuItem.Image = CursorResources.FlipVerticalImage();
		flipVerticalMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipVerticalMenuItem.Name = ResourceStrings.GetString (102190148);
		flipVerticalMenuItem.Size = new System.Drawing.Size (166, 22);
		flipVerticalMenuItem.Text = ResourceStrings.GetString (102190148);
		flipVerticalMenuItem.Click += new System.EventHandler (FlipVerticalMenuItem_Click);
		// 
		// overviewMenuItem
		// 
		overviewMenuItem.Image = CursorResources.OverviewImage();
		overviewMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		overviewMenuItem.Name = ResourceStrings.GetString (102190172);
		overviewMenuItem.Size = new System.Drawing.Size (166, 22);
		overviewMenuItem.Text = ResourceStrings.GetString (102190172);
		overviewMenuItem.Click += new System.EventHandler (OverviewMenuItem_Click);
		// 
		// toolsMenuItem
		// 
		toolsMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                      	connectDriveMenuItem,
		                                      	disconnectDriveMenuItem,
		                                      	toolStripSeparator25,
		                                      	exportMenuItem,
		                                      	toolStripSeparator3,
		                                      	optionsMenuItem
		                                      });
		toolsMenuItem.Name = ResourceStrings.GetString (102190186);
		toolsMenuItem.Size = new System.Drawing.Size (65, 20);
		toolsMenuItem.Text = ResourceStrings.GetString (102190186);
		// 
		// connectDriveMenuItem
		// 
		connectDriveMenuItem.Name = ResourceStrings.GetString (102190203);
		connectDriveMenuItem.Size = new System.Drawing.Size (213, 22);
		connectDriveMenuItem.Text = ResourceStrings.GetString (102190203);
		connectDriveMenuItem.Click += new System.EventHandler (ConnectDriveMenuItem_Click);
		// 
		// disconnectDriveMenuItem
		// 
		disconnectDriveMenuItem.Name = ResourceStrings.GetString (102190098);
		disconnectDriveMenuItem.Size = new System.Drawing.Size (213, 22);
		disconnectDriveMenuItem.Text = ResourceStrings.GetString (102190098);
		disconnectDriveMenuItem.Click += new System.EventHandler (DisconnectDriveMenuItem_Click);
		// 
		// exportMenuItem
		// 
		exportMenuItem.Name = ResourceStrings.GetString (102190130);
		exportMenuItem.Size = new System.Drawing.Size (213, 22);
		exportMenuItem.Text = ResourceStrings.GetString (102190130);
		exportMenuItem.Click += new System.EventHandler (ExportMenuItem_Click);
		// 
		// optionsMenuItem
		// 
		optionsMenuItem.Name = ResourceStrings.GetString (102190548);
		optionsMenuItem.Size = new System.Drawing.Size (213, 22);
		optionsMenuItem.Text = ResourceStrings.GetString (102190548);
		optionsMenuItem.Click += new System.EventHandler (OptionsMenuItem_Click);
		// 
		// helpMenuItem
		// 
		helpMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                     	helpTopicsMenuItem,
		                                     	toolStripSeparator1,
		                                     	manualMenuItem,
		                                     	changelogMenuItem,
		                                     	toolStripSeparator2,
		                                     	licenseMenuItem,
		                                     	toolStripSeparator22,
		                                     	aboutMenuItem
		                                     });
		helpMenuItem.Name = ResourceStrings.GetString (102190567);
		helpMenuItem.Size = new System.Drawing.Size (61, 20);
		helpMenuItem.Text = ResourceStrings.GetString (102190567);
		// 
		// helpTopicsMenuItem
		// 
		helpTopicsMenuItem.Name = ResourceStrings.GetString (102190581);
		helpTopicsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
		helpTopicsMenuItem.Size = new System.Drawing.Size (180, 22);
		helpTopicsMenuItem.Text = ResourceStrings.GetString (102190581);
		helpTopicsMenuItem.Click += new System.EventHandler (HelpTopicsMenuItem_Click);
		// 
		// manualMenuItem
		// 
		manualMenuItem.Name = ResourceStrings.GetString (102190465);
		manualMenuItem.Size = new System.Drawing.Size (180, 22);
		manualMenuItem.Text = ResourceStrings.GetString (102190465);
		manualMenuItem.Click += new System.EventHandler (ManualMenuItem_Click);
		// 
		// changelogMenuItem
		// 
		changelogMenuItem.Name = ResourceStrings.GetString (102190483);
		changelogMenuItem.Size = new System.Drawing.Size (180, 22);
		changelogMenuItem.Text = ResourceStrings.GetString (102190483);
		changelogMenuItem.Click += new System.EventHandler (ChangelogMenuItem_Click);
		// 
		// licenseMenuItem
		// 
		licenseMenuItem.Name = ResourceStrings.GetString (102190517);
		licenseMenuItem.Size = new System.Drawing.Size (180, 22);
		licenseMenuItem.Text = ResourceStrings.GetString (102190517);
		licenseMenuItem.Click += new System.EventHandler (LicenseMenuItem_Click);
		// 
		// aboutMenuItem
		// 
		aboutMenuItem.Name = ResourceStrings.GetString (102190412);
		aboutMenuItem.Size = new System.Drawing.Size (180, 22);
		aboutMenuItem.Text = ResourceStrings.GetString (102190412);
		aboutMenuItem.Click += new System.EventHandler (AboutMenuItem_Click);
		// 
		// shellContextMenuItem
		// 
		shellContextMenuItem.DropDown = shellContextMenu;
		shellContextMenuItem.Name = ResourceStrings.GetString (102190429);
		shellContextMenuItem.Size = new System.Drawing.Size (171, 22);
		shellContextMenuItem.Text = ResourceStrings.GetString (102190429);
		shellContextMenuItem.DropDownOpening += new System.EventHandler (ShellMenuItem_DropDownOpening);
		// 
		// itemContextMenu
		// 
		itemContextMenu.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                	openContextMenuItem,
		                                	openWithContextMenuItem,
		                                	toolStripSeparator40,
		                                	shellContextMenuItem,
		                                	shellContextSeparator,
		                                	sendToContextMenuItem,
		                                	toolStripSeparator24,
		                                	ejectContextMenuItem,
		                                	ejectContextSeparator,
		                                	cutContextMenuItem,
		                                	copyContextMenuItem,
		                                	pasteContextMenuItem,
		                                	toolStripSeparator28,
		                                	drivePropertiesContextMenuItem,
		                                	renameContextMenuItem,
		                                	deleteContextMenuItem,
		                                	openSelectionContextMenuItem
		                                });
		itemContextMenu.Name = ResourceStrings.GetString (102190435);
		itemContextMenu.Size = new System.Drawing.Size (172, 298);
		itemContextMenu.Opening += new System.ComponentModel.CancelEventHandler (ItemContextMenu_Opening);
		// 
		// openContextMenuItem
		// 
		openContextMenuItem.Name = ResourceStrings.GetString (102190458);
		openContextMenuItem.Size = new System.Drawing.Size (171, 22);
		openContextMenuItem.Text = ResourceStrings.GetString (102190458);
		openContextMenuItem.Click += new System.EventHandler (OpenMenuItem_Click);
		// 
		// openWithContextMenuItem
		// 
		openWithContextMenuItem.Name = ResourceStrings.GetString (102190347);
		openWithContextMenuItem.Size = new System.Drawing.Size (171, 22);
		openWithContextMenuItem.Text = ResourceStrings.GetString (102190347);
		openWithContextMenuItem.Click += new System.EventHandler (OpenWithMenuItem_Click);
		// 
		// sendToContextMenuItem
		// 
		sendToContextMenuItem.Name = ResourceStrings.GetString (102190372);
		sendToContextMenuItem.Size = new System.Drawing.Size (171, 22);
		sendToContextMenuItem.Text = ResourceStrings.GetString (102190372);
		// 
		// ejectContextMenuItem
		// 
		ejectContextMenuItem.Name = ResourceStrings.GetString (102190391);
		ejectContextMenuItem.Size = new System.Drawing.Size (171, 22);
		ejectContextMenuItem.Text = ResourceStrings.GetString (102190391);
		ejectContextMenuItem.Click += new System.EventHandler (EjectMenuItem_Click);
		// 
		// cutContextMenuItem
		// 
		cutContextMenuItem.Name = ResourceStrings.GetString (102189767);
		cutContextMenuItem.Size = new System.Drawing.Size (171, 22);
		cutContextMenuItem.Text = ResourceStrings.GetString (102189767);
		cutContextMenuItem.Click += new System.EventHandler (CutMenuItem_Click);
		// 
		// copyContextMenuItem
		// 
		copyContextMenuItem.Name = ResourceStrings.GetString (102189781);
		copyContextMenuItem.Size = new System.Drawing.Size (171, 22);
		copyContextMenuItem.Text = ResourceStrings.GetString (102189781);
		copyContextMenuItem.Click += new System.EventHandler (CopyMenuItem_Click);
		// 
		// pasteContextMenuItem
		// 
		pasteContextMenuItem.Name = ResourceStrings.GetString (102189786);
		pasteContextMenuItem.Size = new System.Drawing.Size (171, 22);
		pasteContextMenuItem.Text = ResourceStrings.GetString (102189786);
		pasteContextMenuItem.Click += new System.EventHandler (PasteMenuItem_Click);
		// 
		// drivePropertiesContextMenuItem
		// 
		drivePropertiesContextMenuItem.Name = ResourceStrings.GetString (102189802);
		drivePropertiesContextMenuItem.Size = new System.Drawing.Size (171, 22);
		drivePropertiesContextMenuItem.Text = ResourceStrings.GetString (102189802);
		drivePropertiesContextMenuItem.Click += new System.EventHandler (DrivePropertiesMenuItem_Click);
		// 
		// renameContextMenuItem
		// 
		renameContextMenuItem.Name = ResourceStrings.GetString (102189709);
		renameContextMenuItem.Size = new System.Drawing.Size (171, 22);
		renameContextMenuItem.Text = ResourceStrings.GetString (102189709);
		renameContextMenuItem.Click += new System.EventHandler (RenameMenuItem_Click);
		// 
		// deleteContextMenuItem
		// 
		deleteContextMenuItem.Name = ResourceStrings.GetString (102189724);
		deleteContextMenuItem.Size = new System.Drawing.Size (171, 22);
		deleteContextMenuItem.Text = ResourceStrings.GetString (102189724);
		deleteContextMenuItem.Click += new System.EventHandler (DeleteMenuItem_Click);
		// 
		// openSelectionContextMenuItem
		// 
		openSelectionContextMenuItem.Image = CursorResources.OpenSelectionImage();
		openSelectionContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		openSelectionContextMenuItem.Name = ResourceStrings.GetString (102189743);
		openSelectionContextMenuItem.Size = new System.Drawing.Size (171, 22);
		openSelectionContextMenuItem.Text = ResourceStrings.GetString (102189743);
		openSelectionContextMenuItem.Click += new System.EventHandler (OpenSelectionMenuItem_Click);
		// 
		// imageToolStrip
		// 
		imageToolStrip.Dock = System.Windows.Forms.DockStyle.None;
		imageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		imageToolStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                               	dragMode1Button,
		                               	dragMode2Button,
		                               	dragMode3Button,
		                               	toolStripSeparator4,
		                               	zoomComboBox,
		                               	toolStripSeparator5,
		                               	actualSizeButton,
		                               	zoomToFitButton,
		                               	fitToWidthButton,
		                               	fitToHeightButton,
		                               	toolStripSeparator7,
		                               	rotateLeftButton,
		                               	rotateRightButton,
		                               	toolStripSeparator6,
		                               	flipHorizontalButton,
		                               	flipVerticalButton,
		                               	toolStripSeparator8,
		                               	overviewButton
		                               });
		imageToolStrip.Location = new System.Drawing.Point (3, 52);
		imageToolStrip.Name = ResourceStrings.GetString (102189754);
		imageToolStrip.Padding = new System.Windows.Forms.Padding (3, 1, 1, 2);
		imageToolStrip.Size = new System.Drawing.Size (389, 28);
		imageToolStrip.TabIndex = 6;
		imageToolStrip.Text = ResourceStrings.GetString (102189652);
		// 
		// dragMode1Button
		// 
		dragMode1Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		dragMode1Button.Image = CursorResources.DragMode1Image();
		dragMode1Button.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode1Button.Name = ResourceStrings.GetString (102189671);
		dragMode1Button.Padding = new System.Windows.Forms.Padding (1);
		dragMode1Button.Size = new System.Drawing.Size (23, 22);
		dragMode1Button.Click += new System.EventHandler (DragMode1MenuItem_Click);
		// 
		// dragMode2Button
		// 
		dragMode2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		dragMode2Button.Image = CursorResources.DragMode2Image();
		dragMode2Button.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode2Button.Name = ResourceStrings.GetString (102189674);
		dragMode2Button.Padding = new System.Windows.Forms.Padding (1);
		dragMode2Button.Size = new System.Drawing.Size (23, 22);
		dragMode2Button.Click += new System.EventHandler (DragMode2MenuItem_Click);
		// 
		// dragMode3Button
		// 
		dragMode3Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		dragMode3Button.Image = CursorResources.DragMode3Image();
		dragMode3Button.ImageTransparentColor = System.Drawing.Color.Magenta;
		dragMode3Button.Name = ResourceStrings.GetString (102189690);
		dragMode3Button.Padding = new System.Windows.Forms.Padding (1);
		dragMode3Button.Size = new System.Drawing.Size (23, 22);
		dragMode3Button.Click += new System.EventHandler (DragMode3MenuItem_Click);
		// 
		// zoomComboBox
		// 
		zoomComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		zoomComboBox.MaxDropDownItems = 10;
		zoomComboBox.Name = ResourceStrings.GetString (102189589);
		zoomComboBox.Size = new System.Drawing.Size (75, 25);
		zoomComboBox.SetZoomController (pictureViewer);
		// 
		// actualSizeButton
		// 
		actualSizeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		actualSizeButton.Image = CursorResources.ActualSizeImage();
		actualSizeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		actualSizeButton.Name = ResourceStrings.GetString (102189595);
		actualSizeButton.Padding = new System.Windows.Forms.Padding (1);
		actualSizeButton.Size = new System.Drawing.Size (23, 22);
		actualSizeButton.Click += new System.EventHandler (ActualSizeMenuItem_Click);
		// 
		// zoomToFitButton
		// 
		zoomToFitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		zoomToFitButton.Image = CursorResources.ZoomToFitImage();
		zoomToFitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		zoomToFitButton.Name = ResourceStrings.GetString (102189623);
		zoomToFitButton.Padding = new System.Windows.Forms.Padding (1);
		zoomToFitButton.Size = new System.Drawing.Size (23, 22);
		zoomToFitButton.Click += new System.EventHandler (ZoomToFitMenuItem_Click);
		// 
		// fitToWidthButton
		// 
		fitToWidthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		fitToWidthButton.Image = CursorResources.FitToWidthImage();
		fitToWidthButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		fitToWidthButton.Name = ResourceStrings.GetString (102189626);
		fitToWidthButton.Padding = new System.Windows.Forms.Padding (1);
		fitToWidthButton.Size = new System.Drawing.Size (23, 22);
		fitToWidthButton.Click += new System.EventHandler (FitToWidthMenuItem_Click);
		// 
		// fitToHeightButton
		// 
		fitToHeightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		fitToHeightButton.Image = CursorResources.FitToHeightImage();
		fitToHeightButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		fitToHeightButton.Name = ResourceStrings.GetString (102190036);
		fitToHeightButton.Padding = new System.Windows.Forms.Padding (1);
		fitToHeightButton.Size = new System.Drawing.Size (23, 22);
		fitToHeightButton.Click += new System.EventHandler (FitToHeightMenuItem_Click);
		// 
		// rotateLeftButton
		// 
		rotateLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		rotateLeftButton.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102190049));
		rotateLeftButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateLeftButton.Name = ResourceStrings.GetString (102190075);
		rotateLeftButton.Padding = new System.Windows.Forms.Padding (1);
		rotateLeftButton.Size = new System.Drawing.Size (23, 22);
		rotateLeftButton.Click += new System.EventHandler (RotateLeftMenuItem_Click);
		// 
		// rotateRightButton
		// 
		rotateRightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		rotateRightButton.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102189975));
		rotateRightButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		rotateRightButton.Name = ResourceStrings.GetString (102189992);
		rotateRightButton.Padding = new System.Windows.Forms.Padding (1);
		rotateRightButton.Size = new System.Drawing.Size (23, 22);
		rotateRightButton.Click += new System.EventHandler (RotateRightMenuItem_Click);
		// 
		// flipHorizontalButton
		// 
		flipHorizontalButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		flipHorizontalButton.Image = CursorResources.FlipHorizontalImage();
		flipHorizontalButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipHorizontalButton.Name = ResourceStrings.GetString (102189895);
		flipHorizontalButton.Padding = new System.Windows.Forms.Padding (1);
		flipHorizontalButton.Size = new System.Drawing.Size (23, 22);
		flipHorizontalButton.Click += new System.EventHandler (FlipHorizontalMenuItem_Click);
		// 
		// flipVerticalButton
		// 
		flipVerticalButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		flipVerticalButton.Image = CursorResources.FlipVerticalImage();
		flipVerticalButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		flipVerticalButton.Name = ResourceStrings.GetString (102189913);
		flipVerticalButton.Padding = new System.Windows.Forms.Padding (1);
		flipVerticalButton.Size = new System.Drawing.Size (23, 22);
		flipVerticalButton.Click += new System.EventHandler (FlipVerticalMenuItem_Click);
		// 
		// overviewButton
		// 
		overviewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		overviewButton.Image = CursorResources.OverviewImage();
		overviewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		overviewButton.Name = ResourceStrings.GetString (102189937);
		overviewButton.Padding = new System.Windows.Forms.Padding (1);
		overviewButton.Size = new System.Drawing.Size (23, 22);
		overviewButton.Click += new System.EventHandler (OverviewMenuItem_Click);
		// 
		// leftToolStripPanel
		// 
		leftToolStripPanel.Location = new System.Drawing.Point (0, 0);
		leftToolStripPanel.Name = ResourceStrings.GetString (102189839);
		leftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
		leftToolStripPanel.RowMargin = new System.Windows.Forms.Padding (3, 0, 0, 0);
		leftToolStripPanel.Size = new System.Drawing.Size (0, 0);
		// 
		// rightToolStripPanel
		// 
		rightToolStripPanel.Location = new System.Drawing.Point (0, 0);
		rightToolStripPanel.Name = ResourceStrings.GetString (102189856);
		rightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
		rightToolStripPanel.RowMargin = new System.Windows.Forms.Padding (3, 0, 0, 0);
		rightToolStripPanel.Size = new System.Drawing.Size (0, 0);
		// 
		// topToolStripPanel
		// 
		topToolStripPanel.Location = new System.Drawing.Point (0, 0);
		topToolStripPanel.Name = ResourceStrings.GetString (102189880);
		topToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
		topToolStripPanel.RowMargin = new System.Windows.Forms.Padding (3, 0, 0, 0);
		topToolStripPanel.Size = new System.Drawing.Size (0, 0);
		// 
		// bottomToolStripPanel
		// 
		bottomToolStripPanel.Location = new System.Drawing.Point (0, 0);
		bottomToolStripPanel.Name = ResourceStrings.GetString (102189266);
		bottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
		bottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding (3, 0, 0, 0);
		bottomToolStripPanel.Size = new System.Drawing.Size (0, 0);
		// 
		// contentPanel
		// 
		contentPanel.Size = new System.Drawing.Size (412, 150);
		// 
		// openWithContextMenu
		// 
		openWithContextMenu.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                                    	openWithSeparator,
		                                    	chooseProgramMenuItem
		                                    });
		openWithContextMenu.Name = ResourceStrings.GetString (102189301);
		openWithContextMenu.Size = new System.Drawing.Size (182, 32);
		// 
		// openWithSeparator
		// 
		openWithSeparator.Name = ResourceStrings.GetString (102189185);
		openWithSeparator.Size = new System.Drawing.Size (178, 6);
		// 
		// chooseProgramMenuItem
		// 
		chooseProgramMenuItem.Name = ResourceStrings.GetString (102189209);
		chooseProgramMenuItem.Size = new System.Drawing.Size (181, 22);
		chooseProgramMenuItem.Text = ResourceStrings.GetString (102189209);
		chooseProgramMenuItem.Click += new System.EventHandler (ChooseProgramMenuItem_Click);
		// 
		// mainToolStrip
		// 
		mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
		mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		mainToolStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
		                              	viewerButton,
		                              	toolStripSeparator29,
		                              	fullScreenButton,
		                              	toolStripSeparator30,
		                              	refreshButton,
		                              	stopButton,
		                              	toolStripSeparator31,
		                              	expandAllButton,
		                              	collapseAllButton,
		                              	toolStripSeparator32,
		                              	checkAllButton,
		                              	uncheckAllButton,
		                              	toolStripSeparator33,
		                              	goToButton,
		                              	upButton,
		                              	toolStripSeparator34,
		                              	previousButton,
		                              	nextButton,
		                              	toolStripSeparator47,
		                              	previousSiblingButton,
		                              	nextSiblingButton,
		                              	toolStripSeparator48,
		                              	listModeButton,
		                              	detailsModeButton,
		                              	toolStripSeparator35,
		                              	propertiesButton,
		                              	editItemButton,
		                              	toolStripSeparator36,
		                              	filterButton,
		                              	toolStripSeparator37,
		                              	openSelectionButton
		                              });
		mainToolStrip.Location = new System.Drawing.Point (3, 24);
		mainToolStrip.Name = ResourceStrings.GetString (102189232);
		mainToolStrip.Padding = new System.Windows.Forms.Padding (3, 1, 1, 2);
		mainToolStrip.Size = new System.Drawing.Size (532, 28);
		mainToolStrip.TabIndex = 9;
		mainToolStrip.Text = ResourceStrings.GetString (102189120);
		// 
		// viewerButton
		// 
		viewerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		viewerButton.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102189139));
		viewerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		viewerButton.Name = ResourceStrings.GetString (102189173);
		viewerButton.Padding = new System.Windows.Forms.Padding (1);
		viewerButton.Size = new System.Drawing.Size (23, 22);
		viewerButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		viewerButton.Click += new System.EventHandler (ViewerMenuItem_Click);
		// 
		// fullScreenButton
		// 
		fullScreenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		fullScreenButton.Image = CursorResources.FullScreenImage();
		fullScreenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		fullScreenButton.Name = ResourceStrings.GetString (102189057);
		fullScreenButton.Padding = new System.Windows.Forms.Padding (1);
		fullScreenButton.Size = new System.Drawing.Size (23, 22);
		fullScreenButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		fullScreenButton.Click += new System.EventHandler (FullScreenMenuItem_Click);
		// 
		// refreshButton
		// 
		refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		refreshButton.Image = CursorResources.RefreshImage();
		refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		refreshButton.Name = ResourceStrings.GetString (102189085);
		refreshButton.Padding = new System.Windows.Forms.Padding (1);
		refreshButton.Size = new System.Drawing.Size (23, 22);
		refreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		refreshButton.Click += new System.EventHandler (RefreshButton_Click);
		// 
		// stopButton
		// 
		stopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		stopButton.Image = CursorResources.StopImage();
		stopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		stopButton.Name = ResourceStrings.GetString (102189100);
		stopButton.Padding = new System.Windows.Forms.Padding (1);
		stopButton.Size = new System.Drawing.Size (23, 22);
		stopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		stopButton.Click += new System.EventHandler (StopButton_Click);
		// 
		// expandAllButton
		// 
		expandAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		expandAllButton.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102189106));
		expandAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		expandAllButton.Name = ResourceStrings.GetString (102189525);
		expandAllButton.Padding = new System.Windows.Forms.Padding (1);
		expandAllButton.Size = new System.Drawing.Size (23, 22);
		expandAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		expandAllButton.Click += new System.EventHandler (ExpandAllMenuItem_Click);
		// 
		// collapseAllButton
		// 
		collapseAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		collapseAllButton.Image = (System.Drawing.Image)resources.GetObject (ResourceStrings.GetString (102189542));
		collapseAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		collapseAllButton.Name = ResourceStrings.GetString (102189563);
		collapseAllButton.Padding = new System.Windows.Forms.Padding (1);
		collapseAllButton.Size = new System.Drawing.Size (23, 22);
		collapseAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		collapseAllButton.Click += new System.EventHandler (CollapseAllMenuItem_Click);
		// 
		// checkAllButton
		// 
		checkAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		checkAllButton.Image = CursorResources.CheckAllImage();
		checkAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		checkAllButton.Name = ResourceStrings.GetString (102189462);
		checkAllButton.Padding = new System.Windows.Forms.Padding (1);
		checkAllButton.Size = new System.Drawing.Size (23, 22);
		checkAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		checkAllButton.Click += new System.EventHandler (CheckAllMenuItem_Click);
		// 
		// uncheckAllButton
		// 
		uncheckAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		uncheckAllButton.Image = CursorResources.UncheckAllImage();
		uncheckAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		uncheckAllButton.Name = ResourceStrings.GetString (102189473);
		uncheckAllButton.Padding = new System.Windows.Forms.Padding (1);
		uncheckAllButton.Size = new System.Drawing.Size (23, 22);
		uncheckAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		uncheckAllButton.Click += new System.EventHandler (UncheckAllMenuItem_Click);
		// 
		// goToButton
		// 
		goToButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		goToButton.Image = CursorResources.GoToImage();
		goToButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		goToButton.Name = ResourceStrings.GetString (102189491);
		goToButton.Padding = new System.Windows.Forms.Padding (1);
		goToButton.Size = new System.Drawing.Size (23, 22);
		goToButton.Text = ResourceStrings.GetString (102189491);
		goToButton.Click += new System.EventHandler (GoToMenuItem_Click);
		// 
		// upButton
		// 
		upButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		upButton.Image = CursorResources.UpImage();
		upButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		upButton.Name = ResourceStrings.GetString (102189377);
		upButton.Padding = new System.Windows.Forms.Padding (1);
		upButton.Size = new System.Drawing.Size (23, 22);
		upButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		upButton.Click += new System.EventHandler (UpMenuItem_Click);
		// 
		// previousButton
		// 
		previousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		previousButton.Image = CursorResources.PreviousImage();
		previousButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		previousButton.Name = ResourceStrings.GetString (102189397);
		previousButton.Size = new System.Drawing.Size (23, 22);
		previousButton.Text = ResourceStrings.GetString (102189409);
		previousButton.Click += new System.EventHandler (PreviousMenuItem_Click);
		// 
		// nextButton
		// 
		nextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		nextButton.Image = CursorResources.NextImage();
		nextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		nextButton.Name = ResourceStrings.GetString (102189438);
		nextButton.Size = new System.Drawing.Size (23, 22);
		nextButton.Text = ResourceStrings.GetString (102189322);
		nextButton.Click += new System.EventHandler (NextMenuItem_Click);
		// 
		// previousSiblingButton
		// 
		previousSiblingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		previousSiblingButton.Image = CursorResources.PreviousSiblingImage();
		previousSiblingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		previousSiblingButton.Name = ResourceStrings.GetString (102189347);
		previousSiblingButton.Size = new System.Drawing.Size (23, 22);
		previousSiblingButton.Text = ResourceStrings.GetString (102192838);
		previousSiblingButton.Click += new System.EventHandler (PreviousSiblingMenuItem_Click);
		// 
		// nextSiblingButton
		// 
		nextSiblingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		nextSiblingButton.Image = CursorResources.NextSiblingImage();
		nextSiblingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		nextSiblingButton.Name = ResourceStrings.GetString (102192863);
		nextSiblingButton.Size = new System.Drawing.Size (23, 22);
		nextSiblingButton.Text = ResourceStrings.GetString (102192882);
		nextSiblingButton.Click += new System.EventHandler (NextSiblingMenuItem_Click);
		// 
		// listModeButton
		// 
		listModeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		listModeButton.Image = CursorResources.ListModeImage();
		listModeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		listModeButton.Name = ResourceStrings.GetString (102192779);
		listModeButton.Padding = new System.Windows.Forms.Padding (1);
		listModeButton.Size = new System.Drawing.Size (23, 22);
		listModeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		listModeButton.Click += new System.EventHandler (ListModeMenuItem_Click);
		// 
		// detailsModeButton
		// 
		detailsModeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		detailsModeButton.Image = CursorResources.DetailsModeImage();
		detailsModeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		detailsModeButton.Name = ResourceStrings.GetString (102192793);
		detailsModeButton.Padding = new System.Windows.Forms.Padding (1);
		detailsModeButton.Size = new System.Drawing.Size (23, 22);
		detailsModeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		detailsModeButton.Click += new System.EventHandler (DetailsModeMenuItem_Click);
		// 
		// propertiesButton
		// 
		propertiesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		propertiesButton.Image = CursorResources.PropertiesImage();
		propertiesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		propertiesButton.Name = ResourceStrings.GetString (102192808);
		propertiesButton.Padding = new System.Windows.Forms.Padding (1);
		propertiesButton.Size = new System.Drawing.Size (23, 22);
		propertiesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		propertiesButton.Click += new System.EventHandler (PropertiesMenuItem_Click);
		// 
		// editItemButton
		// 
		editItemButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		editItemButton.Image = CursorResources.EditItemImage();
		editItemButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		editItemButton.Name = ResourceStrings.GetString (102192827);
		editItemButton.Padding = new System.Windows.Forms.Padding (1);
		editItemButton.Size = new System.Drawing.Size (23, 22);
		editItemButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		editItemButton.Click += new System.EventHandler (EditItemMenuItem_Click);
		// 
		// filterButton
		// 
		filterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		filterButton.Image = CursorResources.FilterImage();
		filterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		filterButton.Name = ResourceStrings.GetString (102192713);
		filterButton.Padding = new System.Windows.Forms.Padding (1);
		filterButton.Size = new System.Drawing.Size (23, 22);
		filterButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		filterButton.Click += new System.EventHandler (FilterMenuItem_Click);
		// 
		// openSelectionButton
		// 
		openSelectionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		openSelectionButton.Image = CursorResources.OpenSelectionImage();
		openSelectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		openSelectionButton.Name = ResourceStrings.GetString (102192729);
		openSelectionButton.Padding = new System.Windows.Forms.Padding (1);
		openSelectionButton.Size = new System.Drawing.Size (23, 22);
		openSelectionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		openSelectionButton.Click += new System.EventHandler (OpenSelectionMenuItem_Click);
		// 
		// toolStripContainer
		// 
		toolStripContainer.BottomToolStripPanel.Controls.Add (statusStrip);
		toolStripContainer.ContentPanel.Controls.Add (splitContainer);
		toolStripContainer.ContentPanel.Size = new System.Drawing.Size (1016, 639);
		toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		toolStripContainer.Location = new System.Drawing.Point (0, 0);
		toolStripContainer.Name = ResourceStrings.GetString (102192757);
		toolStripContainer.Size = new System.Drawing.Size (1016, 741);
		toolStripContainer.TabIndex = 10;
		toolStripContainer.Text = ResourceStrings.GetString (102192652);
		toolStripContainer.TopToolStripPanel.Controls.Add (mainMenuStrip);
		toolStripContainer.TopToolStripPanel.Controls.Add (mainToolStrip);
		toolStripContainer.TopToolStripPanel.Controls.Add (imageToolStrip);
		// 
		// MainForm
		// 
		AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size (1016, 741);
		Controls.Add (toolStripContainer);
		MainMenuStrip = mainMenuStrip;
		Name = ResourceStrings.GetString (102192678);
		Text = ResourceStrings.GetString (102192689);
		statusStrip.ResumeLayout (false);
		statusStrip.PerformLayout();
		splitContainer.Panel1.ResumeLayout (false);
		splitContainer.Panel2.ResumeLayout (false);
		splitContainer.ResumeLayout (false);
		imageContextMenu.ResumeLayout (false);
		mainMenuStrip.ResumeLayout (false);
		mainMenuStrip.PerformLayout();
		shellContextMenu.ResumeLayout (false);
		itemContextMenu.ResumeLayout (false);
		imageToolStrip.ResumeLayout (false);
		imageToolStrip.PerformLayout();
		openWithContextMenu.ResumeLayout (false);
		mainToolStrip.ResumeLayout (false);
		mainToolStrip.PerformLayout();
		toolStripContainer.BottomToolStripPanel.ResumeLayout (false);
		toolStripContainer.BottomToolStripPanel.PerformLayout();
		toolStripContainer.ContentPanel.ResumeLayout (false);
		toolStripContainer.TopToolStripPanel.ResumeLayout (false);
		toolStripContainer.TopToolStripPanel.PerformLayout();
		toolStripContainer.ResumeLayout (false);
		toolStripContainer.PerformLayout();
		this.ResumeLayout (false);
	}
}

#pragma warning restore 1591
