using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class FolderViewOptionsForm
{
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private IContainer components = null;

	/// <summary>
	/// Disposes resources used by the form.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		this.lstSelection = new System.Windows.Forms.ListBox();
		this.pnlImageView = new System.Windows.Forms.Panel();
		this.chkLimitFitZoomToActualSize = new System.Windows.Forms.CheckBox();
		this.grpViewImage = new System.Windows.Forms.GroupBox();
		this.cbxInitialZoomFactor = new PercentComboBox();
		this.rbtnInitialZoomTypeCustom = new System.Windows.Forms.RadioButton();
		this.rbtnInitialZoomTypeFitHeight = new System.Windows.Forms.RadioButton();
		this.rbtnInitialZoomTypeFitWidth = new System.Windows.Forms.RadioButton();
		this.rbtnInitialZoomTypeFit = new System.Windows.Forms.RadioButton();
		this.rbtnInitialZoomTypeActualSize = new System.Windows.Forms.RadioButton();
		this.chkShowScrollBars = new System.Windows.Forms.CheckBox();
		this.chkCenterImage = new System.Windows.Forms.CheckBox();
		this.pnlRememberFolderSettings = new System.Windows.Forms.Panel();
		this.chkRememberFolderSettingForNetworkDisks = new System.Windows.Forms.CheckBox();
		this.chkRememberFolderSettingForRemovableDisks = new System.Windows.Forms.CheckBox();
		this.btnClearFolderSettings = new System.Windows.Forms.Button();
		this.chkRememberFolderSettingForLocalDisks = new System.Windows.Forms.CheckBox();
		this.pnlImages = new System.Windows.Forms.Panel();
		this.grpShowThumbnails = new System.Windows.Forms.GroupBox();
		this.chkShowThumbnailsInListMode = new System.Windows.Forms.CheckBox();
		this.chkShowThumbnailsInDetailsMode = new System.Windows.Forms.CheckBox();
		this.grpViewImages = new System.Windows.Forms.GroupBox();
		this.nudImageSizeFiles = new System.Windows.Forms.NumericUpDown();
		this.lblImageSizeFiles = new System.Windows.Forms.Label();
		this.nudImageSizeFolders = new System.Windows.Forms.NumericUpDown();
		this.lblImageSizeFolders = new System.Windows.Forms.Label();
		this.pnlListing = new System.Windows.Forms.Panel();
		this.cbxAppearanceMode = new System.Windows.Forms.ComboBox();
		this.lblAppearanceMode = new System.Windows.Forms.Label();
		this.cbxInitialFolderViewMode = new System.Windows.Forms.ComboBox();
		this.lblInitialViewMode = new System.Windows.Forms.Label();
		this.chkShowObjectTips = new System.Windows.Forms.CheckBox();
		this.nudItemDockWidth = new System.Windows.Forms.NumericUpDown();
		this.lblItemDockWidth = new System.Windows.Forms.Label();
		this.grpHorizontalItemCount = new System.Windows.Forms.GroupBox();
		this.nudHorizontalItemCount = new System.Windows.Forms.NumericUpDown();
		this.rbtnHorizontalItemCountFixed = new System.Windows.Forms.RadioButton();
		this.rbtnHorizontalItemCountAutomatic = new System.Windows.Forms.RadioButton();

		this.pnlImageView.SuspendLayout();
		this.grpViewImage.SuspendLayout();
		this.pnlRememberFolderSettings.SuspendLayout();
		this.pnlImages.SuspendLayout();
		this.grpShowThumbnails.SuspendLayout();
		this.grpViewImages.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudImageSizeFiles)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudImageSizeFolders)).BeginInit();
		this.pnlListing.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudItemDockWidth)).BeginInit();
		this.grpHorizontalItemCount.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudHorizontalItemCount)).BeginInit();
		this.SuspendLayout();
		// 
		// cancelButton
		// 
		this.cancelButton.Location = new System.Drawing.Point(417, 264);
		this.cancelButton.TabIndex = 6;
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(336, 264);
		this.okButton.TabIndex = 5;
		// 
		// lstSelection
		// 
		this.lstSelection.FormattingEnabled = true;
		this.lstSelection.Location = new System.Drawing.Point(10, 10);
		this.lstSelection.Name = ResourceStrings.GetString(102197361);
		this.lstSelection.Size = new System.Drawing.Size(150, 277);
		this.lstSelection.TabIndex = 0;
		this.lstSelection.SelectedIndexChanged += new System.EventHandler(this.lstSelection_SelectedIndexChanged);
		// 
		// pnlImageView
		// 
		this.pnlImageView.Controls.Add(this.chkLimitFitZoomToActualSize);
		this.pnlImageView.Controls.Add(this.grpViewImage);
		this.pnlImageView.Controls.Add(this.chkShowScrollBars);
		this.pnlImageView.Controls.Add(this.chkCenterImage);
		this.pnlImageView.Location = new System.Drawing.Point(185, -2);
		this.pnlImageView.Name = ResourceStrings.GetString(102197255);
		this.pnlImageView.Size = new System.Drawing.Size(322, 242);
		this.pnlImageView.TabIndex = 1;
		this.pnlImageView.Visible = false;
		// 
		// chkLimitFitZoomToActualSize
		// 
		this.chkLimitFitZoomToActualSize.AutoSize = true;
		this.chkLimitFitZoomToActualSize.Location = new System.Drawing.Point(0, 46);
		this.chkLimitFitZoomToActualSize.Name = ResourceStrings.GetString(102197266);
		this.chkLimitFitZoomToActualSize.Size = new System.Drawing.Size(166, 17);
		this.chkLimitFitZoomToActualSize.TabIndex = 2;
		this.chkLimitFitZoomToActualSize.Text = ResourceStrings.GetString(102197266);
		// 
		// grpViewImage
		// 
		this.grpViewImage.Controls.Add(this.cbxInitialZoomFactor);
		this.grpViewImage.Controls.Add(this.rbtnInitialZoomTypeCustom);
		this.grpViewImage.Controls.Add(this.rbtnInitialZoomTypeFitHeight);
		this.grpViewImage.Controls.Add(this.rbtnInitialZoomTypeFitWidth);
		this.grpViewImage.Controls.Add(this.rbtnInitialZoomTypeFit);
		this.grpViewImage.Controls.Add(this.rbtnInitialZoomTypeActualSize);
		this.grpViewImage.Location = new System.Drawing.Point(0, 68);
		this.grpViewImage.Name = ResourceStrings.GetString(102197308);
		this.grpViewImage.Size = new System.Drawing.Size(320, 150);
		this.grpViewImage.TabIndex = 3;
		this.grpViewImage.TabStop = false;
		this.grpViewImage.Text = ResourceStrings.GetString(102197308);
		// 
		// cbxInitialZoomFactor
		// 
		this.cbxInitialZoomFactor.FormattingEnabled = true;
		this.cbxInitialZoomFactor.Location = new System.Drawing.Point(186, 114);
		this.cbxInitialZoomFactor.Name = ResourceStrings.GetString(102197707);
		this.cbxInitialZoomFactor.Size = new System.Drawing.Size(120, 21);
		this.cbxInitialZoomFactor.TabIndex = 5;
		this.cbxInitialZoomFactor.AddValidationFailed(new System.EventHandler(this.cbxInitialZoomFactor_ValidationFailed));
		this.cbxInitialZoomFactor.SelectedIndexChanged += new System.EventHandler(this.cbxInitialZoomFactor_SelectedIndexChanged);
		// 
		// rbtnInitialZoomTypeCustom
		// 
		this.rbtnInitialZoomTypeCustom.AutoSize = true;
		this.rbtnInitialZoomTypeCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rbtnInitialZoomTypeCustom.Location = new System.Drawing.Point(14, 116);
		this.rbtnInitialZoomTypeCustom.Name = ResourceStrings.GetString(102197740);
		this.rbtnInitialZoomTypeCustom.Size = new System.Drawing.Size(126, 18);
		this.rbtnInitialZoomTypeCustom.TabIndex = 4;
		this.rbtnInitialZoomTypeCustom.Text = ResourceStrings.GetString(102197740);
		// 
		// rbtnInitialZoomTypeFitHeight
		// 
		this.rbtnInitialZoomTypeFitHeight.AutoSize = true;
		this.rbtnInitialZoomTypeFitHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rbtnInitialZoomTypeFitHeight.Location = new System.Drawing.Point(14, 68);
		this.rbtnInitialZoomTypeFitHeight.Name = ResourceStrings.GetString(102197638);
		this.rbtnInitialZoomTypeFitHeight.Size = new System.Drawing.Size(133, 18);
		this.rbtnInitialZoomTypeFitHeight.TabIndex = 2;
		this.rbtnInitialZoomTypeFitHeight.Text = ResourceStrings.GetString(102197638);
		// 
		// rbtnInitialZoomTypeFitWidth
		// 
		this.rbtnInitialZoomTypeFitWidth.AutoSize = true;
		this.rbtnInitialZoomTypeFitWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rbtnInitialZoomTypeFitWidth.Location = new System.Drawing.Point(14, 44);
		this.rbtnInitialZoomTypeFitWidth.Name = ResourceStrings.GetString(102197669);
		this.rbtnInitialZoomTypeFitWidth.Size = new System.Drawing.Size(130, 18);
		this.rbtnInitialZoomTypeFitWidth.TabIndex = 1;
		this.rbtnInitialZoomTypeFitWidth.Text = ResourceStrings.GetString(102197669);
		// 
		// rbtnInitialZoomTypeFit
		// 
		this.rbtnInitialZoomTypeFit.AutoSize = true;
		this.rbtnInitialZoomTypeFit.Checked = true;
		this.rbtnInitialZoomTypeFit.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rbtnInitialZoomTypeFit.Location = new System.Drawing.Point(14, 20);
		this.rbtnInitialZoomTypeFit.Name = ResourceStrings.GetString(102197689);
		this.rbtnInitialZoomTypeFit.Size = new System.Drawing.Size(102, 18);
		this.rbtnInitialZoomTypeFit.TabIndex = 0;
		this.rbtnInitialZoomTypeFit.TabStop = true;
		this.rbtnInitialZoomTypeFit.Text = ResourceStrings.GetString(102197689);
		// 
		// rbtnInitialZoomTypeActualSize
		// 
		this.rbtnInitialZoomTypeActualSize.AutoSize = true;
		this.rbtnInitialZoomTypeActualSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rbtnInitialZoomTypeActualSize.Location = new System.Drawing.Point(14, 92);
		this.rbtnInitialZoomTypeActualSize.Name = ResourceStrings.GetString(102197590);
		this.rbtnInitialZoomTypeActualSize.Size = new System.Drawing.Size(141, 18);
		this.rbtnInitialZoomTypeActualSize.TabIndex = 3;
		this.rbtnInitialZoomTypeActualSize.Text = ResourceStrings.GetString(102197590);
		// 
		// chkShowScrollBars
		// 
		this.chkShowScrollBars.AutoSize = true;
		this.chkShowScrollBars.Location = new System.Drawing.Point(0, 23);
		this.chkShowScrollBars.Name = ResourceStrings.GetString(102197620);
		this.chkShowScrollBars.Size = new System.Drawing.Size(118, 17);
		this.chkShowScrollBars.TabIndex = 1;
		this.chkShowScrollBars.Text = ResourceStrings.GetString(102197620);
		// 
		// chkCenterImage
		// 
		this.chkCenterImage.AutoSize = true;
		this.chkCenterImage.Location = new System.Drawing.Point(0, 0);
		this.chkCenterImage.Name = ResourceStrings.GetString(102197516);
		this.chkCenterImage.Size = new System.Drawing.Size(104, 17);
		this.chkCenterImage.TabIndex = 0;
		this.chkCenterImage.Text = ResourceStrings.GetString(102197516);
		// 
		// pnlRememberFolderSettings
		// 
		this.pnlRememberFolderSettings.Controls.Add(this.chkRememberFolderSettingForNetworkDisks);
		this.pnlRememberFolderSettings.Controls.Add(this.chkRememberFolderSettingForRemovableDisks);
		this.pnlRememberFolderSettings.Controls.Add(this.btnClearFolderSettings);
		this.pnlRememberFolderSettings.Controls.Add(this.chkRememberFolderSettingForLocalDisks);
		this.pnlRememberFolderSettings.Location = new System.Drawing.Point(60, 156);
		this.pnlRememberFolderSettings.Name = ResourceStrings.GetString(102197531);
		this.pnlRememberFolderSettings.Size = new System.Drawing.Size(306, 131);
		this.pnlRememberFolderSettings.TabIndex = 4;
		this.pnlRememberFolderSettings.Visible = false;
		// 
		// chkRememberFolderSettingForNetworkDisks
		// 
		this.chkRememberFolderSettingForNetworkDisks.AutoSize = true;
		this.chkRememberFolderSettingForNetworkDisks.Location = new System.Drawing.Point(0, 46);
		this.chkRememberFolderSettingForNetworkDisks.Name = ResourceStrings.GetString(102197555);
		this.chkRememberFolderSettingForNetworkDisks.Size = new System.Drawing.Size(243, 17);
		this.chkRememberFolderSettingForNetworkDisks.TabIndex = 2;
		this.chkRememberFolderSettingForNetworkDisks.Text = ResourceStrings.GetString(102197555);
		this.chkRememberFolderSettingForNetworkDisks.UseVisualStyleBackColor = true;
		// 
		// chkRememberFolderSettingForRemovableDisks
		// 
		this.chkRememberFolderSettingForRemovableDisks.AutoSize = true;
		this.chkRememberFolderSettingForRemovableDisks.Location = new System.Drawing.Point(0, 23);
		this.chkRememberFolderSettingForRemovableDisks.Name = ResourceStrings.GetString(102201056);
		this.chkRememberFolderSettingForRemovableDisks.Size = new System.Drawing.Size(257, 17);
		this.chkRememberFolderSettingForRemovableDisks.TabIndex = 1;
		this.chkRememberFolderSettingForRemovableDisks.Text = ResourceStrings.GetString(102201056);
		this.chkRememberFolderSettingForRemovableDisks.UseVisualStyleBackColor = true;
		// 
		// btnClearFolderSettings
		// 
		this.btnClearFolderSettings.Location = new System.Drawing.Point(0, 79);
		this.btnClearFolderSettings.Name = ResourceStrings.GetString(102200979);
		this.btnClearFolderSettings.Size = new System.Drawing.Size(124, 23);
		this.btnClearFolderSettings.TabIndex = 3;
		this.btnClearFolderSettings.Text = ResourceStrings.GetString(102200979);
		this.btnClearFolderSettings.UseVisualStyleBackColor = true;
		this.btnClearFolderSettings.Click += new System.EventHandler(this.btnClearFolderSettings_Click);
		// 
		// chkRememberFolderSettingForLocalDisks
		// 
		this.chkRememberFolderSettingForLocalDisks.AutoSize = true;
		this.chkRememberFolderSettingForLocalDisks.Location = new System.Drawing.Point(0, 0);
		this.chkRememberFolderSettingForLocalDisks.Name = ResourceStrings.GetString(102201014);
		this.chkRememberFolderSettingForLocalDisks.Size = new System.Drawing.Size(229, 17);
		this.chkRememberFolderSettingForLocalDisks.TabIndex = 0;
		this.chkRememberFolderSettingForLocalDisks.Text = ResourceStrings.GetString(102201014);
		this.chkRememberFolderSettingForLocalDisks.UseVisualStyleBackColor = true;
		// 
		// pnlImages
		// 
		this.pnlImages.Controls.Add(this.grpShowThumbnails);
		this.pnlImages.Controls.Add(this.grpViewImages);
		this.pnlImages.Location = new System.Drawing.Point(168, 56);
		this.pnlImages.Name = ResourceStrings.GetString(102200933);
		this.pnlImages.Size = new System.Drawing.Size(334, 211);
		this.pnlImages.TabIndex = 3;
		this.pnlImages.Visible = false;
		// 
		// grpShowThumbnails
		// 
		this.grpShowThumbnails.Controls.Add(this.chkShowThumbnailsInListMode);
		this.grpShowThumbnails.Controls.Add(this.chkShowThumbnailsInDetailsMode);
		this.grpShowThumbnails.Location = new System.Drawing.Point(0, 90);
		this.grpShowThumbnails.Name = ResourceStrings.GetString(102200949);
		this.grpShowThumbnails.Size = new System.Drawing.Size(320, 73);
		this.grpShowThumbnails.TabIndex = 4;
		this.grpShowThumbnails.TabStop = false;
		this.grpShowThumbnails.Text = ResourceStrings.GetString(102200949);
		// 
		// chkShowThumbnailsInListMode
		// 
		this.chkShowThumbnailsInListMode.AutoSize = true;
		this.chkShowThumbnailsInListMode.Location = new System.Drawing.Point(14, 20);
		this.chkShowThumbnailsInListMode.Name = ResourceStrings.GetString(102200833);
		this.chkShowThumbnailsInListMode.Size = new System.Drawing.Size(177, 17);
		this.chkShowThumbnailsInListMode.TabIndex = 0;
		this.chkShowThumbnailsInListMode.Text = ResourceStrings.GetString(102200833);
		this.chkShowThumbnailsInListMode.UseVisualStyleBackColor = true;
		// 
		// chkShowThumbnailsInDetailsMode
		// 
		this.chkShowThumbnailsInDetailsMode.AutoSize = true;
		this.chkShowThumbnailsInDetailsMode.Location = new System.Drawing.Point(14, 44);
		this.chkShowThumbnailsInDetailsMode.Name = ResourceStrings.GetString(102200867);
		this.chkShowThumbnailsInDetailsMode.Size = new System.Drawing.Size(193, 17);
		this.chkShowThumbnailsInDetailsMode.TabIndex = 1;
		this.chkShowThumbnailsInDetailsMode.Text = ResourceStrings.GetString(102200867);
		this.chkShowThumbnailsInDetailsMode.UseVisualStyleBackColor = true;
		// 
		// grpViewImages
		// 
		this.grpViewImages.Controls.Add(this.nudImageSizeFiles);
		this.grpViewImages.Controls.Add(this.lblImageSizeFiles);
		this.grpViewImages.Controls.Add(this.nudImageSizeFolders);
		this.grpViewImages.Controls.Add(this.lblImageSizeFolders);
		this.grpViewImages.Location = new System.Drawing.Point(0, 0);
		this.grpViewImages.Name = ResourceStrings.GetString(102201294);
		this.grpViewImages.Size = new System.Drawing.Size(320, 84);
		this.grpViewImages.TabIndex = 0;
		this.grpViewImages.TabStop = false;
		this.grpViewImages.Text = ResourceStrings.GetString(102201294);
		// 
		// nudImageSizeFiles
		// 
		this.nudImageSizeFiles.Location = new System.Drawing.Point(186, 48);
		this.nudImageSizeFiles.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
		this.nudImageSizeFiles.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
		this.nudImageSizeFiles.Name = ResourceStrings.GetString(102201307);
		this.nudImageSizeFiles.Size = new System.Drawing.Size(120, 20);
		this.nudImageSizeFiles.TabIndex = 3;
		this.nudImageSizeFiles.Value = new decimal(new int[] { 16, 0, 0, 0 });
		// 
		// lblImageSizeFiles
		// 
		this.lblImageSizeFiles.AutoSize = true;
		this.lblImageSizeFiles.Location = new System.Drawing.Point(14, 52);
		this.lblImageSizeFiles.Name = ResourceStrings.GetString(102201341);
		this.lblImageSizeFiles.Size = new System.Drawing.Size(98, 13);
		this.lblImageSizeFiles.TabIndex = 2;
		this.lblImageSizeFiles.Text = ResourceStrings.GetString(102201341);
		// 
		// nudImageSizeFolders
		// 
		this.nudImageSizeFolders.Location = new System.Drawing.Point(186, 20);
		this.nudImageSizeFolders.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
		this.nudImageSizeFolders.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
		this.nudImageSizeFolders.Name = ResourceStrings.GetString(102201239);
		this.nudImageSizeFolders.Size = new System.Drawing.Size(120, 20);
		this.nudImageSizeFolders.TabIndex = 1;
		this.nudImageSizeFolders.Value = new decimal(new int[] { 16, 0, 0, 0 });
		// 
		// lblImageSizeFolders
		// 
		this.lblImageSizeFolders.AutoSize = true;
		this.lblImageSizeFolders.Location = new System.Drawing.Point(14, 24);
		this.lblImageSizeFolders.Name = ResourceStrings.GetString(102201260);
		this.lblImageSizeFolders.Size = new System.Drawing.Size(82, 13);
		this.lblImageSizeFolders.TabIndex = 0;
		this.lblImageSizeFolders.Text = ResourceStrings.GetString(102201260);
		// 
		// pnlListing
		// 
		this.pnlListing.Controls.Add(this.cbxAppearanceMode);
		this.pnlListing.Controls.Add(this.lblAppearanceMode);
		this.pnlListing.Controls.Add(this.cbxInitialFolderViewMode);
		this.pnlListing.Controls.Add(this.lblInitialViewMode);
		this.pnlListing.Controls.Add(this.chkShowObjectTips);
		this.pnlListing.Controls.Add(this.nudItemDockWidth);
		this.pnlListing.Controls.Add(this.lblItemDockWidth);
		this.pnlListing.Controls.Add(this.grpHorizontalItemCount);
		this.pnlListing.Location = new System.Drawing.Point(176, 13);
		this.pnlListing.Name = ResourceStrings.GetString(102201157);
		this.pnlListing.Size = new System.Drawing.Size(326, 240);
		this.pnlListing.TabIndex = 2;
		this.pnlListing.Visible = false;
		// 
		// cbxAppearanceMode
		// 
		this.cbxAppearanceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbxAppearanceMode.FormattingEnabled = true;
		this.cbxAppearanceMode.Location = new System.Drawing.Point(186, 0);
		this.cbxAppearanceMode.Name = ResourceStrings.GetString(102201172);
		this.cbxAppearanceMode.Size = new System.Drawing.Size(120, 21);
		this.cbxAppearanceMode.TabIndex = 1;
		// 
		// lblAppearanceMode
		// 
		this.lblAppearanceMode.AutoSize = true;
		this.lblAppearanceMode.Location = new System.Drawing.Point(0, 4);
		this.lblAppearanceMode.Name = ResourceStrings.GetString(102201184);
		this.lblAppearanceMode.Size = new System.Drawing.Size(75, 13);
		this.lblAppearanceMode.TabIndex = 0;
		this.lblAppearanceMode.Text = ResourceStrings.GetString(102201184);
		// 
		// cbxInitialFolderViewMode
		// 
		this.cbxInitialFolderViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbxInitialFolderViewMode.FormattingEnabled = true;
		this.cbxInitialFolderViewMode.Location = new System.Drawing.Point(186, 56);
		this.cbxInitialFolderViewMode.Name = ResourceStrings.GetString(102201212);
		this.cbxInitialFolderViewMode.Size = new System.Drawing.Size(120, 21);
		this.cbxInitialFolderViewMode.TabIndex = 5;
		// 
		// lblInitialViewMode
		// 
		this.lblInitialViewMode.AutoSize = true;
		this.lblInitialViewMode.Location = new System.Drawing.Point(0, 60);
		this.lblInitialViewMode.Name = ResourceStrings.GetString(102201117);
		this.lblInitialViewMode.Size = new System.Drawing.Size(120, 13);
		this.lblInitialViewMode.TabIndex = 4;
		this.lblInitialViewMode.Text = ResourceStrings.GetString(102201117);
		// 
		// chkShowObjectTips
		// 
		this.chkShowObjectTips.AutoSize = true;
		this.chkShowObjectTips.Location = new System.Drawing.Point(1, 176);
		this.chkShowObjectTips.Name = ResourceStrings.GetString(102201138);
		this.chkShowObjectTips.Size = new System.Drawing.Size(122, 17);
		this.chkShowObjectTips.TabIndex = 7;
		this.chkShowObjectTips.Text = ResourceStrings.GetString(102201138);
		// 
		// nudItemDockWidth
		// 
		this.nudItemDockWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
		this.nudItemDockWidth.Location = new System.Drawing.Point(186, 28);
		this.nudItemDockWidth.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
		this.nudItemDockWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudItemDockWidth.Name = ResourceStrings.GetString(102200522);
		this.nudItemDockWidth.Size = new System.Drawing.Size(120, 20);
		this.nudItemDockWidth.TabIndex = 3;
		this.nudItemDockWidth.Value = new decimal(new int[] { 100, 0, 0, 0 });
		// 
		// lblItemDockWidth
		// 
		this.lblItemDockWidth.AutoSize = true;
		this.lblItemDockWidth.Location = new System.Drawing.Point(0, 32);
		this.lblItemDockWidth.Name = ResourceStrings.GetString(102200558);
		this.lblItemDockWidth.Size = new System.Drawing.Size(121, 13);
		this.lblItemDockWidth.TabIndex = 2;
		this.lblItemDockWidth.Text = ResourceStrings.GetString(102200558);
		// 
		// grpHorizontalItemCount
		// 
		this.grpHorizontalItemCount.Controls.Add(this.nudHorizontalItemCount);
		this.grpHorizontalItemCount.Controls.Add(this.rbtnHorizontalItemCountFixed);
		this.grpHorizontalItemCount.Controls.Add(this.rbtnHorizontalItemCountAutomatic);
		this.grpHorizontalItemCount.Location = new System.Drawing.Point(0, 85);
		this.grpHorizontalItemCount.Name = ResourceStrings.GetString(102200450);
		this.grpHorizontalItemCount.Size = new System.Drawing.Size(320, 82);
		this.grpHorizontalItemCount.TabIndex = 6;
		this.grpHorizontalItemCount.TabStop = false;
		this.grpHorizontalItemCount.Text = ResourceStrings.GetString(102200450);
		// 
		// nudHorizontalItemCount
		// 
		this.nudHorizontalItemCount.Location = new System.Drawing.Point(186, 46);
		this.nudHorizontalItemCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudHorizontalItemCount.Name = ResourceStrings.GetString(102200481);
		this.nudHorizontalItemCount.Size = new System.Drawing.Size(120, 20);
		this.nudHorizontalItemCount.TabIndex = 2;
		this.nudHorizontalItemCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudHorizontalItemCount.ValueChanged += new System.EventHandler(this.nudHorizontalItemCount_ValueChanged);
		// 
		// rbtnHorizontalItemCountFixed
		// 
		this.rbtnHorizontalItemCountFixed.AutoSize = true;
		this.rbtnHorizontalItemCountFixed.Location = new System.Drawing.Point(14, 48);
		this.rbtnHorizontalItemCountFixed.Name = ResourceStrings.GetString(102200388);
		this.rbtnHorizontalItemCountFixed.Size = new System.Drawing.Size(164, 17);
		this.rbtnHorizontalItemCountFixed.TabIndex = 1;
		this.rbtnHorizontalItemCountFixed.Text = ResourceStrings.GetString(102200388);
		// 
		// rbtnHorizontalItemCountAutomatic
		// 
		this.rbtnHorizontalItemCountAutomatic.AutoSize = true;
		this.rbtnHorizontalItemCountAutomatic.Checked = true;
		this.rbtnHorizontalItemCountAutomatic.Location = new System.Drawing.Point(14, 23);
		this.rbtnHorizontalItemCountAutomatic.Name = ResourceStrings.GetString(102200422);
		this.rbtnHorizontalItemCountAutomatic.Size = new System.Drawing.Size(176, 17);
		this.rbtnHorizontalItemCountAutomatic.TabIndex = 0;
		this.rbtnHorizontalItemCountAutomatic.TabStop = true;
		this.rbtnHorizontalItemCountAutomatic.Text = ResourceStrings.GetString(102200422);
		// 
		// FolderViewOptionsForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(502, 299);
		this.Controls.Add(this.pnlListing);
		this.Controls.Add(this.pnlImages);
		this.Controls.Add(this.pnlRememberFolderSettings);
		this.Controls.Add(this.lstSelection);
		this.Controls.Add(this.pnlImageView);
		this.Name = ResourceStrings.GetString(102200333);
		this.Text = ResourceStrings.GetString(102200333);
		this.Controls.SetChildIndex(this.pnlImageView, 0);
		this.Controls.SetChildIndex(this.cancelButton, 0);
		this.Controls.SetChildIndex(this.okButton, 0);
		this.Controls.SetChildIndex(this.lstSelection, 0);
		this.Controls.SetChildIndex(this.pnlRememberFolderSettings, 0);
		this.Controls.SetChildIndex(this.pnlImages, 0);
		this.Controls.SetChildIndex(this.pnlListing, 0);
		this.pnlImageView.ResumeLayout(false);
		this.pnlImageView.PerformLayout();
		this.grpViewImage.ResumeLayout(false);
		this.grpViewImage.PerformLayout();
		this.pnlRememberFolderSettings.ResumeLayout(false);
		this.pnlRememberFolderSettings.PerformLayout();
		this.pnlImages.ResumeLayout(false);
		this.grpShowThumbnails.ResumeLayout(false);
		this.grpShowThumbnails.PerformLayout();
		this.grpViewImages.ResumeLayout(false);
		this.grpViewImages.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudImageSizeFiles)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudImageSizeFolders)).EndInit();
		this.pnlListing.ResumeLayout(false);
		this.pnlListing.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudItemDockWidth)).EndInit();
		this.grpHorizontalItemCount.ResumeLayout(false);
		this.grpHorizontalItemCount.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudHorizontalItemCount)).EndInit();
		this.ResumeLayout(false);
	}

	private ListBox lstSelection;
	private Panel pnlImageView;
	private CheckBox chkLimitFitZoomToActualSize;
	private GroupBox grpViewImage;
	private PercentComboBox cbxInitialZoomFactor;
	private RadioButton rbtnInitialZoomTypeCustom;
	private RadioButton rbtnInitialZoomTypeFitHeight;
	private RadioButton rbtnInitialZoomTypeFitWidth;
	private RadioButton rbtnInitialZoomTypeFit;
	private RadioButton rbtnInitialZoomTypeActualSize;
	private CheckBox chkShowScrollBars;
	private CheckBox chkCenterImage;
	private Panel pnlRememberFolderSettings;
	private CheckBox chkRememberFolderSettingForNetworkDisks;
	private CheckBox chkRememberFolderSettingForRemovableDisks;
	private Button btnClearFolderSettings;
	private CheckBox chkRememberFolderSettingForLocalDisks;
	private Panel pnlImages;
	private GroupBox grpShowThumbnails;
	private CheckBox chkShowThumbnailsInListMode;
	private CheckBox chkShowThumbnailsInDetailsMode;
	private GroupBox grpViewImages;
	private NumericUpDown nudImageSizeFiles;
	private Label lblImageSizeFiles;
	private NumericUpDown nudImageSizeFolders;
	private Label lblImageSizeFolders;
	private Panel pnlListing;
	private GroupBox grpHorizontalItemCount;
	private NumericUpDown nudHorizontalItemCount;
	private RadioButton rbtnHorizontalItemCountFixed;
	private RadioButton rbtnHorizontalItemCountAutomatic;
	private NumericUpDown nudItemDockWidth;
	private Label lblItemDockWidth;
	private CheckBox chkShowObjectTips;
	private Label lblInitialViewMode;
	private ComboBox cbxInitialFolderViewMode;
	private ComboBox cbxAppearanceMode;
	private Label lblAppearanceMode;
}
