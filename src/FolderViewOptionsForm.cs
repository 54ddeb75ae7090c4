/*
 * Runs a modal options dialog whose left-hand list picks which of four panels, stacked at the same
 * spot, is visible: listing, images, image view and folder settings. OnAfterLoad copies the main
 * form's appearance and the browser and viewer settings into the controls. ValidateInputs checks
 * the zoom factor, and OnAccepted writes the controls back. The main form then reloads its
 * settings, and the file browser redoes only the work whose inputs changed. A few handlers link
 * controls: editing the column count or the zoom factor selects the matching radio button, and a
 * rejected zoom value switches to the image view page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class FolderViewOptionsForm : ButtonDialogBase
{
	public FolderViewOptionsForm()
	{
		// InitializeComponent must run first because it creates every control that InitializeUI
		// and the help and owner calls touch.
		InitializeComponent();

		// Replaces the designer's resource texts with UiLabels texts and fills the lists; the add
		// order fixes each item's index, and later code relies on those indexes.
		InitializeUI();

		SetHelpFile(Program.GetHelpFilePath());
		SetHelpKeyword(ResourceStrings.GetString(102200345));
		SetOwner(Program.GetMainForm());
	}

	#region Initialization

	/// <summary>
	/// The four page names go into lstSelection in the same order SetPanelVisibility tests (0
	/// listing, 1 images, 2 image view, 3 folder settings), so the two must change together.
	/// </summary>
	private void InitializeUI()
	{
		Text = UiLabels.OptionsTitle();
		lstSelection.Items.AddRange(new object[] { UiLabels.ListingPage(), UiLabels.ImagesPage(), UiLabels.ImageViewPage(), UiLabels.FolderSettingsPage() });
		lblAppearanceMode.Text = UiLabels.AppearanceModeLabel();
		cbxAppearanceMode.Items.AddRange(new object[] { UiLabels.ProfessionalAppearance(), UiLabels.SystemAppearance() });
		lblItemDockWidth.Text = UiLabels.ItemDockWidth();
		lblInitialViewMode.Text = UiLabels.InitialViewMode();
		cbxInitialFolderViewMode.Items.AddRange(new object[] { UiLabels.ListMode(), UiLabels.DetailsMode() });
		chkShowObjectTips.Text = UiLabels.ShowObjectTips();
		grpHorizontalItemCount.Text = UiLabels.HorizontalItemCount();
		rbtnHorizontalItemCountAutomatic.Text = UiLabels.Automatic();
		rbtnHorizontalItemCountFixed.Text = UiLabels.Fixed();
		grpViewImages.Text = UiLabels.ImageSize();
		lblImageSizeFolders.Text = UiLabels.ImageSizeForFolders();
		lblImageSizeFiles.Text = UiLabels.ImageSizeForFiles();
		grpShowThumbnails.Text = UiLabels.ShowThumbnails();
		chkShowThumbnailsInListMode.Text = UiLabels.InListMode();
		chkShowThumbnailsInDetailsMode.Text = UiLabels.InDetailsMode();
		chkCenterImage.Text = UiLabels.CenterImage();
		chkShowScrollBars.Text = UiLabels.ShowScrollBars();
		chkLimitFitZoomToActualSize.Text = UiLabels.LimitFitZoomToActualSize();
		grpViewImage.Text = UiLabels.InitialZoom();
		rbtnInitialZoomTypeFit.Text = UiLabels.ZoomToFit();
		rbtnInitialZoomTypeFitWidth.Text = UiLabels.FitToWidth();
		rbtnInitialZoomTypeFitHeight.Text = UiLabels.FitToHeight();
		rbtnInitialZoomTypeActualSize.Text = UiLabels.ActualSize();
		rbtnInitialZoomTypeCustom.Text = UiLabels.Custom();
		chkRememberFolderSettingForLocalDisks.Text = UiLabels.RememberFolderSettingsForLocalDisks();
		chkRememberFolderSettingForRemovableDisks.Text = UiLabels.RememberFolderSettingsForRemovableDisks();
		chkRememberFolderSettingForNetworkDisks.Text = UiLabels.RememberFolderSettingsForNetworkDisks();
		btnClearFolderSettings.Text = UiLabels.ClearFolderSettings();
	}

	#endregion

	protected override void OnLoad(EventArgs e)
	{
		// Default spot for all four panels, which overlap; only one is shown at a time.
		Point location = new Point(170, 10);
		// Mono has scaled the list to its font by now; the pages go beside it.
		if (Helpers.IsMono()) location = new Point(lstSelection.Right + 10, lstSelection.Top);
		pnlListing.Location = location;
		pnlImages.Location = location;
		pnlImageView.Location = location;
		pnlRememberFolderSettings.Location = location;
		// Setting the index raises SelectedIndexChanged, so the listing page is visible before the
		// form first shows.
		lstSelection.SelectedIndex = 0;
		base.OnLoad(e);
	}

	private void nudHorizontalItemCount_ValueChanged(object sender, EventArgs e)
	{
		// Any change to the count, whether typed or set from code, selects the fixed-count option.
		rbtnHorizontalItemCountFixed.Checked = true;
	}

	private void lstSelection_SelectedIndexChanged(object sender, EventArgs e)
	{
		// SelectedIndex is -1 when nothing is selected, and then every panel is hidden.
		SetPanelVisibility(lstSelection.SelectedIndex);
	}

	private void cbxInitialZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Picking a zoom factor implies a custom zoom, so the custom option is checked.
		rbtnInitialZoomTypeCustom.Checked = true;
	}

	/// <summary>
	/// Selection index 2 is the image view page. It brings that page forward when the zoom box
	/// refuses its value.
	/// </summary>
	private void cbxInitialZoomFactor_ValidationFailed(object sender, EventArgs e)
	{
		// Goes through lstSelection_SelectedIndexChanged, which calls SetPanelVisibility(2).
		lstSelection.SelectedIndex = 2;
	}

	private void btnClearFolderSettings_Click(object sender, EventArgs e)
	{
		// Runs at once on click, not on OK, so Cancel does not bring the cleared folder settings
		// back.
		DocumentStore.ClearDocumentFiles();
		MessageHelper.ShowInfo(UiLabels.FolderSettingsCleared());
	}

	private void SetPanelVisibility(int pageIndex)
	{
		// For indexes 0 to 3 exactly one panel is visible; any other index hides all four.
		pnlListing.Visible = (pageIndex == 0);
		pnlImages.Visible = (pageIndex == 1);
		pnlImageView.Visible = (pageIndex == 2);
		pnlRememberFolderSettings.Visible = (pageIndex == 3);
	}

	private void DisableItemDockWidth()
	{
		// 3 lies inside the box's 1–100000 range, so the setter does not throw.
		nudItemDockWidth.Value = 3;
		nudItemDockWidth.Enabled = false;
		LinkLabel linkLabel = new LinkLabel();
		linkLabel.BackColor = SystemColors.Info;
		// LinkArea takes a start and a length, so characters 76 to 113 of the resource text below
		// act as the link; changing that text can shift or break the link.
		linkLabel.LinkArea = new LinkArea(76, 38);
		linkLabel.Location = new System.Drawing.Point(0, 206);
		linkLabel.Size = new System.Drawing.Size(320, 31);
		linkLabel.TabIndex = 8;
		linkLabel.TabStop = true;
		linkLabel.Text = ResourceStrings.GetString(102200369);
		linkLabel.LinkClicked += lnkInfo_LinkClicked;
		// A new LinkLabel is added each time this method runs.
		pnlListing.Controls.Add(linkLabel);
	}

	#region BaseClass

	protected override void OnAfterLoad()
	{
		// The enum's integer value is used directly as the list index, so the items added in
		// InitializeUI must follow the enum's numbering; an out-of-range value makes SelectedIndex
		// throw.
		cbxAppearanceMode.SelectedIndex = (int)Program.GetMainForm().Appearance;
		// Runs on every load, so the dock width box is always shown disabled with the info link
		// beneath it.
		DisableItemDockWidth();
		cbxInitialFolderViewMode.SelectedIndex = (int)Program.GetSettings().GetBrowserSettings().InitialFolderViewMode;
		// This assignment can raise ValueChanged, which checks the fixed option, so the if/else
		// after it must come later to restore the stored choice. NumericUpDown throws if the
		// stored count is outside 1–100.
		nudHorizontalItemCount.Value = Program.GetSettings().GetBrowserSettings().HorizontalItemCount;
		if (Program.GetSettings().GetBrowserSettings().HorizontalItemCountType == ItemCountMode.Automatic)
		{
			rbtnHorizontalItemCountAutomatic.Checked = true;
		}
		else
		{
			rbtnHorizontalItemCountFixed.Checked = true;
		}
		chkShowObjectTips.Checked = Program.GetSettings().GetBrowserSettings().ShowObjectTips;
		// Both image size boxes accept only 16–200; a stored value outside that range makes the
		// setter throw.
		nudImageSizeFolders.Value = Program.GetSettings().GetBrowserSettings().ListImageSize;
		nudImageSizeFiles.Value = Program.GetSettings().GetBrowserSettings().DetailsImageSize;
		chkShowThumbnailsInListMode.Checked = Program.GetSettings().GetBrowserSettings().ShowThumbnailsInListMode;
		chkShowThumbnailsInDetailsMode.Checked = Program.GetSettings().GetBrowserSettings().ShowThumbnailsInDetailsMode;
		chkCenterImage.Checked = Program.GetSettings().GetViewerSettings().CenterImage;
		chkShowScrollBars.Checked = Program.GetSettings().GetViewerSettings().ShowScrollBars;
		chkLimitFitZoomToActualSize.Checked = Program.GetSettings().GetViewerSettings().LimitFitZoomToActualSize;
		// Set before the switch so that the stored zoom type wins over anything the zoom box's
		// change handler checked.
		cbxInitialZoomFactor.SetPercentValue(Program.GetSettings().GetViewerSettings().InitialZoomFactor);
		switch (Program.GetSettings().GetViewerSettings().InitialZoomType)
		{
			case ZoomType.Fit:
				rbtnInitialZoomTypeFit.Checked = true;
				break;
			case ZoomType.FitWidth:
				rbtnInitialZoomTypeFitWidth.Checked = true;
				break;
			case ZoomType.FitHeight:
				rbtnInitialZoomTypeFitHeight.Checked = true;
				break;
			case ZoomType.ActualSize:
				rbtnInitialZoomTypeActualSize.Checked = true;
				break;
			case ZoomType.Custom:
				rbtnInitialZoomTypeCustom.Checked = true;
				break;
		}
		chkRememberFolderSettingForLocalDisks.Checked = Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForLocalDisks;
		chkRememberFolderSettingForRemovableDisks.Checked = Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForRemovableDisks;
		chkRememberFolderSettingForNetworkDisks.Checked = Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForNetworkDisks;
	}

	protected override bool ValidateInputs()
	{
		// Only the zoom factor is checked here, against the picture viewer's current minimum and
		// maximum zoom; the other controls are drop-down lists or bounded numeric boxes.
		return cbxInitialZoomFactor.ValidatePercentRange(Program.GetMainForm().PictureViewer.GetMinZoom(), Program.GetMainForm().PictureViewer.GetMaxZoom(), Application.ProductName);
	}

	protected override void OnAccepted()
	{
		Program.GetMainForm().Appearance = (AppearanceMode)cbxAppearanceMode.SelectedIndex;
		Program.GetSettings().GetBrowserSettings().InitialFolderViewMode = (FolderViewMode)cbxInitialFolderViewMode.SelectedIndex;
		// Any state other than automatic is saved as Custom.
		Program.GetSettings().GetBrowserSettings().HorizontalItemCountType = rbtnHorizontalItemCountAutomatic.Checked ? ItemCountMode.Automatic : ItemCountMode.Custom;
		Program.GetSettings().GetBrowserSettings().HorizontalItemCount = (int)nudHorizontalItemCount.Value;
		Program.GetSettings().GetBrowserSettings().ShowObjectTips = chkShowObjectTips.Checked;
		// Each change flag compares the old setting with the control before the write that
		// follows; computed after the write, it would always be false.
		bool listImageSizeChanged = Program.GetSettings().GetBrowserSettings().ListImageSize != (int)nudImageSizeFolders.Value;
		bool detailsImageSizeChanged = Program.GetSettings().GetBrowserSettings().DetailsImageSize != (int)nudImageSizeFiles.Value;
		Program.GetSettings().GetBrowserSettings().ListImageSize = (int)nudImageSizeFolders.Value;
		Program.GetSettings().GetBrowserSettings().DetailsImageSize = (int)nudImageSizeFiles.Value;
		bool thumbnailsChanged = Program.GetSettings().GetBrowserSettings().ShowThumbnailsInListMode != chkShowThumbnailsInListMode.Checked || Program.GetSettings().GetBrowserSettings().ShowThumbnailsInDetailsMode != chkShowThumbnailsInDetailsMode.Checked;
		Program.GetSettings().GetBrowserSettings().ShowThumbnailsInListMode = chkShowThumbnailsInListMode.Checked;
		Program.GetSettings().GetBrowserSettings().ShowThumbnailsInDetailsMode = chkShowThumbnailsInDetailsMode.Checked;
		Program.GetSettings().GetViewerSettings().CenterImage = chkCenterImage.Checked;
		Program.GetSettings().GetViewerSettings().ShowScrollBars = chkShowScrollBars.Checked;
		Program.GetSettings().GetViewerSettings().LimitFitZoomToActualSize = chkLimitFitZoomToActualSize.Checked;
		// The zoom radio buttons share one group box, so at most one is checked and these ifs set
		// the type once; if none is checked, the stored type stays as it was.
		if (rbtnInitialZoomTypeFit.Checked)
		{
			Program.GetSettings().GetViewerSettings().InitialZoomType = ZoomType.Fit;
		}
		if (rbtnInitialZoomTypeFitWidth.Checked)
		{
			Program.GetSettings().GetViewerSettings().InitialZoomType = ZoomType.FitWidth;
		}
		if (rbtnInitialZoomTypeFitHeight.Checked)
		{
			Program.GetSettings().GetViewerSettings().InitialZoomType = ZoomType.FitHeight;
		}
		if (rbtnInitialZoomTypeActualSize.Checked)
		{
			Program.GetSettings().GetViewerSettings().InitialZoomType = ZoomType.ActualSize;
		}
		if (rbtnInitialZoomTypeCustom.Checked)
		{
			Program.GetSettings().GetViewerSettings().InitialZoomType = ZoomType.Custom;
		}
		Program.GetSettings().GetViewerSettings().InitialZoomFactor = (float)cbxInitialZoomFactor.GetPercentValue().Value;
		// True only when an option goes from off to on; for example local disks going from false
		// to true sets it, while turning an option off does not.
		bool rememberSettingsChanged = (!Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForLocalDisks && chkRememberFolderSettingForLocalDisks.Checked) || (!Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForRemovableDisks && chkRememberFolderSettingForRemovableDisks.Checked) || (!Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForNetworkDisks && chkRememberFolderSettingForNetworkDisks.Checked);
		Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForLocalDisks = chkRememberFolderSettingForLocalDisks.Checked;
		Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForRemovableDisks = chkRememberFolderSettingForRemovableDisks.Checked;
		Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForNetworkDisks = chkRememberFolderSettingForNetworkDisks.Checked;
		// Both reload calls run after every write above, so the main form picks up all of the new
		// values.
		Program.GetMainForm().LoadFolderViewSettings();
		Program.GetMainForm().LoadImageViewSettings();
		// The heavier browser refresh is skipped entirely when none of these four inputs changed.
		if (rememberSettingsChanged || thumbnailsChanged || listImageSizeChanged || detailsImageSizeChanged)
		{
			UiHelper.ShowWaitCursors();
			if (rememberSettingsChanged)
			{
				// A null node is passed when remembering is newly turned on.
				Program.GetMainForm().FileBrowser.RefreshNode(null);
			}
			if (thumbnailsChanged)
			{
				// Thumbnail visibility changes need the current folder page rebuilt. Size changes
				// alone go through ClearLeafImages with flags for which mode changed.
				Program.GetMainForm().FileBrowser.RefreshIcons(Program.GetMainForm().FileBrowser.GetRootNodes());
			}
			if (listImageSizeChanged || detailsImageSizeChanged)
			{
				// The two flags tell ClearLeafImages which view mode's images changed size, so
				// only those are cleared.
				Program.GetMainForm().FileBrowser.ClearLeafImages(Program.GetMainForm().FileBrowser.GetRootNodes(), listImageSizeChanged, detailsImageSizeChanged);
			}
			UiHelper.ResetCursors();
			// Runs after the cursors are reset and only inside this branch, once the icons or
			// nodes have been rebuilt.
			Program.GetMainForm().FileBrowser.RefreshScrollBars();
		}
	}

	#endregion

	public static DialogResult ShowSettingsDialog()
	{
		// The using block disposes the form once the modal dialog closes, and the DialogResult
		// still comes back to the caller.
		using (FolderViewOptionsForm form = new FolderViewOptionsForm())
		{
			return form.ShowDialog();
		}
	}

	/// <summary>
	/// Static, since it uses no form state; it launches the process named by a resource string
	/// whenever the info link is clicked.
	/// </summary>
	private static void lnkInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Helpers.StartProcess(ResourceStrings.GetString(102198176), null, false, 0);
	}
}
