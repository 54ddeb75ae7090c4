/*
 * Runs the main window, which shows a file tree beside an image viewer and routes every menu item,
 * toolbar button and context item, all wired in the designer, to shared handlers that call the
 * browser, the viewer, FileActions or Program. After almost any change UpdateControls(false)
 * recomputes the enabled and checked state: it sets the menu items first and then copies them to
 * their buttons and context twins. The browser's refresh-start event switches the form to a busy
 * state, and refresh-end or a selection change restores it. Settings are read in OnHandleCreated
 * and written in OnClosing. The folders, shell, open-with and send-to submenus are built when
 * first opened.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : FullScreenForm
{
	/// <summary>
	/// Whether the overview window was asked for; the ShowOverview setter shows the window only
	/// while the viewer is also on, so this can be true with the window hidden.
	/// </summary>
	private bool showOverview;
	/// <summary>
	/// Whether the viewer panel is shown; when false the viewer holds no image and previewPath is
	/// null.
	/// </summary>
	private bool showViewer;
	/// <summary>
	/// Path of the image now in the viewer, or null. FileBrowser_FileSelected compares against it
	/// to skip reloading the same file, and it is set only after LoadPreview succeeds.
	/// </summary>
	private string previewPath;
	/// <summary>
	/// Created in OnHandleCreated; its change event keeps both Paste items' enabled state in step
	/// with the clipboard.
	/// </summary>
	private ClipboardViewerWindow clipboardViewer;
	/// <summary>
	/// Stays null until the Go menu first opens; EnsureFoldersMenu treats a non-null value as
	/// "already built".
	/// </summary>
	private FoldersMenuBuilder foldersMenuBuilder;
	/// <summary>
	/// Stays null until a shell submenu first opens; EnsureShellMenu builds it once and later opens
	/// reuse it.
	/// </summary>
	private ShellContextMenu shellMenu;
	/// <summary>
	/// Created on the first UpdateOpenWithMenu call around the designer's openWithContextMenu and
	/// openWithSeparator; later calls only reload its handlers.
	/// </summary>
	private OpenWithMenu openWithMenu;
	/// <summary>
	/// Created with sendToContextMenu on the first UpdateSendToMenu call. Both stay null until
	/// then, so code that touches sendToContextMenu must run UpdateSendToMenu first.
	/// </summary>
	private SendToMenu sendToMenu;
	private ContextMenuStrip foldersContextMenu;
	private ContextMenuStrip sendToContextMenu;
	/// <summary>
	/// Set when an info dialog has been posted and not yet shown; it stops further check-limit
	/// events from posting another.
	/// </summary>
	private bool infoDialogPending;
	private AppearanceMode appearance;
	/// <summary>
	/// Both default to true until LoadSettings assigns the saved values through the properties.
	/// </summary>
	private bool showToolbars = true;
	private bool showStatusBar = true;
	
	/// <summary>
	/// Initializes a new instance of the MainForm class.
	/// </summary>
	public MainForm()
	{
		InitializeComponent();
		// Must follow InitializeComponent: it overwrites the texts the designer set on items that
		// exist only after that call.
		ApplyTexts();
		
		if (Helpers.IsMono ())
		{
			// Mono's ToolStripPanel ignores the designer's rows and sizes the top panel for one
			// row, which hides the toolbars, and keeps the room of a hidden bar; there the bars
			// are docked around the content instead. The status bar gets back its table layout,
			// which the panel had set to a stack that overflows the items after the spring label.
			mainToolStrip.Dock = imageToolStrip.Dock = DockStyle.Top;
			statusStrip.Dock = DockStyle.Bottom;
			statusStrip.LayoutStyle = ToolStripLayoutStyle.Table;
			toolStripContainer.ContentPanel.Controls.Add (imageToolStrip);
			toolStripContainer.ContentPanel.Controls.Add (mainToolStrip);
			toolStripContainer.ContentPanel.Controls.Add (statusStrip);
		}
		
		Icon = CursorResources.AppIcon();
		// Open is bold because a click on a file or folder runs it (FileBrowser_FileClicked and
		// FileBrowser_FolderClicked both call OpenMenuItem_Click).
		openContextMenuItem.Font = new System.Drawing.Font (openContextMenuItem.Font, System.Drawing.FontStyle.Bold);
	}
	
	protected override void OnHandleCreated (EventArgs e)
	{
		base.OnHandleCreated (e);
		this.SetMenuStrip (mainMenuStrip);
		
		// The view is initialized before LoadSettings, because the property setters LoadSettings
		// calls end in UpdateControls, which queries the browser.
		fileBrowser.InitializeView();
		
		// The clipboard viewer is given this form; its change handler touches both Paste items and
		// the browser, which exist by now.
		clipboardViewer = new ClipboardViewerWindow (this);
		clipboardViewer.AddClipboardChanged (new EventHandler (ClipboardViewer_ClipboardChanged));
		// Runs last, so the view and the clipboard viewer are ready for the UpdateControls calls
		// made by the setters it triggers.
		LoadSettings();
	}
	
	protected override void OnShown (EventArgs e)
	{
		base.OnShown (e);
		
		// Marks the form busy, lets pending messages paint the disabled controls, refreshes the
		// tree with no node given (as EditFilter does after a filter change), and then restores
		// the normal state.
		UpdateControls (true);
		Application.DoEvents();
		fileBrowser.RefreshNode (null);
		UpdateControls (false);
	}
	
	protected override void OnClosed (EventArgs e)
	{
		base.OnClosed (e);
		// Leaves the application once the window has closed; OnClosing decides first whether
		// closing may go ahead.
		Program.Exit (true);
	}
	
	protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
	{
		// Closing is refused while the browser refreshes, and the settings are saved only when
		// closing goes ahead.
		if (fileBrowser.IsRefreshing())
		{
			e.Cancel = true;
		}
		else
		{
			SaveSettings();
		}
		
		base.OnClosing (e);
	}
	
	private void FileBrowser_FolderClicked (object sender, TextEventArgs e)
	{
		// The event's text is ignored: OpenMenuItem_Click acts on the browser's selection, just as
		// the Open menu item does.
		OpenMenuItem_Click (sender, new EventArgs());
	}
	
	private void FileBrowser_FileClicked (object sender, TextEventArgs e)
	{
		OpenMenuItem_Click (sender, new EventArgs());
	}
	
	private void FileBrowser_FolderSelected (object sender, TextEventArgs e)
	{
		SetStatusText (e.GetText());
		UpdateControls();
	}
	
	private void FileBrowser_FileSelected (object sender, TextEventArgs e)
	{
		// The preview loads only for an image file while the viewer is shown and only when the
		// file differs from the one already shown. In that branch no status text is set.
		if (ImageLoader.IsImageFile (e.GetText()) && showViewer && e.GetText() != previewPath)
		{
			if (LoadPreview (e.GetText()))
			{
				// Recorded only on success, so an image that failed to load is tried again the
				// next time it is selected.
				previewPath = e.GetText();
			}
			
			UpdateControls();
			return;
		}
		
		// Non-images, reselection of the shown image and any selection with the viewer hidden show
		// the path in the status bar instead.
		SetStatusText (e.GetText());
		UpdateControls();
	}
	
	private void FileBrowser_ItemLoading (object sender, TextEventArgs e)
	{
		// Shows the text of each item as the browser reports it loading, which gives progress
		// during a refresh.
		SetStatusText (e.GetText());
	}
	
	private void FileBrowser_FolderExpanded (object sender, TextEventArgs e)
	{
		// Skipped during a refresh: UpdateControls() re-enables every control and would undo the
		// busy state that FileBrowser_RefreshStarted set. FileBrowser_RefreshEnded performs the
		// full update afterwards.
		if (!fileBrowser.IsRefreshing())
		{
			UpdateControls();
		}
	}
	
	private void FileBrowser_FolderCollapsed (object sender, TextEventArgs e)
	{
		if (!fileBrowser.IsRefreshing())
		{
			UpdateControls();
		}
	}
	
	private void FileBrowser_FolderUnchecked (object sender, TextEventArgs e)
	{
		// Same refresh guard as for expand and collapse.
		if (!fileBrowser.IsRefreshing())
		{
			UpdateControls();
		}
	}
	
	private void FileBrowser_FolderChecked (object sender, TextEventArgs e)
	{
		if (!fileBrowser.IsRefreshing())
		{
			UpdateControls();
		}
	}
	
	private void FileBrowser_RefreshStarted (object sender, EventArgs e)
	{
		// The start of a refresh marks the form busy. Its end and a change of the selected items
		// restore the normal state.
		UpdateControls (true);
	}
	
	private void FileBrowser_RefreshEnded (object sender, EventArgs e)
	{
		UpdateControls (false);
	}
	
	private void FileBrowser_SelectedItemsChanged (object sender, EventArgs e)
	{
		UpdateControls (false);
	}
	
	private void PictureViewer_ImageMouseMove (object sender, MouseEventArgs e)
	{
		// With no image loaded the label is left as it is and the image bounds are not read.
		if (pictureViewer.GetImage() == null)
		{
			return;
		}
		
		// A position is shown only while the pointer lies within the image's pixel bounds. Moves
		// outside clear the label.
		if (NumericHelper.IsInRange (e.X, 0, pictureViewer.GetImage().Width, true) && NumericHelper.IsInRange (e.Y, 0, pictureViewer.GetImage().Height, true))
		{
			// A pointer at (120, 45) shows "120", a separator from the resources, then "45".
			positionStatusLabel.Text = e.X.ToString() + ResourceStrings.GetString (102193104) + e.Y.ToString();
			return;
		}
		
		positionStatusLabel.Text = string.Empty;
	}
	
	/// <summary>
	/// Double-clicking the splitter centres it on the split axis; a vertical split 1016 pixels wide
	/// gets a distance of 508.
	/// </summary>
	private void SplitContainer_DoubleClick (object sender, EventArgs e)
	{
		if (splitContainer.Orientation == Orientation.Vertical)
		{
			splitContainer.SplitterDistance = splitContainer.Width / 2;
		}
		else
		{
			splitContainer.SplitterDistance = splitContainer.Height / 2;
		}
	}
	
	private void OverviewWindow_Closed (object sender, EventArgs e)
	{
		// Runs when the overview window itself closes; the setter then unhooks this handler, hides
		// the window and clears the Overview check mark.
		ShowOverview = false;
	}
	
	private void ItemContextMenu_Opening (object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Opening is cancelled while any mouse button is held, so the menu opens only on a release
		// or from the keyboard.
		e.Cancel = Control.MouseButtons != MouseButtons.None;
		
		if (!e.Cancel)
		{
			// The file browser's item tips are hidden only when this menu really opens, so no tip
			// shows over the menu.
			fileBrowser.HideItemTips();
		}
		
		// These updates run even when opening was cancelled, so the open-with and send-to items
		// stay current in either case.
		UpdateOpenWithMenu();
		UpdateSendToMenu();
		// Must come after UpdateSendToMenu, which creates sendToContextMenu on its first call. The
		// shared dropdown is given to the context item here, as FileMenuItem_DropDownOpening gives
		// it to the File menu item.
		sendToContextMenu.OwnerItem = sendToContextMenuItem;
	}
	
	private void ClipboardViewer_ClipboardChanged (object sender, EventArgs e)
	{
		// The context Paste item copies the main item's state, the same way UpdateControls keeps
		// it.
		pasteMenuItem.Enabled = fileBrowser.CanPaste();
		pasteContextMenuItem.Enabled = pasteMenuItem.Enabled;
	}
	
	private void OpenMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.StartItemProcess (fileBrowser);
	}
	
	private void OpenWithMenuItem_Click (object sender, EventArgs e)
	{
		// With no handlers loaded, UpdateOpenWithMenu leaves the item without a submenu, so the
		// click itself opens the choose-program dialog. With handlers, the click only opens the
		// submenu.
		if (openWithMenuItem.DropDown == null || openWithMenuItem.DropDown.Items.Count == 0)
		{
			FileActions.ChooseProgram (fileBrowser);
		}
	}
	
	private void ChooseProgramMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.ChooseProgram (fileBrowser);
	}
	
	private void SaveAsMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.CreateTextDocument (fileBrowser);
	}
	
	private void OpenPathMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.CreateFolder (fileBrowser);
	}
	
	private void EjectMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.EjectDrive (fileBrowser);
	}
	
	private void DrivePropertiesMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.CreateShortcut (fileBrowser);
	}
	
	private void RenameMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.RenameItem (fileBrowser);
	}
	
	private void DeleteMenuItem_Click (object sender, EventArgs e)
	{
		// Only Shift held alone deletes without recycling; no modifier, or Shift together with
		// other keys, recycles.
		bool recycle = !(Control.ModifierKeys == Keys.Shift);
		FileActions.DeleteItems (fileBrowser, recycle);
	}
	
	private void OpenSelectionMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.OpenSelection (fileBrowser);
	}
	
	private void ExitMenuItem_Click (object sender, EventArgs e)
	{
		// Close goes through OnClosing, which refuses while a refresh runs.
		Close();
	}
	
	private void CutMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.CutSelectedItems();
		// The clipboard viewer message that updates Paste comes from Windows only.
		ClipboardViewer_ClipboardChanged (sender, e);
	}
	
	private void CopyMenuItem_Click (object sender, EventArgs e)
	{
		// Updates Paste directly for the same reason as Cut.
		fileBrowser.CopySelectedItems();
		ClipboardViewer_ClipboardChanged (sender, e);
	}
	
	private void PasteMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.PasteItems();
	}
	
	private void CopyToMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.CopyItemsTo (fileBrowser);
	}
	
	private void MoveToMenuItem_Click (object sender, EventArgs e)
	{
		FileActions.MoveItemsTo (fileBrowser);
	}
	
	private void SelectAllMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectAll();
	}
	
	private void InvertSelectionMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.InvertSelection();
	}
	
	private void GoToMenuItem_Click (object sender, EventArgs e)
	{
		// The path dialog starts empty and returns the entered path through the ref argument; only
		// OK leads to Navigate.
		string path = string.Empty;
		
		if (PathPickerForm.ShowPathDialog (ref path) == DialogResult.OK)
		{
			Navigate (path);
		}
	}
	
	private void UpMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectParent();
	}
	
	private void PreviousMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectPrevious();
	}
	
	private void NextMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectNext();
	}
	
	private void PreviousSiblingMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectPreviousSibling();
	}
	
	private void NextSiblingMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.SelectNextSibling();
	}
	
	private void RefreshButton_Click (object sender, EventArgs e)
	{
		fileBrowser.RefreshSelection();
	}
	
	private void StopButton_Click (object sender, EventArgs e)
	{
		fileBrowser.CancelRefresh();
	}
	
	private void ViewerMenuItem_Click (object sender, EventArgs e)
	{
		// Each toggle goes through its property setter, which also updates the layout and the
		// check marks.
		ShowViewer = !ShowViewer;
	}
	
	private void FullScreenMenuItem_Click (object sender, EventArgs e)
	{
		// Entering or leaving full screen runs OnEnterFullScreen or OnExitFullScreen, which hide
		// or restore the bars.
		this.SetFullScreen (!IsFullScreen());
	}
	
	private void ToolbarsMenuItem_Click (object sender, EventArgs e)
	{
		ShowToolbars = !ShowToolbars;
	}
	
	private void StatusBarMenuItem_Click (object sender, EventArgs e)
	{
		ShowStatusBar = !ShowStatusBar;
	}
	
	// The bulk walks run after the click has returned: Mono's menu holds the input until its
	// Click handler ends, so Stop and Esc could not reach a walk run inside it.
	private void ExpandAllMenuItem_Click (object sender, EventArgs e)
	{
		BeginInvoke (new MethodInvoker (fileBrowser.ExpandAll));
	}
	
	private void CollapseAllMenuItem_Click (object sender, EventArgs e)
	{
		BeginInvoke (new MethodInvoker (fileBrowser.CollapseAllAndCollect));
	}
	
	private void CheckAllMenuItem_Click (object sender, EventArgs e)
	{
		BeginInvoke (new MethodInvoker (fileBrowser.CheckAll));
	}
	
	private void UncheckAllMenuItem_Click (object sender, EventArgs e)
	{
		BeginInvoke (new MethodInvoker (fileBrowser.UncheckAllAndCollect));
	}
	
	private void ListModeMenuItem_Click (object sender, EventArgs e)
	{
		// Both modes go through SetFolderViewMode, which applies the mode to the browser and then
		// refreshes the check marks.
		SetFolderViewMode (FolderViewMode.List);
	}
	
	private void DetailsModeMenuItem_Click (object sender, EventArgs e)
	{
		SetFolderViewMode (FolderViewMode.Details);
	}
	
	private void PropertiesMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.ChooseColumns();
	}
	
	private void EditItemMenuItem_Click (object sender, EventArgs e)
	{
		fileBrowser.ChooseSortOrder();
	}
	
	private void FilterMenuItem_Click (object sender, EventArgs e)
	{
		EditFilter();
	}
	
	private void DragMode1MenuItem_Click (object sender, EventArgs e)
	{
		// Each of the three entry points (menu, context menu and toolbar button) uses this
		// handler; ToggleDragMode turns the mode off when it is already active.
		ToggleDragMode (1);
	}
	
	private void DragMode2MenuItem_Click (object sender, EventArgs e)
	{
		ToggleDragMode (2);
	}
	
	private void DragMode3MenuItem_Click (object sender, EventArgs e)
	{
		ToggleDragMode (3);
	}
	
	private void ZoomMenuItem_Click (object sender, EventArgs e)
	{
		PromptZoom();
	}
	
	private void ActualSizeMenuItem_Click (object sender, EventArgs e)
	{
		// Zoom 1 means one image pixel per screen pixel.
		pictureViewer.SetZoom (1f);
	}
	
	private void ZoomToFitMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.ZoomToFit();
	}
	
	private void FitToWidthMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.FitToWidth();
	}
	
	private void FitToHeightMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.FitToHeight();
	}
	
	private void RotateLeftMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.Rotate (RotateDirection.Left);
	}
	
	private void RotateRightMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.Rotate (RotateDirection.Right);
	}
	
	private void FlipHorizontalMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.Flip (FlipAxis.Horizontal);
	}
	
	private void FlipVerticalMenuItem_Click (object sender, EventArgs e)
	{
		pictureViewer.Flip (FlipAxis.Vertical);
	}
	
	private void OverviewMenuItem_Click (object sender, EventArgs e)
	{
		ShowOverview = !ShowOverview;
	}
	
	private void ConnectDriveMenuItem_Click (object sender, EventArgs e)
	{
		// The connect and disconnect dialogs are owned by this form.
		NativeMethods.ShowConnectDialog (this);
	}
	
	private void DisconnectDriveMenuItem_Click (object sender, EventArgs e)
	{
		NativeMethods.ShowDisconnectDialog (this);
	}
	
	private void ExportMenuItem_Click (object sender, EventArgs e)
	{
		ShowExportDialog();
	}
	
	private void OptionsMenuItem_Click (object sender, EventArgs e)
	{
		// After the options dialog closes with OK, only the browser's scroll bars are refreshed.
		if (FolderViewOptionsForm.ShowSettingsDialog() == DialogResult.OK)
		{
			fileBrowser.RefreshScrollBars();
		}
	}
	
	private void HelpTopicsMenuItem_Click (object sender, EventArgs e)
	{
		Program.ShowHelp();
	}
	
	private void ManualMenuItem_Click (object sender, EventArgs e)
	{
		Program.OpenManual();
	}
	
	private void ChangelogMenuItem_Click (object sender, EventArgs e)
	{
		Program.OpenChangelog();
	}
	
	private void LicenseMenuItem_Click (object sender, EventArgs e)
	{
		Program.OpenLicenseFile();
	}
	
	private void AboutMenuItem_Click (object sender, EventArgs e)
	{
		Program.ShowAbout();
	}
	
	/// <summary>
	/// Shows or hides the overview window, which Program owns.
	/// </summary>
	public bool ShowOverview
	{
		get
		{
			return showOverview;
		}
		set
		{
			showOverview = value;
			
			// The window is shown only while the viewer is also on; otherwise the flag is still
			// kept, and ShowViewer shows the window later.
			if (showOverview && showViewer)
			{
				Program.GetOverviewWindow().Show();
				// The handler is added after each show and removed before each hide, so a window
				// closed by the user switches the flag off.
				Program.GetOverviewWindow().AddClosed (new EventHandler (OverviewWindow_Closed));
			}
			else
			{
				// Removal with a new delegate works because delegates with the same target and
				// method compare equal.
				Program.GetOverviewWindow().RemoveClosed (new EventHandler (OverviewWindow_Closed));
				Program.GetOverviewWindow().Hide();
			}
			
			UpdateControls();
		}
	}
	
	public bool ShowToolbars
	{
		get
		{
			return showToolbars;
		}
		set
		{
			showToolbars = value;
			mainToolStrip.Visible = showToolbars;
			// The image bar needs both flags; with the viewer off it stays hidden even when
			// toolbars are on.
			imageToolStrip.Visible = showToolbars && showViewer;
			UpdateControls();
			// Raises a resize so the layout accounts for the bars that were shown or hidden.
			this.OnResize (new EventArgs());
		}
	}
	
	public bool ShowStatusBar
	{
		get
		{
			return showStatusBar;
		}
		set
		{
			showStatusBar = value;
			statusStrip.Visible = showStatusBar;
			UpdateControls();
			this.OnResize (new EventArgs());
		}
	}
	
	/// <summary>
	/// Shows or hides the viewer panel and its status labels, and loads or drops the preview to
	/// match.
	/// </summary>
	public bool ShowViewer
	{
		get
		{
			return showViewer;
		}
		set
		{
			// Recorded before the change, so the selected image is loaded only on a switch from
			// hidden to shown and not when the viewer is set on again.
			bool wasHidden = !showViewer;
			showViewer = value;
			positionStatusLabel.Visible = showViewer;
			imageSizeStatusLabel.Visible = showViewer;
			this.OnResize (new EventArgs());
			// In full screen the image bar stays hidden even with viewer and toolbars on;
			// OnExitFullScreen restores it.
			imageToolStrip.Visible = showViewer && showToolbars && !IsFullScreen();
			splitContainer.Panel2Collapsed = !showViewer;
			
			// An overview the user asked for follows the viewer's visibility.
			if (ShowOverview)
			{
				Program.GetOverviewWindow().Visible = showViewer;
			}
			
			if (!showViewer)
			{
				// The image and previewPath are dropped together, so showing the viewer again
				// reloads the selection instead of matching a stale path.
				pictureViewer.SetImage (null);
				previewPath = null;
			}
			else if (wasHidden)
			{
				// Paints the form with the panel expanded before the selected image is decoded.
				this.Refresh();
				
				string selectedPath = fileBrowser.GetSelectedPathOrNull();
				
				// The selection is previewed only if it exists and is an image; previewPath is set
				// only after a successful load.
				if (!string.IsNullOrEmpty (selectedPath) && ImageLoader.IsImageFile (selectedPath) && LoadPreview (selectedPath))
				{
					previewPath = selectedPath;
				}
			}
			
			UpdateControls();
		}
	}
	
	protected override void OnEnterFullScreen()
	{
		// Every bar is hidden in full screen; the saved flags are left as they are, so leaving
		// full screen can restore them.
		mainToolStrip.Visible = false;
		imageToolStrip.Visible = false;
		statusStrip.Visible = false;
		UpdateControls();
	}
	
	protected override void OnExitFullScreen()
	{
		if (ShowToolbars)
		{
			// On exit, bars return only where their flags allow, and the image bar also needs the
			// viewer.
			imageToolStrip.Visible = showViewer;
			mainToolStrip.Visible = true;
		}
		
		if (ShowStatusBar)
		{
			statusStrip.Visible = true;
		}
		
		UpdateControls();
	}
	
	public FileBrowserView FileBrowser
	{
		get
		{
			return fileBrowser;
		}
	}
	
	public PictureViewer PictureViewer
	{
		get
		{
			return pictureViewer;
		}
	}
	
	/// <summary>
	/// Replaces the designer's texts with localized ones. Buttons show only images, so their Text
	/// serves as the tooltip.
	/// </summary>
	private void ApplyTexts()
	{
		// Appends a resource suffix to the caption the designer set; calling this twice would
		// append it twice.
		Text = Text + ResourceStrings.GetString (102193115);
		fileMenuItem.Text = ResourceText.FileMenu();
		editMenuItem.Text = ResourceText.EditMenu();
		goMenuItem.Text = ResourceText.GoMenu();
		viewMenuItem.Text = ResourceText.ViewMenu();
		treeMenuItem.Text = ResourceText.TreeMenu();
		imageMenuItem.Text = ResourceText.ImageMenu();
		toolsMenuItem.Text = ResourceText.ToolsMenu();
		helpMenuItem.Text = ResourceText.HelpMenu();
		openMenuItem.Text = ResourceText.Open();
		shellMenuItem.Text = ResourceText.Shell();
		sendToMenuItem.Text = ResourceText.SendTo();
		ejectMenuItem.Text = ResourceText.Eject();
		drivePropertiesMenuItem.Text = ResourceText.DriveProperties();
		renameMenuItem.Text = ResourceText.Rename();
		deleteMenuItem.Text = ResourceText.Delete();
		openSelectionMenuItem.Text = ResourceText.OpenSelection();
		exitMenuItem.Text = ResourceText.Exit();
		saveAsMenuItem.Text = ResourceText.SaveAs();
		openPathMenuItem.Text = ResourceText.OpenPath();
		cutMenuItem.Text = ResourceText.Cut();
		copyMenuItem.Text = ResourceText.Copy();
		pasteMenuItem.Text = ResourceText.Paste();
		copyToMenuItem.Text = ResourceText.CopyTo();
		moveToMenuItem.Text = ResourceText.MoveTo();
		selectAllMenuItem.Text = ResourceText.SelectAll();
		invertSelectionMenuItem.Text = ResourceText.InvertSelection();
		goToMenuItem.Text = ResourceText.GoTo();
		upMenuItem.Text = ResourceText.Up();
		previousMenuItem.Text = ResourceText.Previous();
		nextMenuItem.Text = ResourceText.Next();
		previousSiblingMenuItem.Text = ResourceText.PreviousSibling();
		nextSiblingMenuItem.Text = ResourceText.NextSibling();
		foldersMenuItem.Text = ResourceText.Folders();
		refreshMenuItem.Text = ResourceText.Refresh();
		stopMenuItem.Text = ResourceText.Stop();
		viewerMenuItem.Text = ResourceText.Viewer();
		fullScreenMenuItem.Text = ResourceText.FullScreen();
		toolbarsMenuItem.Text = ResourceText.Toolbars();
		statusBarMenuItem.Text = ResourceText.StatusBar();
		expandAllMenuItem.Text = ResourceText.ExpandAll();
		collapseAllMenuItem.Text = ResourceText.CollapseAll();
		checkAllMenuItem.Text = ResourceText.CheckAll();
		uncheckAllMenuItem.Text = ResourceText.UncheckAll();
		listModeMenuItem.Text = ResourceText.ListMode();
		detailsModeMenuItem.Text = ResourceText.DetailsMode();
		propertiesMenuItem.Text = ResourceText.Properties();
		editItemMenuItem.Text = ResourceText.EditItem();
		filterMenuItem.Text = ResourceText.Filter();
		dragMode1MenuItem.Text = ResourceText.DragMode1();
		dragMode2MenuItem.Text = ResourceText.DragMode2();
		dragMode3MenuItem.Text = ResourceText.DragMode3();
		zoomMenuItem.Text = ResourceText.Zoom();
		actualSizeMenuItem.Text = ResourceText.ActualSize();
		zoomToFitMenuItem.Text = ResourceText.ZoomToFit();
		fitToWidthMenuItem.Text = ResourceText.FitToWidth();
		fitToHeightMenuItem.Text = ResourceText.FitToHeight();
		rotateLeftMenuItem.Text = ResourceText.RotateLeft();
		rotateRightMenuItem.Text = ResourceText.RotateRight();
		flipHorizontalMenuItem.Text = ResourceText.FlipHorizontal();
		flipVerticalMenuItem.Text = ResourceText.FlipVertical();
		overviewMenuItem.Text = ResourceText.Overview();
		connectDriveMenuItem.Text = ResourceText.ConnectDrive();
		disconnectDriveMenuItem.Text = ResourceText.DisconnectDrive();
		exportMenuItem.Text = ResourceText.Export();
		optionsMenuItem.Text = ResourceText.Options();
		helpTopicsMenuItem.Text = ResourceText.HelpTopics();
		manualMenuItem.Text = ResourceText.Manual();
		changelogMenuItem.Text = ResourceText.Changelog();
		licenseMenuItem.Text = ResourceText.License();
		aboutMenuItem.Text = ResourceText.About();
		openContextMenuItem.Text = ResourceText.Open();
		shellContextMenuItem.Text = ResourceText.Shell();
		saveAsMenuItem.Text = ResourceText.SaveAs();
		openPathMenuItem.Text = ResourceText.OpenPath();
		sendToContextMenuItem.Text = ResourceText.SendTo();
		ejectContextMenuItem.Text = ResourceText.Eject();
		cutContextMenuItem.Text = ResourceText.Cut();
		copyContextMenuItem.Text = ResourceText.Copy();
		pasteContextMenuItem.Text = ResourceText.Paste();
		drivePropertiesContextMenuItem.Text = ResourceText.DriveProperties();
		renameContextMenuItem.Text = ResourceText.Rename();
		deleteContextMenuItem.Text = ResourceText.Delete();
		openSelectionContextMenuItem.Text = ResourceText.OpenSelection();
		chooseProgramMenuItem.Text = ResourceText.ChooseProgram();
		dragMode1ContextMenuItem.Text = ResourceText.DragMode1();
		dragMode2ContextMenuItem.Text = ResourceText.DragMode2();
		dragMode3ContextMenuItem.Text = ResourceText.DragMode3();
		actualSizeContextMenuItem.Text = ResourceText.ActualSize();
		zoomToFitContextMenuItem.Text = ResourceText.ZoomToFit();
		fitToWidthContextMenuItem.Text = ResourceText.FitToWidth();
		fitToHeightContextMenuItem.Text = ResourceText.FitToHeight();
		rotateLeftContextMenuItem.Text = ResourceText.RotateLeft();
		rotateRightContextMenuItem.Text = ResourceText.RotateRight();
		flipHorizontalContextMenuItem.Text = ResourceText.FlipHorizontal();
		flipVerticalContextMenuItem.Text = ResourceText.FlipVertical();
		viewerButton.Text = ResourceText.ViewerTip();
		fullScreenButton.Text = ResourceText.FullScreenTip();
		upButton.Text = ResourceText.UpTip();
		goToButton.Text = ResourceText.GoToTip();
		previousButton.Text = ResourceText.PreviousTip();
		nextButton.Text = ResourceText.NextTip();
		previousSiblingButton.Text = ResourceText.PreviousSiblingTip();
		nextSiblingButton.Text = ResourceText.NextSiblingTip();
		refreshButton.Text = ResourceText.RefreshTip();
		stopButton.Text = ResourceText.StopTip();
		expandAllButton.Text = ResourceText.ExpandAllTip();
		collapseAllButton.Text = ResourceText.CollapseAllTip();
		checkAllButton.Text = ResourceText.CheckAllTip();
		uncheckAllButton.Text = ResourceText.UncheckAllTip();
		listModeButton.Text = ResourceText.ListModeTip();
		detailsModeButton.Text = ResourceText.DetailsModeTip();
		propertiesButton.Text = ResourceText.PropertiesTip();
		editItemButton.Text = ResourceText.EditItemTip();
		filterButton.Text = ResourceText.FilterTip();
		openSelectionButton.Text = ResourceText.OpenSelectionTip();
		dragMode1Button.Text = ResourceText.DragMode1Tip();
		dragMode2Button.Text = ResourceText.DragMode2Tip();
		dragMode3Button.Text = ResourceText.DragMode3Tip();
		actualSizeButton.Text = ResourceText.ActualSizeTip();
		zoomToFitButton.Text = ResourceText.ZoomToFitTip();
		fitToWidthButton.Text = ResourceText.FitToWidthTip();
		fitToHeightButton.Text = ResourceText.FitToHeightTip();
		rotateLeftButton.Text = ResourceText.RotateLeftTip();
		rotateRightButton.Text = ResourceText.RotateRightTip();
		flipHorizontalButton.Text = ResourceText.FlipHorizontalTip();
		flipVerticalButton.Text = ResourceText.FlipVerticalTip();
		overviewButton.Text = ResourceText.OverviewTip();
	}
	
	/// <summary>
	/// Returns true when the viewer now shows what was asked for: no image for a null or empty
	/// path, or the loaded image. On a load error it warns and returns false, leaving the previous
	/// image in place.
	/// </summary>
	private bool LoadPreview (string path)
	{
		bool result = false;
		
		// An empty path clears the viewer, the status message and the size label, and counts as
		// success.
		if (string.IsNullOrEmpty (path))
		{
			pictureViewer.SetImage (null);
			SetStatusText (string.Empty);
			imageSizeStatusLabel.Text = string.Empty;
			result = true;
		}
		else
		{
			try
			{
				System.Drawing.Image image = ImageLoader.LoadImage (path);
				// The size label reads width, a separator from the resources, then height, for
				// example "800" then "600".
				imageSizeStatusLabel.Text = image.Width.ToString() + ResourceStrings.GetString (102193129) + image.Height.ToString();
				pictureViewer.SetImage (image);
				// Refreshes the controls so that the zoom, rotate and flip items reflect the new
				// image.
				UpdateControls();
				result = true;
			}
			catch (Exception ex)
			{
				MessageHelper.ShowWarning (ex.Message);
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Recomputes the state of every item. Busy mode instead disables nearly everything except
	/// Stop. Buttons and context items copy their menu items, so each menu item must be set before
	/// its copies.
	/// </summary>
	private void UpdateControls (bool busy)
	{
		if (busy)
		{
			DisableControls();
			return;
		}
		
		// Read once because many File and Edit items share this one condition.
		bool canModifySelection = fileBrowser.CanModifySelection();
		shellMenuItem.Enabled = fileBrowser.IsBranchSelected();
		openMenuItem.Enabled = canModifySelection;
		openWithMenuItem.Enabled = canModifySelection;
		sendToMenuItem.Enabled = canModifySelection;
		// Eject is enabled only for a CD drive; its context item and separator are later hidden to
		// match.
		ejectMenuItem.Enabled = FileActions.IsCdDrive (fileBrowser);
		drivePropertiesMenuItem.Enabled = fileBrowser.IsFocusedItemSelected();
		renameMenuItem.Enabled = canModifySelection;
		deleteMenuItem.Enabled = canModifySelection;
		openSelectionMenuItem.Enabled = fileBrowser.HasSelectedPaths();
		exitMenuItem.Enabled = true;
		openSelectionButton.Enabled = openSelectionMenuItem.Enabled;
		
		cutMenuItem.Enabled = canModifySelection;
		copyMenuItem.Enabled = canModifySelection;
		pasteMenuItem.Enabled = fileBrowser.CanPaste();
		copyToMenuItem.Enabled = canModifySelection;
		moveToMenuItem.Enabled = canModifySelection;
		selectAllMenuItem.Enabled = fileBrowser.GetSelectedItem() != null;
		invertSelectionMenuItem.Enabled = selectAllMenuItem.Enabled;
		
		refreshMenuItem.Enabled = true;
		// Stop is disabled whenever the form is not busy; only DisableControls enables it.
		stopMenuItem.Enabled = false;
		viewerMenuItem.Enabled = true;
		fullScreenMenuItem.Enabled = true;
		// The bar toggles are disabled in full screen, where OnEnterFullScreen hides the bars
		// anyway.
		toolbarsMenuItem.Enabled = !IsFullScreen();
		statusBarMenuItem.Enabled = !IsFullScreen();
		fullScreenMenuItem.Checked = IsFullScreen();
		viewerMenuItem.Checked = showViewer;
		toolbarsMenuItem.Checked = showToolbars;
		statusBarMenuItem.Checked = showStatusBar;
		// The whole Image menu is hidden while the viewer is off.
		imageMenuItem.Visible = viewerMenuItem.Checked;
		viewerButton.Enabled = viewerMenuItem.Enabled;
		stopButton.Enabled = stopMenuItem.Enabled;
		refreshButton.Enabled = refreshMenuItem.Enabled;
		fullScreenButton.Enabled = fullScreenMenuItem.Enabled;
		fullScreenButton.Checked = fullScreenMenuItem.Checked;
		viewerButton.Checked = viewerMenuItem.Checked;
		
		goToMenuItem.Enabled = true;
		// Navigation items follow the browser's position, for example Up is disabled when the
		// selection has no parent.
		upMenuItem.Enabled = fileBrowser.SelectedHasParent();
		previousMenuItem.Enabled = fileBrowser.HasPreviousVisible();
		nextMenuItem.Enabled = fileBrowser.HasNextVisible();
		previousSiblingMenuItem.Enabled = fileBrowser.HasPreviousSibling();
		nextSiblingMenuItem.Enabled = fileBrowser.HasNextSibling();
		foldersMenuItem.Enabled = true;
		upButton.Enabled = upMenuItem.Enabled;
		goToButton.Enabled = goToMenuItem.Enabled;
		previousButton.Enabled = previousMenuItem.Enabled;
		nextButton.Enabled = nextMenuItem.Enabled;
		previousSiblingButton.Enabled = previousSiblingMenuItem.Enabled;
		nextSiblingButton.Enabled = nextSiblingMenuItem.Enabled;
		
		expandAllMenuItem.Enabled = true;
		collapseAllMenuItem.Enabled = true;
		checkAllMenuItem.Enabled = true;
		uncheckAllMenuItem.Enabled = true;
		listModeMenuItem.Enabled = fileBrowser.IsFocusedItemSelected();
		detailsModeMenuItem.Enabled = listModeMenuItem.Enabled;
		propertiesMenuItem.Enabled = listModeMenuItem.Enabled;
		editItemMenuItem.Enabled = listModeMenuItem.Enabled;
		filterMenuItem.Enabled = true;
		
		// View-mode checks come from the selected folder or, for a file, from its parent folder;
		// with nothing selected both are cleared.
		if (fileBrowser.GetSelectedBranch() != null)
		{
			listModeMenuItem.Checked = fileBrowser.GetSelectedBranch().GetViewMode() == FolderViewMode.List;
			detailsModeMenuItem.Checked = fileBrowser.GetSelectedBranch().GetViewMode() == FolderViewMode.Details;
		}
		else if (fileBrowser.GetSelectedLeaf() != null)
		{
			listModeMenuItem.Checked = fileBrowser.GetSelectedLeaf().GetParentNode().GetViewMode() == FolderViewMode.List;
			detailsModeMenuItem.Checked = fileBrowser.GetSelectedLeaf().GetParentNode().GetViewMode() == FolderViewMode.Details;
		}
		else
		{
			listModeMenuItem.Checked = false;
			detailsModeMenuItem.Checked = false;
		}
		
		expandAllButton.Enabled = expandAllMenuItem.Enabled;
		collapseAllButton.Enabled = collapseAllMenuItem.Enabled;
		checkAllButton.Enabled = checkAllMenuItem.Enabled;
		uncheckAllButton.Enabled = uncheckAllMenuItem.Enabled;
		listModeButton.Enabled = listModeMenuItem.Enabled;
		detailsModeButton.Enabled = detailsModeMenuItem.Enabled;
		propertiesButton.Enabled = propertiesMenuItem.Enabled;
		editItemButton.Enabled = editItemMenuItem.Enabled;
		filterButton.Enabled = filterMenuItem.Enabled;
		listModeButton.Checked = listModeMenuItem.Checked;
		detailsModeButton.Checked = detailsModeMenuItem.Checked;
		
		// At most one of the drag items can be checked; mode 0 leaves all three unchecked.
		dragMode1MenuItem.Checked = pictureViewer.GetDragMode() == 1;
		dragMode2MenuItem.Checked = pictureViewer.GetDragMode() == 2;
		dragMode3MenuItem.Checked = pictureViewer.GetDragMode() == 3;
		bool hasImage = pictureViewer.GetImage() != null;
		dragMode1MenuItem.Enabled = hasImage;
		zoomMenuItem.Enabled = hasImage;
		dragMode2MenuItem.Enabled = hasImage;
		dragMode3MenuItem.Enabled = hasImage;
		actualSizeMenuItem.Enabled = hasImage;
		zoomToFitMenuItem.Enabled = hasImage;
		fitToWidthMenuItem.Enabled = hasImage;
		fitToHeightMenuItem.Enabled = hasImage;
		// Rotate and flip need a raster image, which is a narrower test than the hasImage test
		// used for zoom and drag.
		rotateLeftMenuItem.Enabled = pictureViewer.HasRasterImage();
		rotateRightMenuItem.Enabled = pictureViewer.HasRasterImage();
		flipHorizontalMenuItem.Enabled = pictureViewer.HasRasterImage();
		flipVerticalMenuItem.Enabled = pictureViewer.HasRasterImage();
		overviewMenuItem.Enabled = true;
		overviewMenuItem.Checked = showOverview;
		dragMode1Button.Checked = dragMode1MenuItem.Checked;
		dragMode2Button.Checked = dragMode2MenuItem.Checked;
		dragMode3Button.Checked = dragMode3MenuItem.Checked;
		zoomComboBox.Enabled = zoomMenuItem.Enabled;
		dragMode2Button.Enabled = dragMode2MenuItem.Enabled;
		dragMode3Button.Enabled = dragMode3MenuItem.Enabled;
		dragMode1Button.Enabled = dragMode1MenuItem.Enabled;
		actualSizeButton.Enabled = actualSizeMenuItem.Enabled;
		zoomToFitButton.Enabled = zoomToFitMenuItem.Enabled;
		fitToWidthButton.Enabled = fitToWidthMenuItem.Enabled;
		fitToHeightButton.Enabled = fitToHeightMenuItem.Enabled;
		rotateLeftButton.Enabled = rotateLeftMenuItem.Enabled;
		rotateRightButton.Enabled = rotateRightMenuItem.Enabled;
		flipHorizontalButton.Enabled = flipHorizontalMenuItem.Enabled;
		flipVerticalButton.Enabled = flipVerticalMenuItem.Enabled;
		overviewButton.Checked = overviewMenuItem.Checked;
		
		connectDriveMenuItem.Enabled = true;
		disconnectDriveMenuItem.Enabled = true;
		exportMenuItem.Enabled = true;
		optionsMenuItem.Enabled = true;
		
		// The item context menu is attached only while the focused item is selected; otherwise a
		// right-click shows none.
		fileBrowser.ContextMenuStrip = fileBrowser.IsFocusedItemSelected() ? itemContextMenu : null;
		shellContextMenuItem.Enabled = shellMenuItem.Enabled;
		sendToContextMenuItem.Enabled = sendToMenuItem.Enabled;
		ejectContextMenuItem.Enabled = ejectMenuItem.Enabled;
		cutContextMenuItem.Enabled = cutMenuItem.Enabled;
		copyContextMenuItem.Enabled = copyMenuItem.Enabled;
		pasteContextMenuItem.Enabled = pasteMenuItem.Enabled;
		drivePropertiesContextMenuItem.Enabled = drivePropertiesMenuItem.Enabled;
		renameContextMenuItem.Enabled = renameMenuItem.Enabled;
		deleteContextMenuItem.Enabled = deleteMenuItem.Enabled;
		openSelectionContextMenuItem.Enabled = openSelectionMenuItem.Enabled;
		// Disabled shell and eject context items are hidden together with their separators, so no
		// separators are left stranded.
		shellContextMenuItem.Visible = shellContextMenuItem.Enabled;
		shellContextSeparator.Visible = shellContextMenuItem.Enabled;
		ejectContextMenuItem.Visible = ejectContextMenuItem.Enabled;
		ejectContextSeparator.Visible = ejectContextMenuItem.Enabled;
		
		dragMode1ContextMenuItem.Checked = dragMode1MenuItem.Checked;
		dragMode2ContextMenuItem.Checked = dragMode2MenuItem.Checked;
		dragMode3ContextMenuItem.Checked = dragMode3MenuItem.Checked;
		dragMode1ContextMenuItem.Enabled = dragMode1MenuItem.Enabled;
		dragMode2ContextMenuItem.Enabled = zoomMenuItem.Enabled;
		dragMode2ContextMenuItem.Enabled = dragMode2MenuItem.Enabled;
		dragMode3ContextMenuItem.Enabled = dragMode3MenuItem.Enabled;
		actualSizeContextMenuItem.Enabled = actualSizeMenuItem.Enabled;
		zoomToFitContextMenuItem.Enabled = zoomToFitMenuItem.Enabled;
		fitToWidthContextMenuItem.Enabled = fitToWidthMenuItem.Enabled;
		fitToHeightContextMenuItem.Enabled = fitToHeightMenuItem.Enabled;
		rotateLeftContextMenuItem.Enabled = rotateLeftMenuItem.Enabled;
		rotateRightContextMenuItem.Enabled = rotateRightMenuItem.Enabled;
		flipHorizontalContextMenuItem.Enabled = flipHorizontalMenuItem.Enabled;
		flipVerticalContextMenuItem.Enabled = flipVerticalMenuItem.Enabled;
		
		UpdateFilterLabel();
		// Re-enables the browser that DisableControls disabled in busy mode.
		UiHelper.SetControlEnabled (fileBrowser, true);
	}
	
	private void UpdateFilterLabel()
	{
		// Shows the active filter's name, or the all-files text when there is none, followed by a
		// suffix from the resources.
		if (fileBrowser.GetFilter() != null)
		{
			filterStatusLabel.Text = fileBrowser.GetFilter().Name;
		}
		else
		{
			filterStatusLabel.Text = CursorResources.AllFilesText();
		}
		
		filterStatusLabel.Text += ResourceStrings.GetString (102193139);
	}
	
	/// <summary>
	/// The plain form used by most handlers, which always means "not busy".
	/// </summary>
	private void UpdateControls()
	{
		UpdateControls (false);
	}
	
	private void DisableControls()
	{
		// Busy state: the browser and the dropdown items of every top menu except Help are
		// disabled, along with every main toolbar item except Stop. The image toolbar, the context
		// menus and nested submenu items are left as they are.
		UiHelper.SetControlEnabled (fileBrowser, false);
		
		foreach (ToolStripMenuItem menuItem in mainMenuStrip.Items)
		{
			if (menuItem != helpMenuItem)
			{
				foreach (ToolStripItem item in menuItem.DropDownItems)
				{
					// Separators are skipped, and Stop is excluded so it can cancel the refresh.
					if (!(item is ToolStripSeparator) && item != stopMenuItem)
					{
						item.Enabled = false;
					}
				}
			}
		}
		
		stopMenuItem.Enabled = true;
		
		foreach (ToolStripItem item in mainToolStrip.Items)
		{
			if (!(item is ToolStripSeparator) && item != stopButton)
			{
				item.Enabled = false;
			}
		}
		
		stopButton.Enabled = true;
	}
	
	private void SetStatusText (string text)
	{
		messageStatusLabel.Text = text;
		// The label is repainted directly so that text set during long work shows up.
		messageStatusLabel.Invalidate();
	}
	
	private void SetFolderViewMode (FolderViewMode mode)
	{
		fileBrowser.SetViewMode (mode);
		UpdateControls();
	}
	
	private void ToggleDragMode (int mode)
	{
		// Choosing the active mode turns dragging off (mode 0); choosing another mode switches to
		// it. With mode 2 active, choosing 2 gives 0 and choosing 3 gives 3.
		pictureViewer.SetDragMode (pictureViewer.GetDragMode() == mode ? 0 : mode);
		UpdateControls();
	}
	
	private void EditFilter()
	{
		// The editor receives the current filter by ref and, on OK, returns the one to apply.
		FileFilter filter = fileBrowser.GetFilter();
		
		if (ItemPickerDialog.ShowEditor (ref filter) == DialogResult.OK)
		{
			fileBrowser.SetFilter (filter);
			// The tree is refreshed in full so that the items are filtered again.
			fileBrowser.RefreshNode (null);
			UpdateControls();
		}
	}
	
	private void PromptZoom()
	{
		// The prompt starts at the current zoom, bounded by the viewer's limits (0.01 to 16 as the
		// designer sets them); on cancel the zoom stays as it was.
		float zoom = pictureViewer.GetZoomFactor();
		
		if (Program.PromptNumber (ref zoom, pictureViewer.GetMinZoom(), pictureViewer.GetMaxZoom()) != DialogResult.OK)
		{
			return;
		}
		
		pictureViewer.SetZoom (zoom);
	}
	
	/// <summary>
	/// Selects a typed path in the tree and warns when it does not exist, is hidden by the filter,
	/// or cannot be selected.
	/// </summary>
	private void Navigate (string path)
	{
		bool isFile = File.Exists (path);
		bool isDirectory = Directory.Exists (path);
		
		if (!isDirectory && !isFile)
		{
			MessageHelper.ShowWarning (string.Format (ResourceText.PathNotFoundFormat(), path));
			return;
		}
		
		// Only files are checked against the active filter; folders are never refused by it.
		if (isFile && !FileFilter.IsIncluded (path, fileBrowser.GetFilter(), false))
		{
			MessageHelper.ShowWarning (string.Format (ResourceText.FileFilteredFormat(), path));
			return;
		}
		
		string fileName = null;
		
		// A file becomes its folder plus its name, so "dir\photo.jpg" selects the folder "dir" and
		// then the item "photo.jpg".
		if (isFile)
		{
			fileName = Path.GetFileName (path);
			path = Path.GetDirectoryName (path);
		}
		
		if (!fileBrowser.SelectPath (path, fileName))
		{
			// For a file the warning names its folder, since path has been replaced by then.
			MessageHelper.ShowWarning (string.Format (ResourceText.NavigateFailedFormat(), path));
		}
	}
	
	/// <summary>
	/// Passes the selected file's path to the export dialog only when it is an image and the
	/// focused item is selected; otherwise it passes null.
	/// </summary>
	private void ShowExportDialog()
	{
		string fileName = null;
		
		if (fileBrowser.GetSelectedLeaf() != null && fileBrowser.IsFocusedItemSelected())
		{
			fileName = (fileBrowser.GetSelectedLeaf().GetTag() as PathNode).GetFullPath();
			
			if (!ImageLoader.IsImageFile (fileName))
			{
				fileName = null;
			}
		}
		
		ExportDialog.Show (fileName);
	}
	
	private void FoldersMenu_ItemClicked (object sender, TextEventArgs e)
	{
		Navigate (e.GetText());
	}
	
	private void ShellMenu_ItemClicked (object sender, EntryEventArgs e)
	{
		FileActions.CreateFileFromTemplate (fileBrowser, e.GetEntry());
	}
	
	private void SendToMenu_ItemClicked (object sender, TextEventArgs e)
	{
		FileActions.SendItemsTo (fileBrowser, e.GetText());
	}
	
	private void OpenWithMenu_ItemClicked (object sender, SourceEventArgs e)
	{
		FileActions.LaunchItem (fileBrowser, e.GetSource());
		// The chosen handler is recorded after launching, so it becomes preferred for later opens.
		openWithMenu.SetPreferredHandler (e.GetSource());
	}
	
	private void FileMenuItem_DropDownOpening (object sender, EventArgs e)
	{
		UpdateOpenWithMenu();
		UpdateSendToMenu();
		// A dropdown shared by two items closes the menus of its owner item when one of its items
		// is clicked; Mono leaves that owner at the item last given the dropdown, so the item that
		// opens it is made its owner, as Windows Forms on .NET does when it shows it.
		sendToContextMenu.OwnerItem = sendToMenuItem;
		openWithContextMenu.OwnerItem = openWithMenuItem;
	}
	
	private void ShellMenuItem_DropDownOpening (object sender, EventArgs e)
	{
		EnsureShellMenu();
		// The shell dropdown is shared by the File menu item and the context item, so whichever
		// item opens it becomes its owner.
		shellContextMenu.OwnerItem = (ToolStripItem) sender;
	}
	
	private void GoMenuItem_DropDownOpening (object sender, EventArgs e)
	{
		EnsureFoldersMenu();
	}
	
	/// <summary>
	/// Built on the first opening of the Go menu and never rebuilt; later openings show the same
	/// folder items.
	/// </summary>
	private void EnsureFoldersMenu()
	{
		if (foldersMenuBuilder != null)
		{
			return;
		}
		
		foldersContextMenu = new ContextMenuStrip();
		foldersContextMenu.RenderMode = ToolStripRenderMode.ManagerRenderMode;
		// The new menu takes the renderer the manager holds at that moment, so it is styled like
		// the other menus.
		foldersContextMenu.Renderer = ToolStripManager.Renderer;
		foldersMenuItem.DropDown = foldersContextMenu;
		foldersMenuBuilder = new FoldersMenuBuilder (foldersContextMenu);
		foldersMenuBuilder.AddHandler (new ItemEventHandler (FoldersMenu_ItemClicked));
		foldersMenuBuilder.AddFolderItems();
	}
	
	/// <summary>
	/// Fills the shared shell dropdown once; its entries are created by the file actions when they
	/// are clicked.
	/// </summary>
	private void EnsureShellMenu()
	{
		if (shellMenu != null)
		{
			return;
		}
		
		shellMenu = new ShellContextMenu (shellContextMenu);
		shellMenu.AddItemClicked (new SelectionEventHandler (ShellMenu_ItemClicked));
		shellMenu.PopulateEntries();
	}
	
	/// <summary>
	/// Sets the open-with items for the current selection: disabled and hidden when nothing fit is
	/// selected, a submenu when handlers exist, and otherwise a plain item whose click opens the
	/// choose-program dialog.
	/// </summary>
	private void UpdateOpenWithMenu()
	{
		if (openWithMenu == null)
		{
			openWithMenu = new OpenWithMenu (openWithContextMenu, openWithSeparator);
			openWithMenu.AddItemClicked (new ViewEventHandler (OpenWithMenu_ItemClicked));
		}
		
		// Both items first get a resource suffix; it is removed again only when handlers load and
		// the submenu is attached.
		openWithMenuItem.Text = ResourceText.OpenWith() + ResourceStrings.GetString (102193029);
		openWithContextMenuItem.Text = ResourceText.OpenWith() + ResourceStrings.GetString (102193029);
		
		if (fileBrowser.GetSelectedLeaf() != null && fileBrowser.IsFocusedItemSelected())
		{
			string path = (fileBrowser.GetSelectedLeaf().GetTag() as PathNode).GetFullPath();
			// The extension is lowercased and then stripped of a resource prefix before being
			// compared with the excluded list, so "Photo.JPG" is compared in lowercase.
			string extension = Path.GetExtension (path).ToLower();
			extension = StringHelper.TrimPrefix (extension, ResourceStrings.GetString (102193039));
			
			object[] excludedExtensions = new object[] {
				ResourceStrings.GetString (102193047),
				ResourceStrings.GetString (102193049),
				ResourceStrings.GetString (102193059),
				ResourceStrings.GetString (102193077),
				ResourceStrings.GetString (102193087)
			};
			
			// Files with an excluded extension get neither a submenu nor the dialog: the menu item
			// is disabled and the context item hidden.
			if (Helpers.ArrayContains (extension, excludedExtensions))
			{
				openWithMenuItem.Enabled = false;
				openWithContextMenuItem.Visible = false;
				return;
			}
			
			// When handlers load, both items share the one dropdown and keep the plain text.
			if (openWithMenu.LoadHandlersFor (path))
			{
				openWithMenuItem.DropDown = openWithContextMenu;
				openWithContextMenuItem.DropDown = openWithContextMenu;
				openWithMenuItem.Text = ResourceText.OpenWith();
				openWithContextMenuItem.Text = ResourceText.OpenWith();
			}
			else
			{
				// Mono's DropDown setter throws on null; an empty dropdown leaves the item without
				// a submenu there as well.
				ToolStripDropDown none = Helpers.IsMono () ? new ToolStripDropDownMenu() : null;
				openWithMenuItem.DropDown = none;
				openWithContextMenuItem.DropDown = none;
			}
			
			// A fit selection always leaves the item enabled, with or without a submenu.
			openWithMenuItem.Enabled = true;
			openWithContextMenuItem.Visible = true;
			return;
		}
		
		// With no file selected, or when the focused item is not selected, the items are turned
		// off.
		openWithMenuItem.Enabled = false;
		openWithContextMenuItem.Visible = false;
	}
	
	/// <summary>
	/// Creates the shared send-to dropdown on the first call and rebuilds its entries on every
	/// call, so each menu opening shows current targets.
	/// </summary>
	private void UpdateSendToMenu()
	{
		if (sendToMenu == null)
		{
			sendToContextMenu = new ContextMenuStrip();
			sendToMenuItem.DropDown = sendToContextMenu;
			sendToContextMenuItem.DropDown = sendToContextMenu;
			sendToMenu = new SendToMenu (sendToContextMenu);
			sendToMenu.AddHandler (new ItemEventHandler (SendToMenu_ItemClicked));
		}
		
		sendToMenu.BuildSendToMenu();
	}
	
	/// <summary>
	/// Subscribed in the designer to the browser's check-limit event. It posts the info dialog at
	/// most once until it has been shown.
	/// </summary>
	private void FileBrowser_DirectoryChanged (object sender, EventArgs e)
	{
		if (infoDialogPending)
		{
			return;
		}
		
		// The flag is set after posting; ShowPendingInfoDialog clears it once the dialog has
		// appeared.
		DelayedAction.Post (new RepeatUntilDoneHandler (ShowPendingInfoDialog));
		infoDialogPending = true;
	}
	
	private bool ShowPendingInfoDialog()
	{
		if (fileBrowser.IsRefreshing())
		{
			// Returns false while a refresh runs, so the dialog does not open over the busy form;
			// it returns true once the dialog has been shown.
			return false;
		}
		
		InfoDialog.ShowInfoDialog (true);
		infoDialogPending = false;
		return true;
	}
	
	/// <summary>
	/// Applies the saved settings in an order the setters depend on: toolbars before viewer,
	/// because ShowViewer reads showToolbars for the image bar, and viewer before overview, because
	/// ShowOverview shows its window only while the viewer is on.
	/// </summary>
	public void LoadSettings()
	{
		LoadFolderViewSettings();
		LoadImageViewSettings();
		
		ShowToolbars = Program.GetSettings().GetMainWindowSettings().ShowToolbars;
		ShowStatusBar = Program.GetSettings().GetMainWindowSettings().ShowStatusBar;
		ShowViewer = Program.GetSettings().GetMainWindowSettings().ShowViewer;
		Appearance = Program.GetSettings().GetMainWindowSettings().Appearance;
		ShowOverview = Program.GetSettings().GetMainWindowSettings().ShowOverview;
		Size = Program.GetSettings().GetMainWindowSettings().Size;
		Location = Program.GetSettings().GetMainWindowSettings().Location;
		
		FormWindowState windowState = Program.GetSettings().GetMainWindowSettings().WindowState;
		
		// A saved minimized state is not restored, so the window never opens minimized.
		if (windowState != FormWindowState.Minimized)
		{
			WindowState = windowState;
		}
		
		// A window that is not maximized is moved back on screen in case its saved bounds lie
		// outside the current screens.
		if (windowState != FormWindowState.Maximized)
		{
			UiHelper.KeepFormOnScreen (this);
		}
		
		int splitterDistance = Program.GetSettings().GetMainWindowSettings().SplitterDistance;
		// -1 marks "no saved distance" and becomes half the window width; a window 1016 pixels
		// wide gets 508.
		splitContainer.SplitterDistance = splitterDistance == -1 ? this.Width / 2 : splitterDistance;
		// Full screen is applied last, after the bounds it will need to restore.
		this.SetFullScreen (Program.GetSettings().GetMainWindowSettings().FullScreen);
		UpdateControls();
	}
	
	/// <summary>
	/// Stores the window state; size and location are stored only for a normal window, so a
	/// maximized window keeps its earlier normal bounds.
	/// </summary>
	public void SaveSettings()
	{
		Program.GetSettings().GetMainWindowSettings().ShowToolbars = ShowToolbars;
		Program.GetSettings().GetMainWindowSettings().ShowStatusBar = ShowStatusBar;
		Program.GetSettings().GetMainWindowSettings().ShowViewer = ShowViewer;
		
		Program.GetSettings().GetMainWindowSettings().Appearance = Appearance;
		Program.GetSettings().GetMainWindowSettings().ShowOverview = ShowOverview;
		Program.GetSettings().GetMainWindowSettings().SplitterDistance = splitContainer.SplitterDistance;
		Program.GetSettings().GetMainWindowSettings().FullScreen = IsFullScreen();
		
		// In full screen the form's own state describes the full-screen window, so the state and
		// bounds saved before entering it are stored instead.
		if (!IsFullScreen())
		{
			if (WindowState != FormWindowState.Minimized)
			{
				Program.GetSettings().GetMainWindowSettings().WindowState = WindowState;
				
				if (WindowState != FormWindowState.Maximized)
				{
					Program.GetSettings().GetMainWindowSettings().Size = Size;
					Program.GetSettings().GetMainWindowSettings().Location = Location;
				}
			}
		}
		else if (GetSavedWindowState() != FormWindowState.Minimized)
		{
			Program.GetSettings().GetMainWindowSettings().WindowState = GetSavedWindowState();
			
			if (GetSavedWindowState() != FormWindowState.Maximized)
			{
				Program.GetSettings().GetMainWindowSettings().Size = GetSavedBounds().Size;
				Program.GetSettings().GetMainWindowSettings().Location = GetSavedBounds().Location;
			}
		}
		
		// The filter is stored by name, and LoadFolderViewSettings looks it up by that name.
		if (fileBrowser.GetFilter() != null)
		{
			Program.GetSettings().GetBrowserSettings().FilterName = fileBrowser.GetFilter().Name;
		}
	}
	
	public void LoadFolderViewSettings()
	{
		// Overrides the designer's limit of 100 checked nodes with 3.
		fileBrowser.SetMaxCheckedNodes (3);
		fileBrowser.SetViewStyle (Program.GetSettings().GetBrowserSettings().InitialFolderViewMode);
		fileBrowser.SetShowObjectTips (Program.GetSettings().GetBrowserSettings().ShowObjectTips);
		fileBrowser.SetItemCountMode (Program.GetSettings().GetBrowserSettings().HorizontalItemCountType);
		fileBrowser.SetHorizontalItemCount (Program.GetSettings().GetBrowserSettings().HorizontalItemCount);
		fileBrowser.SetShowThumbnailsInListMode (Program.GetSettings().GetBrowserSettings().ShowThumbnailsInListMode);
		fileBrowser.SetShowThumbnailsInDetailsMode (Program.GetSettings().GetBrowserSettings().ShowThumbnailsInDetailsMode);
		
		// The saved filter is found by name, so a renamed or removed filter yields null, which
		// FindByName returns for an unknown name.
		fileBrowser.SetFilter (Program.GetFilterEntries().FindByName (Program.GetSettings().GetBrowserSettings().FilterName));
		fileBrowser.SetImageSizes (Program.GetSettings().GetBrowserSettings().ListImageSize, Program.GetSettings().GetBrowserSettings().DetailsImageSize);
	}
	
	/// <summary>
	/// Applies the viewer settings; they take effect on images loaded afterwards, as far as the
	/// viewer's setters go.
	/// </summary>
	public void LoadImageViewSettings()
	{
		pictureViewer.SetCenterContent (Program.GetSettings().GetViewerSettings().CenterImage);
		pictureViewer.SetScrollBarsVisible (Program.GetSettings().GetViewerSettings().ShowScrollBars);
		pictureViewer.SetSizeMode (Program.GetSettings().GetViewerSettings().InitialZoomType);
		pictureViewer.SetCustomZoom (Program.GetSettings().GetViewerSettings().InitialZoomFactor);
		pictureViewer.SetPreventEnlarge (Program.GetSettings().GetViewerSettings().LimitFitZoomToActualSize);
	}
	
	/// <summary>
	/// Switches between the system look and the professional look for every bar and menu.
	/// </summary>
	public AppearanceMode Appearance
	{
		get
		{
			return appearance;
		}
		set
		{
			appearance = value;
			
			if (appearance == AppearanceMode.System)
			{
				ApplySystemAppearance();
				return;
			}
			
			ApplyProfessionalAppearance();
		}
	}
	
	private void ApplySystemAppearance()
	{
		mainToolStrip.Stretch = true;
		imageToolStrip.Stretch = true;
		ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;
		// The system look uses its own renderer on the main menu and shares that same instance
		// with both context menus.
		mainMenuStrip.Renderer = new ToolStripCheckRenderer();
		itemContextMenu.Renderer = mainMenuStrip.Renderer;
		imageContextMenu.Renderer = mainMenuStrip.Renderer;
		zoomComboBox.FlatStyle = FlatStyle.System;
	}
	
	private void ApplyProfessionalAppearance()
	{
		mainToolStrip.Stretch = false;
		imageToolStrip.Stretch = false;
		ProfessionalColorTable colorTable = new ProfessionalColorTable();
		// The professional look uses system colours; the one renderer is set on the manager and on
		// each menu, and EnsureFoldersMenu later copies it from the manager.
		colorTable.UseSystemColors = true;
		ToolStripManager.RenderMode = ToolStripManagerRenderMode.Professional;
		ToolStripManager.Renderer = new ToolStripProfessionalRenderer (colorTable);
		mainMenuStrip.Renderer = ToolStripManager.Renderer;
		itemContextMenu.Renderer = ToolStripManager.Renderer;
		imageContextMenu.Renderer = ToolStripManager.Renderer;
		zoomComboBox.FlatStyle = FlatStyle.Flat;
	}
}
