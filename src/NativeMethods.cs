/*
 * Wraps several Win32 calls and adds three Windows Forms helpers: an about dialog, a zoom combo
 * box for tool strips, and a wallpaper setter. NativeMethods turns raw API results into strings,
 * images, bools or exceptions for callers. AboutDialog is filled through its setters and reads
 * those values only in OnLoad. ZoomComboBox keeps its text and a ZoomPanel's zoom factor in step
 * both ways. Most literal text, such as names, separators, registry paths and version thresholds,
 * comes from ResourceStrings.GetString by numeric id.
 */
using System;
using System.IO;
using System.Text;
using System.Media;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Collections.Generic;

#region Win32 Api Imports
/// <summary>
/// Static wrappers over user32, kernel32, mpr, winmm and shell32. Most imports are private and
/// reached only through the public methods below.
/// </summary>
internal static class NativeMethods
{
    #region Imports DLLUSER32

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern IntPtr GetDesktopWindow();

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern IntPtr GetForegroundWindow();

    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern int FormatMessage(UInt32 dwFlags, IntPtr lpSource, UInt32 dwMessageId, UInt32 dwLanguageId, [Out] System.Text.StringBuilder lpBuffer, UInt32 nSize, IntPtr Arguments);
    #endregion

    #region Imports DLL MPR

    [DllImport("mpr.dll")]
    private static extern int WNetConnectionDialog(IntPtr hwnd, int dwType);

    [DllImport("mpr.dll")]
    private static extern int WNetDisconnectDialog(IntPtr hwnd, int dwType);
    #endregion

    #region Imports DLL WINMM
    [DllImport("winmm.dll")]
    private static extern bool PlaySound(string pszSound, IntPtr hMod, int sf);
    #endregion

    #region Imports DLLKERNEL32

    [DllImport("kernel32.dll")]
    private static extern IntPtr LoadLibrary(string path);

    [DllImport("kernel32.dll")]
    private static extern bool FreeLibrary(IntPtr hModule);
    #endregion

    #region Imports DLLUSER32-2
    [DllImport("user32")]
    private static extern int LoadString(IntPtr hInstance, int uID, System.Text.StringBuilder lpBuffer, int nBufferMax);
    #endregion

    #region Imports DLL SHELL32

    [DllImport("Shell32", CharSet = CharSet.Auto)]
    static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);
    #endregion

    #region Imports DLLUSER32-3

    [DllImport("user32.dll")]
    static extern bool DestroyIcon(IntPtr hIcon);
    #endregion

    #region Imports DLLKERNEL32-2

    [DllImport("kernel32", SetLastError = true)]
    private static extern IntPtr CreateFile(
        string fileName,
        uint dwDesiredAccess,
        uint dwShareMode,
        IntPtr securityAttrs,
        uint dwCreationDisposition,
        uint dwFlagsAndAttributes,
        IntPtr hTemplateFile
    );

    [DllImport("kernel32", SetLastError = true)]
    private static extern int CloseHandle(IntPtr hObject);

    [DllImport("kernel32", SetLastError = true)]
    private static extern bool DeviceIoControl
    (
        IntPtr hDevice,
        uint dwIoControlCode,
        IntPtr lpInBuffer,
        uint nInBufferSize,
        IntPtr lpOutBuffer,
        uint nOutBufferSize,
        ref uint lpBytesReturned,
        IntPtr lpOverlapped
    );
    #endregion

    #region Imports DLLKERNEL32-3

    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern uint GetPrivateProfileString
   (
       string lpAppName,
       string lpKeyName,
       string lpDefault,
       System.Text.StringBuilder lpReturnedString,
       uint nSize,
       string lpFileName
   );
    #endregion

    #region Metodos - Funciones
    /// <summary>
    /// Builds the threshold by parsing a resource string into Version, which throws if that string
    /// is not a valid version. The result is true only on the NT platform family at or above that
    /// threshold.
    /// </summary>
    public static bool IsNtVersionAtLeast()
    {
        PlatformID _os = Environment.OSVersion.Platform;
        Version _version = Environment.OSVersion.Version;
        Version version_comparar = new Version(ResourceStrings.GetString(102194517));
        return (_os == PlatformID.Win32NT && _version >= version_comparar);
    }

    /// <summary>
    /// Same test as IsNtVersionAtLeast, but against a different resource threshold.
    /// </summary>
    public static bool IsNtVersionAtLeastAlt()
    {
        PlatformID _os = Environment.OSVersion.Platform;
        Version _version = Environment.OSVersion.Version;
        // Off Windows the check fails before its threshold is read.
        if (_os != PlatformID.Win32NT) return false;

        Version version_comparar = new Version(ResourceStrings.GetString(102194532));

        return (_os == PlatformID.Win32NT && _version >= version_comparar);
    }

    /// <summary>
    /// Asks the system for the text of a Win32 error code. FormatMessage returns the number of
    /// characters written into the 1024-character buffer, and 0 on failure.
    /// </summary>
    public static string GetWin32ErrorMessage(int errorCode)
    {
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(1024);
        int dwFlags = 0x00001000;
        IntPtr lpSource = (IntPtr)0;
        int errorLang = 0x00000000;
        int result;

        result = FormatMessage((uint)dwFlags, lpSource, (uint)errorCode, (uint)errorLang, buffer, (uint)buffer.Capacity, (IntPtr)0);
        // Only the first result characters are used, so any unused buffer capacity never reaches
        // the caller.
        if (result != 0)
        {
            return buffer.ToString(0, result);
        }

        // When no system text exists, the fallback is a resource prefix plus the code formatted
        // with a resource format string.
        return ResourceStrings.GetString(102194542) + errorCode.ToString(ResourceStrings.GetString(102194437));
    }

    /// <summary>
    /// The form's handle makes the system dialog owned by that form. A return value of 0 counts as
    /// success, so cancelling or an error both yield false.
    /// </summary>
    public static bool ShowConnectDialog(System.Windows.Forms.Form i_Origen)
    {
        return WNetConnectionDialog(i_Origen.Handle, 1) == 0;
    }

    public static bool ShowDisconnectDialog(System.Windows.Forms.Form i_Origen)
    {
        return WNetDisconnectDialog(i_Origen.Handle, 1) == 0;
    }

    /// <summary>
    /// Nothing plays and nothing is reported when the path does not exist. The call is not awaited
    /// or checked.
    /// </summary>
    public static void PlaySoundFile(string aSoundPath)
    {
        if (System.IO.File.Exists(aSoundPath))
        {
            PlaySound(aSoundPath, IntPtr.Zero, 0x0003);
        }
    }

    /// <summary>
    /// Loads the module only long enough to read one string table entry, then frees it. If
    /// LoadLibrary fails, or LoadString finds nothing, the result is an empty string. Strings
    /// longer than 255 characters are cut to fit the 256-character buffer.
    /// </summary>
    public static string LoadStringResource(string aLibrary, int aResource)
    {
        IntPtr pLoadedRes = LoadLibrary(aLibrary);
        System.Text.StringBuilder resourceValue = new System.Text.StringBuilder(256);
        if (pLoadedRes != IntPtr.Zero)
        {
            LoadString(pLoadedRes, aResource, resourceValue, 256);
            FreeLibrary(pLoadedRes);
        }
        return resourceValue.ToString();
    }

    /// <summary>
    /// Splits a reference into a module path and a numeric id at a resource separator, then strips
    /// resource-defined prefix and suffix text from both parts. A reference without the separator
    /// throws IndexOutOfRangeException at splitted[1], and a non-numeric id throws FormatException
    /// from Convert.ToInt32.
    /// </summary>
    public static string ResolveStringResource(string aResourceReference, bool expand)
    {
        string[] splitted = aResourceReference.Split(new string[] { ResourceStrings.GetString(102194445) }, StringSplitOptions.None);

        string rutadll = splitted[0];
        // Environment variables are expanded before trimming, so a trimmed prefix must appear in
        // the expanded form.
        if (expand)
            rutadll = Environment.ExpandEnvironmentVariables(rutadll);
        rutadll = StringHelper.TrimPrefix(rutadll, ResourceStrings.GetString(102194453));
        rutadll = StringHelper.TrimPrefix(rutadll, ResourceStrings.GetString(102194461));
        rutadll = StringHelper.TrimSuffix(rutadll, ResourceStrings.GetString(102194461));

        string valor = splitted[1];
        valor = StringHelper.TrimPrefix(valor, ResourceStrings.GetString(102194469));
        int codigo = Convert.ToInt32(valor);

        return LoadStringResource(rutadll, codigo);
    }

    /// <summary>
    /// Asks shell32 for one icon at aIconIndex in both sizes, then keeps only the requested size.
    /// If no icon exists there, the handle stays zero, Icon.FromHandle throws, and the method
    /// returns null.
    /// </summary>
    public static Image ExtractIconImage(string aFile, int aIconIndex, bool aLargeIcon)
    {
        IntPtr[] largeIcon = new IntPtr[1];
        IntPtr[] smallIcon = new IntPtr[1];
        ExtractIconEx(aFile, aIconIndex, largeIcon, smallIcon, 1);

        try
        {
            Icon icono;

            if (aLargeIcon)
                icono = System.Drawing.Icon.FromHandle(largeIcon[0]);
            else
                icono = System.Drawing.Icon.FromHandle(smallIcon[0]);

            // ToBitmap copies the pixels into a managed image, which is why the native icons can
            // be destroyed before the image is returned.
            Image imagen = icono.ToBitmap();

            // Both handles are destroyed, because ExtractIconEx filled both arrays even though
            // only one size is used.
            DestroyIcon(largeIcon[0]);
            DestroyIcon(smallIcon[0]);

            return imagen;
        }
        catch
        {
            return null;
        }

    }

    /// <summary>
    /// Opens the volume as a device and sends it one control code. The device path is a resource
    /// prefix followed by StringHelper.Left(aVolume, 2).
    /// </summary>
    public static void EjectMedia(string aVolume)
    {
        String volumeSignature;
        volumeSignature = ResourceStrings.GetString(102194477) + StringHelper.Left(aVolume, 2);

        IntPtr hVolume = new System.IntPtr();
        UInt32 bytesReturned = new UInt32();

        try
        {
            hVolume = CreateFile(
                volumeSignature,
                0x80000000,
                0,
                IntPtr.Zero,
                3,
                0,
                IntPtr.Zero
            );

            // CreateFile reports failure as the handle value -1. In that case no control code is
            // sent.
            if ((int)hVolume != -1)
            {
                DeviceIoControl(
                    hVolume,
                    0x2D4808,
                    IntPtr.Zero,
                    0,
                    IntPtr.Zero,
                    0,
                    ref bytesReturned,
                    IntPtr.Zero
                );

            }
        }
        catch
        {
            // Any exception is replaced by one whose message is only the last Win32 error code.
            // SetLastError = true on the imports keeps that code available here.
            throw new Exception(Marshal.GetLastWin32Error().ToString());
        }
        finally
        {
            // The finally block runs on success, on failure and after the rethrow.
            CloseHandle(hVolume);
            hVolume = IntPtr.Zero;
        }

    }

    /// <summary>
    /// Reads one key from an INI file. A missing section, key or file yields an empty string
    /// because the default passed is String.Empty. Values are limited by the 1024-character buffer.
    /// </summary>
    public static string ReadIniValue(string FilePath, string Section, string Key)
    {
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(1024);
        GetPrivateProfileString(Section, Key, String.Empty, buffer, (uint)buffer.Capacity, FilePath);
        return buffer.ToString();
    }
    #endregion
}
#endregion

#region Prop about
internal sealed class AboutDialog : System.Windows.Forms.Form
{
    #region Members and properties

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.LinkLabel lnkSourceForge;
    private System.Windows.Forms.Button bOK;
    private System.Windows.Forms.Label lbProduct;
    private System.Windows.Forms.Label lbVersion;
    private System.Windows.Forms.Label lbCopyRights;
    private System.Windows.Forms.PictureBox pbIcon;
    private System.Windows.Forms.Label lbUnicode;
    private System.Drawing.Icon aIcon;
    private string aProduct;
    private string aLinkText;
    private string aCopyright;
    private bool aIsUnicodeEnabled;

    #endregion

    #region Constructor and destructor
    /// <summary>
    /// ConfigureDialog is given bOK in two roles.
    /// </summary>
    public AboutDialog()
    {
        InitializeComponent();

        //Completar determinando por defecto el boton a enfocar
        UiHelper.ConfigureDialog(this, bOK, bOK);
    }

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
    #endregion

    #region Private methods ="InitializeComponent()"

    /// <summary>
    /// Builds the layout with placeholder resource texts. OnLoad overwrites every text shown here,
    /// and the link label starts hidden.
    /// </summary>
    private void InitializeComponent()
    {
        lnkSourceForge = new System.Windows.Forms.LinkLabel();
        bOK = new System.Windows.Forms.Button();
        lbProduct = new System.Windows.Forms.Label();
        lbVersion = new System.Windows.Forms.Label();
        lbCopyRights = new System.Windows.Forms.Label();
        pbIcon = new System.Windows.Forms.PictureBox();
        lbUnicode = new System.Windows.Forms.Label();

        ((System.ComponentModel.ISupportInitialize)(pbIcon)).BeginInit();
        SuspendLayout();

        lnkSourceForge.AutoSize = true;
        lnkSourceForge.Location = new System.Drawing.Point(80, 90);
        lnkSourceForge.Name = ResourceStrings.GetString(102194486);
        lnkSourceForge.Size = new System.Drawing.Size(18, 13);
        lnkSourceForge.TabIndex = 3;
        lnkSourceForge.TabStop = true;
        lnkSourceForge.Text = ResourceStrings.GetString(102193862);
        lnkSourceForge.Visible = false;
        lnkSourceForge.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSourceForge_LinkClicked);

        bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        bOK.Location = new System.Drawing.Point(268, 146);
        bOK.Name = ResourceStrings.GetString(102191989);
        bOK.Size = new System.Drawing.Size(75, 23);
        bOK.TabIndex = 5;
        bOK.Text = ResourceStrings.GetString(102191989);
        bOK.UseVisualStyleBackColor = true;

        lbProduct.AutoSize = true;
        lbProduct.Font = new System.Drawing.Font(ResourceStrings.GetString(102193864), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        lbProduct.Location = new System.Drawing.Point(80, 20);
        lbProduct.Name = ResourceStrings.GetString(102193901);
        lbProduct.Size = new System.Drawing.Size(57, 18);
        lbProduct.TabIndex = 0;
        lbProduct.Text = ResourceStrings.GetString(102193901);

        lbVersion.AutoSize = true;
        lbVersion.Location = new System.Drawing.Point(80, 50);
        lbVersion.Name = ResourceStrings.GetString(102193906);
        lbVersion.Size = new System.Drawing.Size(52, 13);
        lbVersion.TabIndex = 1;
        lbVersion.Text = ResourceStrings.GetString(102193906);

        lbCopyRights.AutoSize = true;
        lbCopyRights.Location = new System.Drawing.Point(80, 70);
        lbCopyRights.Name = ResourceStrings.GetString(102193805);
        lbCopyRights.Size = new System.Drawing.Size(61, 13);
        lbCopyRights.TabIndex = 2;
        lbCopyRights.Text = ResourceStrings.GetString(102193805);

        pbIcon.Location = new System.Drawing.Point(20, 20);
        pbIcon.Name = ResourceStrings.GetString(102192419);
        pbIcon.Size = new System.Drawing.Size(32, 32);
        pbIcon.TabIndex = 6;
        pbIcon.TabStop = false;

        lbUnicode.AutoSize = true;
        lbUnicode.Location = new System.Drawing.Point(80, 151);
        lbUnicode.Name = ResourceStrings.GetString(102193822);
        lbUnicode.Size = new System.Drawing.Size(76, 13);
        lbUnicode.TabIndex = 4;
        lbUnicode.Text = ResourceStrings.GetString(102193822);

        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(355, 181);
        Controls.Add(lbUnicode);
        Controls.Add(pbIcon);
        Controls.Add(lbCopyRights);
        Controls.Add(lbVersion);
        Controls.Add(lbProduct);
        Controls.Add(bOK);
        Controls.Add(lnkSourceForge);
        Name = ResourceStrings.GetString(102193845);
        Text = ResourceStrings.GetString(102193845);
        ((System.ComponentModel.ISupportInitialize)(pbIcon)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// The link label's own text is the target passed to Helpers.StartProcess, so OnLoad must set
    /// it to what should open.
    /// </summary>
    private void lnkSourceForge_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        Helpers.StartProcess(((System.Windows.Forms.LinkLabel)sender).Text, null, false, 0);
    }
    #endregion

    #region Protected methods
    protected override void OnLoad(EventArgs e)
    {
        Text = StatusMessages.AboutTitle();
        lbProduct.Text = System.String.IsNullOrEmpty(this.aProduct) ? System.Windows.Forms.Application.ProductName : this.aProduct;
        lbVersion.Text = StatusMessages.Version() + ResourceStrings.GetString(102195186) + System.Windows.Forms.Application.ProductVersion;
        lbCopyRights.Text = System.String.IsNullOrEmpty(aCopyright) ? Helpers.GetAssemblyCopyright(null) : this.aCopyright;
        lbUnicode.Text = aIsUnicodeEnabled ? StatusMessages.UnicodeEnabled() : StatusMessages.UnicodeNotEnabled();
        // The link is shown only when link text was supplied.
        if (!String.IsNullOrEmpty(aLinkText))
        {
            lnkSourceForge.Text = aLinkText;
            lnkSourceForge.Visible = true;
        }
        bOK.Text = StatusMessages.OK();
        // The icon is drawn as a bitmap copy. The copy is captured in a local so the Disposed
        // handler frees that same image when the form is disposed.
        if (aIcon != null)
        {
            pbIcon.Image = aIcon.ToBitmap();
            Image iconImage = pbIcon.Image;
            Disposed += delegate { iconImage.Dispose(); };
        }

    }
    #endregion

    #region Public methods = Properties

    public string GetProduct()
    {
        return this.aProduct;
    }

    public void SetProduct(string aValue)
    {
        this.aProduct = aValue;
    }

    public string GetLinkText()
    {
        return this.aLinkText;
    }

    public void SetLinkText(string aValue)
    {
        this.aLinkText = aValue;
    }

    public string GetCopyright()
    {
        return this.aCopyright;
    }

    public void SetCopyright(string aValue)
    {
        this.aCopyright = aValue;
    }

    public System.Drawing.Icon GetIcon()
    {
        return this.aIcon;
    }

    public void SetIcon(System.Drawing.Icon aValue)
    {
        this.aIcon = aValue;
    }

    public bool GetIsUnicodeEnabled()
    {
        return this.aIsUnicodeEnabled;
    }

    public void SetIsUnicodeEnabled(bool aValue)
    {
        this.aIsUnicodeEnabled = aValue;
    }
    #endregion

    #region Public methods = Main method
    public static void ShowAboutDialog(string aProducto, string aLinkText, bool aModoUnicode, Icon aIcono)
    {
        AboutDialog forma = new AboutDialog();

        forma.SetProduct(aProducto);
        forma.SetLinkText(aLinkText);
        forma.SetIsUnicodeEnabled(aModoUnicode);
        forma.SetIcon(aIcono);
        forma.ShowDialog();
        // ShowDialog does not dispose the form when it closes, so the form is released explicitly
        // here.
        forma.Dispose();
    }
    #endregion
}
#endregion

#region ZoomComboBox
/// <summary>
/// Appears in the designer only for ToolStrip containers.
/// </summary>
[System.Windows.Forms.Design.ToolStripItemDesignerAvailability(System.Windows.Forms.Design.ToolStripItemDesignerAvailability.ToolStrip)]
internal sealed class ZoomComboBox : System.Windows.Forms.ToolStripComboBox
{

    #region Constructor

    public ZoomComboBox()
    {
        // Fills the preset zoom choices from resource strings. Entries are parsed like typed text
        // when selected.
        this.GetItems().AddRange(new object[] { 
      ResourceStrings.GetString(102193689),
      ResourceStrings.GetString(102193699),
      ResourceStrings.GetString(102193717),
      ResourceStrings.GetString(102193727),
      ResourceStrings.GetString(102194113),
      ResourceStrings.GetString(102194122),
      ResourceStrings.GetString(102194143),
      ResourceStrings.GetString(102194144),
      ResourceStrings.GetString(102194165)}
            );
    }
    #endregion

    #region Members and properties
    /// <summary>
    /// Set through SetZoomController, which keeps the ZoomChanged subscription matched to the
    /// current panel.
    /// </summary>
    private ZoomPanel zoomController = null;
    /// <summary>
    /// When false, neither selection nor Enter applies a zoom.
    /// </summary>
    private bool applyOnSelect = true;
    #endregion

    #region Protected methods

    /// <summary>
    /// applyOnSelect lets callers change the selection without applying a zoom.
    /// </summary>
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        if (this.applyOnSelect)
            this.ApplyZoomFromText();

        base.OnSelectedIndexChanged(e);
    }

    /// <summary>
    /// The Enter key applies whatever the user typed, under the same applyOnSelect switch as
    /// selection.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            if (this.applyOnSelect)
                this.ApplyZoomFromText();

        base.OnKeyDown(e);
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Evento del handler del controlador para refrescar el valor de la zoombara
    /// </summary>
    private void OnZoomChanged(object sender, System.EventArgs e)
    {
        // Runs whenever the panel's zoom changes, so the text follows zooms made elsewhere.
        UpdateTextFromZoom();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Obtiene la coleccion de items de la zoombara
    /// </summary>
    public ComboBox.ObjectCollection GetItems()
    {
        return this.Items;
    }

    /// <summary>
    /// Obtiene texto que se muestra en la zoombara
    /// </summary>
    public string GetText()
    {
        return base.Text;
    }

    /// <summary>
    /// Establece texto que se muestra en la zoombara
    /// </summary>
    public void SetText(string value)
    {
        base.Text = value;
    }

    /// <summary>
    /// Obtiene si las operaciones en la zoombara generaran un evento
    /// </summary>
    public bool GetApplyOnSelect()
    {
        return this.applyOnSelect;
    }

    /// <summary>
    /// Establece si las operaciones en la zoombara generaran un evento
    /// </summary>
    public void SetApplyOnSelect(bool value)
    {
        this.applyOnSelect = value;
    }
    #endregion

    #region Public methods = Business

    /// <summary>
    /// Drops one trailing character if the text ends with the resource suffix, then parses the rest
    /// as a whole percentage. For example, a text of 75 plus the suffix gives 75, then
    /// SetZoom(0.75f). The text is then rewritten from the panel's actual factor. Non-integer input
    /// shows a warning and leaves the zoom unchanged.
    /// </summary>
    public void ApplyZoomFromText()
    {
        string porciento;
        if (GetText().EndsWith(ResourceStrings.GetString(102194169)))
            porciento = GetText().Remove(GetText().Length - 1, 1);
        else
            porciento = GetText();

        int newValue;
        if (Int32.TryParse(porciento, out newValue))
        {
            zoomController.SetZoom(newValue / 100f);
            this.UpdateTextFromZoom();
        }
        else
            MessageHelper.ShowWarning(CursorResources.GetProblemToRecoverEntries(), CursorResources.GetWarning());
    }

    public void UpdateTextFromZoom()
    {
        // Converts the factor back to a percentage with rounding. For example, 1.5 becomes 150,
        // and 0.333 becomes 33.3, which rounds to 33.
        int value = System.Convert.ToInt32(zoomController.GetZoomFactor() * 100f);

        this.SetText(value + ResourceStrings.GetString(102194169));
    }
    #endregion

    #region Public properties
    public ZoomPanel GetZoomController()
    {
        return zoomController;
    }

    /// <summary>
    /// Unsubscribes from the old panel before switching. A new EventHandler for the same target and
    /// method compares equal, so the removal matches the earlier subscription.
    /// </summary>
    public void SetZoomController(ZoomPanel value)
    {
        if (zoomController != null)
        {
            zoomController.RemoveZoomChanged(new EventHandler(OnZoomChanged));
        }

        zoomController = value;

        if (zoomController != null)
        {
            zoomController.AddZoomChanged(new EventHandler(OnZoomChanged));
        }

        // Syncs the text to the new panel's current zoom right away. A null panel leaves the text
        // as it was.
        if (zoomController != null)
        {
            UpdateTextFromZoom();
        }

    }
    #endregion
}
#endregion

#region Effects
/// <summary>
/// Sets or resets the desktop wallpaper through SystemParametersInfo.
/// </summary>
internal sealed class WallpaperHelper
{
    #region Imports USER32
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int SystemParametersInfo(

    int uAction,

    int uParam,

    string lpvParam,

    int fuWinIni

    );

    /// <summary>
    /// Action and flag values for SystemParametersInfo. Both flags are passed together so the
    /// change is saved and broadcast.
    /// </summary>
    private const int SPI_SETDESKWALLPAPER = 20;
    private const int SPIF_UPDATEINIFILE = 0x1;
    private const int SPIF_SENDCHANGE = 0x2;
    #endregion

    #region Metodos - Funciones

    /// <summary>
    /// Both registry values are written before the wallpaper is applied, so the style change is
    /// picked up. A WallpaperStyle outside the three cases leaves both values null.
    /// </summary>
    public static void SetWallpaper(string i_ImagePath, WallpaperStyle i_Style)
    {
        string styleValue = null, tileValue = null;

        switch (i_Style)
        {
            case WallpaperStyle.Center:
                {
                    styleValue = ResourceStrings.GetString(102193850);
                    tileValue = ResourceStrings.GetString(102193850);
                    break;
                }
            case WallpaperStyle.Stretch:
                {
                    styleValue = ResourceStrings.GetString(102193730);
                    tileValue = ResourceStrings.GetString(102193850);
                    break;
                }
            case WallpaperStyle.Tile:
                {
                    styleValue = ResourceStrings.GetString(102193850);
                    tileValue = ResourceStrings.GetString(102193738);
                    break;
                }
        }

        // Both registry values go under the same resource-named key, one per resource value name.
        Helpers.SetRegistryValue(ResourceStrings.GetString(102193746), ResourceStrings.GetString(102193782), styleValue);

        Helpers.SetRegistryValue(ResourceStrings.GetString(102193746), ResourceStrings.GetString(102193666), tileValue);

        // The uParam of 1 and the flags match the call in ClearWallpaper. The return value is not
        // checked.
        SystemParametersInfo(SPI_SETDESKWALLPAPER, 1, i_ImagePath, SPIF_SENDCHANGE | SPIF_UPDATEINIFILE);
    }

    /// <summary>
    /// Makes the same call as SetWallpaper with an empty path. The registry style values are left
    /// as they are.
    /// </summary>
    public static void ClearWallpaper()
    {
        SystemParametersInfo(SPI_SETDESKWALLPAPER, 1, String.Empty, SPIF_SENDCHANGE | SPIF_UPDATEINIFILE);
    }
    #endregion
}
#endregion
