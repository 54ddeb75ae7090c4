/*
 * Collects Windows Forms helpers: cursors decoded once from byte arrays, a Send To menu, a
 * culture-aware string comparer, a file record holder, form, scroll bar and input-validation
 * utilities, a polling hover watcher and string helpers. AppCursors is filled by its static
 * constructor through UiHelper.LoadCursor. SendToMenu empties its added items, walks the send-to
 * folder recursively and may then append drives; a selected item's path is raised as a
 * TextEventArgs to its subscribers. MouseHoverWatcher needs HoverBounds set and StartPolling
 * called, and raises events from a thread-pool timer until StopPolling disposes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using Microsoft.Win32;

/// <summary>
/// The static constructor runs once, before any field is first read; if a byte array is not valid
/// cursor data the Cursor constructor throws and the type fails to initialize.
/// </summary>
static class AppCursors
{
    public static System.Windows.Forms.Cursor PanCursor;
    public static System.Windows.Forms.Cursor PanDragCursor;
    public static System.Windows.Forms.Cursor ZoomInCursor;
    public static System.Windows.Forms.Cursor ZoomOutCursor;
    static AppCursors()
    {
        PanCursor = UiHelper.LoadCursor(CursorResources.cdy());
        PanDragCursor = UiHelper.LoadCursor(CursorResources.cdw());
        ZoomInCursor = UiHelper.LoadCursor(CursorResources.cea());
        ZoomOutCursor = UiHelper.LoadCursor(CursorResources.cec());
    }
}

sealed class SendToMenu : ContextMenuBuilderBase
{
    /// <summary>
    /// Multicast delegate holding the subscribers; AddHandler and RemoveHandler change it while
    /// locked on this instance.
    /// </summary>
    private ItemEventHandler itemSelected;
    public SendToMenu(ContextMenuStrip menu) : base(menu)
    {
    }

    /// <summary>
    /// Synchronized locks the instance, so two concurrent adds cannot both read the old delegate
    /// and lose one handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddHandler(ItemEventHandler handler)
    {
        this.itemSelected = (ItemEventHandler) Delegate.Combine(this.itemSelected, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveHandler(ItemEventHandler handler)
    {
        // Removing a handler that was never added leaves the list unchanged; removing the last one
        // leaves null.
        this.itemSelected = (ItemEventHandler) Delegate.Remove(this.itemSelected, handler);
    }

    /// <summary>
    /// Previously added items are removed first, so calling this again rebuilds the menu without
    /// duplicates; the null parent means the root entries go at the top level.
    /// </summary>
    public void BuildSendToMenu()
    {
        string folderPath = FileTransfer.GetFolderPath(FileTransfer.FolderKind.SendTo);
        this.RemoveAddedItems();
        this.AddSendToItems(folderPath, null, folderPath);
    }

    /// <summary>
    /// Recurses once per subfolder; sendToRootPath is passed down unchanged so every level reads
    /// display names from the ini file in the root folder.
    /// </summary>
    private void AddSendToItems(string directoryPath, ToolStripMenuItem parentItem, string
        sendToRootPath)
    {
        // Folders and files are sorted together by the last path segment alone, using the default
        // culture-sensitive string order; an unreadable folder makes GetFileSystemEntries throw
        // out of the whole build.
        var q = from child in Directory.GetFileSystemEntries(directoryPath) orderby
                    GetSortKey(child) select child;
        Image image = null;
        string[] entries = q.ToArray<string>();
        for (int index = 0; index < entries.Length; index++)
        {
            string path = entries[index];
            // Folders become submenus with no path attached and are searched without a depth
            // limit; the hidden check applies to files only, so hidden folders are still listed.
            if (Directory.Exists(path))
            {
                string directoryName = Path.GetFileName(path);
                image = FileTransfer.GetFileIcon(path, false, false);
                ToolStripMenuItem subMenu = this.AddMenuItem(directoryName, null, image, null, parentItem);
                this.AddSendToItems(path, subMenu, sendToRootPath);
            }
            else if (File.Exists(path) && ((File.GetAttributes(path) & FileAttributes.Hidden) ==
                0))
            {
                // Only visible files get here; hidden files and entries that are neither file nor
                // folder add nothing.
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
                // The extension is matched case-insensitively; matching files take their icon from
                // a ShortcutFile, which is disposed as soon as the icon is read.
                if (string.Compare(Path.GetExtension(path), ResourceStrings.GetString(0x6175E5E), true) == 0)
                {
                    ShortcutFile shortcut = new ShortcutFile(path);
                    image = shortcut.GetIcon(false);
                    shortcut.Dispose();
                }
                else
                {
                    image = FileTransfer.GetFileIcon(path, false, false);
                }
                // An empty name from the ini lookup falls back to the file name without its
                // extension.
                string itemText = this.GetLocalizedName(path, sendToRootPath);
                if (string.IsNullOrEmpty(itemText))
                {
                    itemText = fileNameWithoutExtension;
                }
                this.AddMenuItem(itemText, null, image, path, parentItem);
            }
        }
        // Drives are appended only at the top level, after all folder entries, and only when
        // ShouldListDrives allows it.
        if ((parentItem == null) && this.ShouldListDrives())
        {
            string[] drives = Directory.GetLogicalDrives();
            string recorderDrive = DiscBurner.GetRecorderDrive();
            for (int i = 0; i < drives.Length; i++)
            {
                string currentDrive = drives[i];
                // The first character is the drive letter, e.g. "E:\" gives "E", so the recorder
                // drive matches only if GetRecorderDrive returns a bare letter, case ignored.
                string driveName = StringHelper.Left(currentDrive, 1);
                if (((FileSystemHelper.GetDriveType(currentDrive) == DriveType.Removable) || (string.Compare(driveName,
                    recorderDrive, true) == 0)))
                {
                    string driveText = FileTransfer.GetDisplayName(currentDrive);
                    image = FileTransfer.GetFileIcon(currentDrive, false, false);
                    this.AddMenuItem(driveText, null, image, currentDrive, null);
                }
            }
        }
    }

    /// <summary>
    /// Returns true straight away when IsNtVersionAtLeastAlt is false; otherwise only a registry
    /// value that is an int equal to 1 hides the drives.
    /// </summary>
    private bool ShouldListDrives()
    {
        if (!NativeMethods.IsNtVersionAtLeastAlt())
            return true;
        {
            // The using statement covers the following if, so the key is closed after the check; a
            // missing key, a missing value or a non-int value such as the string "1" gives null
            // from the as-cast and drives stay listed.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(0x6176686)))
            if ((key != null) && ((key.GetValue(ResourceStrings.GetString(0x6176640)) as
                int?) == 1))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Looks up the file name, extension included, as a key in an ini file in the send-to root,
    /// then resolves the stored resource reference; a missing entry returns string.Empty, which the
    /// caller treats as "use the file name".
    /// </summary>
    private string GetLocalizedName(string path, string sendToRootPath)
    {
        string fileName = Path.GetFileName(path);
        string iniPath = Path.Combine(sendToRootPath, ResourceStrings.GetString(0x6176665));
        string section = ResourceStrings.GetString(0x6176677);
        string resourceReference = NativeMethods.ReadIniValue(iniPath, section, fileName);
        if (string.IsNullOrEmpty(resourceReference))
            return string.Empty;
        return NativeMethods.ResolveStringResource(resourceReference, false);
    }

    /// <summary>
    /// A tag that is not a string is passed on as null text.
    /// </summary>
    protected override void OnItemSelected(object sendToPath)
    {
        this.RaiseItemSelected(new TextEventArgs(sendToPath as string));
    }

    /// <summary>
    /// With no subscribers nothing happens; the sender is this menu.
    /// </summary>
    private void RaiseItemSelected(TextEventArgs e)
    {
        if ((this.itemSelected != null))
        {
            this.itemSelected(this, e);
        }
    }

    /// <summary>
    /// FileInfo.Name yields the last segment for folders too, e.g. "C:\x\SendTo\Docs" gives "Docs".
    /// </summary>
    private static string GetSortKey(string item)
    {
        return new FileInfo(item).Name;
    }
}

/// <summary>
/// Equals and GetHashCode both follow CaseSensitive with the current culture; changing the flag
/// while an instance backs a dictionary or set changes hash codes, so existing keys may no longer
/// be found.
/// </summary>
sealed class CaseSensitiveComparer : EqualityComparer<string>
{
    private bool isCaseSensitive;
    public CaseSensitiveComparer(bool caseSensitive)
    {
        this.CaseSensitive = caseSensitive;
    }

    public bool CaseSensitive
    {
        get
        {
            return this.isCaseSensitive;
        }
        set
        {
            this.isCaseSensitive = value;
        }
    }

    /// <summary>
    /// string.Compare is given ignoreCase = !CaseSensitive, so "ABC" and "abc" are equal only when
    /// CaseSensitive is false.
    /// </summary>
    public override bool Equals(string x, string y)
    {
        return (string.Compare(x, y, !this.CaseSensitive) == 0);
    }

    public override int GetHashCode(string obj)
    {
        // Strings that Equals finds equal, with or without case, get the same hash code.
        return (this.CaseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase).GetHashCode(obj);
    }
}

/// <summary>
/// Plain holder set entirely through its setters, with no validation; the constructor's path
/// argument is stored as the name.
/// </summary>
sealed class FileRecord
{
    private string name;
    private DateTime timestamp;
    private CapturedEventKind source;
    public FileRecord(string path, DateTime lastModified, CapturedEventKind source)
    {
        this.SetName(path);
        this.SetTimestamp(lastModified);
        this.SetSource(source);
    }

    public string GetName()
    {
        return this.name;
    }

    public void SetName(string value)
    {
        this.name = value;
    }

    public DateTime GetTimestamp()
    {
        return this.timestamp;
    }

    public void SetTimestamp(DateTime value)
    {
        this.timestamp = value;
    }

    public CapturedEventKind GetSource()
    {
        return this.source;
    }

    public void SetSource(CapturedEventKind value)
    {
        this.source = value;
    }
}

static class UiHelper
{
    /// <summary>
    /// EnableWindow works on the native window directly, so the control's Enabled property is not
    /// updated; reading control.Handle creates the handle if it does not exist yet.
    /// </summary>
    [DllImport("User32.dll")]
    private static extern bool EnableWindow(IntPtr hWnd, bool state);
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    /// <summary>
    /// Moves the bar by a relative amount; the upper bound given to NumericHelper.Clamp is Maximum
    /// - LargeChange + 1, e.g. Minimum 0, Maximum 100, LargeChange 10 gives 91; returns whether
    /// Value actually changed.
    /// </summary>
    public static bool AdjustScrollValue(ScrollBar scrollBar, int change)
    {
        int position = scrollBar.Value;
        int value = position + change;
        NumericHelper.Clamp(ref value, scrollBar.Minimum, scrollBar.Maximum - scrollBar.LargeChange + 1);
        scrollBar.Value = value;
        return ((value) != position);
    }

    /// <summary>
    /// Same bounds as AdjustScrollValue but for an absolute value; the old position is read before
    /// assigning, so the result reports a real change.
    /// </summary>
    public static bool ClampScrollValue(ScrollBar scrollBar, int value)
    {
        int minimum = scrollBar.Minimum;
        int maximum = scrollBar.Maximum;
        NumericHelper.Clamp(ref value, minimum, (maximum - scrollBar.LargeChange) + 1);
        int position = scrollBar.Value;
        scrollBar.Value = value;
        return (value != position);
    }

    public static void SetControlEnabled(Control control, bool state)
    {
        EnableWindow(control.Handle, state);
    }

    /// <summary>
    /// Only the primary screen counts: a form wholly past its right or bottom edge is moved back so
    /// 10 pixels show, e.g. on a 1920-wide screen Left 2500 becomes 1910; a form past the left or
    /// top edge keeps 10 pixels inside, and a form larger than the screen is shrunk to it.
    /// </summary>
    public static void KeepFormOnScreen(Form form)
    {
        Rectangle allScreen = Screen.PrimaryScreen.Bounds;
        if ((form.Left > allScreen.Right))
            form.Left = allScreen.Right - 10;
        if ((form.Top > allScreen.Bottom))
            form.Top = allScreen.Bottom - 10;
        if ((form.Right < allScreen.Left))
            form.Left = (allScreen.Left - form.Width) + 10;
        if ((form.Bottom < allScreen.Top))
            form.Top = (allScreen.Top - form.Height) + 10;
        if ((form.Width > allScreen.Width))
            form.Width = allScreen.Width;
        if ((form.Height > allScreen.Height))
            form.Height = allScreen.Height;
    }

    /// <summary>
    /// Cascades the form by caption height plus border height on both axes, e.g. parent at (100,50)
    /// with caption 23 and border 1 gives (124,74); it is pulled back only at the primary screen's
    /// right and bottom edges.
    /// </summary>
    public static void PositionRelativeTo(Form form, Form parent)
    {
        int bias = SystemInformation.CaptionHeight + SystemInformation.BorderSize.Height;
        int x = parent.Left + bias;
        if ((x + form.Width) > Screen.PrimaryScreen.Bounds.Right)
            x = Screen.PrimaryScreen.Bounds.Right - form.Width;
        int y = parent.Top + bias;
        if ((y + form.Height) > Screen.PrimaryScreen.Bounds.Bottom)
            y = Screen.PrimaryScreen.Bounds.Bottom - form.Height;
        form.Location = new Point(x, y);
    }

    /// <summary>
    /// The Cursor constructor reads the stream's data, which is why the stream can be closed before
    /// the cursor is returned.
    /// </summary>
    public static System.Windows.Forms.Cursor LoadCursor(byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        System.Windows.Forms.Cursor cursor = new System.Windows.Forms.Cursor(stream);
        stream.Close();
        return cursor;
    }

    /// <summary>
    /// AcceptButton and CancelButton let Enter and Esc click those buttons; the dialog is also kept
    /// off the taskbar and centered on screen.
    /// </summary>
    public static void ConfigureDialog(Form form, Button acceptButton, Button cancelButton)
    {
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
        form.MinimizeBox = false;
        form.MaximizeBox = false;
        form.ShowInTaskbar = false;
        form.StartPosition = FormStartPosition.CenterScreen;
        form.AcceptButton = acceptButton;
        form.CancelButton = cancelButton;
    }

    public static bool ValidateNotEmpty(Control control, string name, bool trimText)
    {
        return ValidateText(control, name, null, trimText, null);
    }

    /// <summary>
    /// With trimText true, "   " fails and with false it passes; on failure the control's tab is
    /// selected, the control is focused and the name is formatted into the warning; tabPage must
    /// sit directly on a TabControl or the cast gives null and throws.
    /// </summary>
    public static bool ValidateText(Control control, string name, string caption, bool trimText,
        TabPage tabPage)
    {
        string text;
        if (trimText)
        {
            text = control.Text.Trim();
        }
        else
        {
            text = control.Text;
        }
        if (string.IsNullOrEmpty(text))
        {
            if (tabPage != null)
                (tabPage.Parent as TabControl).SelectedTab = tabPage;
            control.Focus();
            MessageHelper.ShowWarning(string.Format(CursorResources.bho(), name), caption);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Skips the check when Helpers.IsNullOrEmpty reports the array empty; the text is not trimmed,
    /// and the failure steps match ValidateText.
    /// </summary>
    public static bool ValidateNoInvalidChars(Control control, string name, char[] invalidChars, string caption,
        TabPage tabPage)
    {
        if (!Helpers.IsNullOrEmpty(invalidChars))
        {
            string text = control.Text;
            if (text.IndexOfAny(invalidChars) > -1)
            {
                if (tabPage != null)
                    (tabPage.Parent as TabControl).SelectedTab = tabPage;
                control.Focus();
                MessageHelper.ShowWarning(string.Format(CursorResources.bhs(), name), caption);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Affects only forms open at this moment; ResetCursors sets Default rather than restoring
    /// earlier cursors, so a form's own custom cursor is lost.
    /// </summary>
    public static void ShowWaitCursors()
    {
        foreach (Form form in Application.OpenForms)
        {
            form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }
    }

    public static void ResetCursors()
    {
        foreach (Form form in Application.OpenForms)
        {
            form.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// The non-Mono branch hands the handle straight to ShowWindow, so Form.Show is not called
    /// there.
    /// </summary>
    public static void ShowWithoutActivating(Form form)
    {
        if (Helpers.IsMono())
        {
            // Mono: the user32 stand-in shows nothing, and Show takes the focus, so it is handed back.
            Control focused = null;
            // If several other forms contain focus, the last one enumerated wins; the loop below
            // then walks down ActiveControl to the innermost focused control.
            foreach (Form open in Application.OpenForms)
                if (open != form && open.ContainsFocus) focused = open;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            form.Show();
            if (focused != null) focused.Focus();
            return;
        }
        ShowWindow(form.Handle, 8);
    }

    /// <summary>
    /// The Windows Forms timer ticks on the UI thread's message loop; the caller owns disposal, and
    /// an interval below 1 makes the Interval setter throw.
    /// </summary>
    public static System.Windows.Forms.Timer CreateTimer(int interval, EventHandler tickHandler, bool start)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = interval;
        timer.Tick += tickHandler;
        if (start) timer.Enabled = true;
        return timer;
    }

    /// <summary>
    /// The border is subtracted on each side, e.g. Fixed3D with a 2 by 2 border on a 200 by 100
    /// client area gives (2, 2, 196, 96).
    /// </summary>
    public static Rectangle GetClientBounds(Control control, BorderStyle border)
    {
        int borderWidth = 0;
        int borderHeight = 0;
        switch (border)
        {
            case BorderStyle.FixedSingle:
                borderWidth = SystemInformation.BorderSize.Width;
                borderHeight = SystemInformation.BorderSize.Height;
                break;
            case BorderStyle.Fixed3D:
                borderWidth = SystemInformation.Border3DSize.Width;
                borderHeight = SystemInformation.Border3DSize.Height;
                break;
            case BorderStyle.None:
                break;
        }
        return new Rectangle(borderWidth, borderHeight, control.ClientRectangle.Width - (borderWidth * 2), control.ClientRectangle.Height - (borderHeight * 2));
    }

    /// <summary>
    /// Only a direct TabPage parent switches the tab; a control inside a panel on a tab page is
    /// focused without selecting its tab.
    /// </summary>
    public static void FocusAndSelectTab(Control control)
    {
        if (control.Parent is TabPage)
            (((control.Parent as TabPage).Parent) as TabControl).SelectedTab = (control.Parent as TabPage);
        control.Focus();
    }
}

/// <summary>
/// A thread-pool timer first fires after 10 ms and then every 100 ms; each tick with the cursor
/// inside HoverBounds raises the event again, on a pool thread, so handlers must marshal to the UI
/// thread before touching controls.
/// </summary>
sealed class MouseHoverWatcher
{
    private MouseEventHandler mouseHoverHandler;
    /// <summary>
    /// Compared with Control.MousePosition, so it must be in screen coordinates; it is read fresh
    /// on every tick.
    /// </summary>
    public Rectangle HoverBounds;
    private System.Threading.Timer pollTimer;
    public MouseHoverWatcher()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddMouseHoverHandler(MouseEventHandler handler)
    {
        this.mouseHoverHandler = (MouseEventHandler) Delegate.Combine(this.mouseHoverHandler, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveMouseHoverHandler(MouseEventHandler handler)
    {
        this.mouseHoverHandler = (MouseEventHandler) Delegate.Remove(this.mouseHoverHandler, handler);
    }

    private void RaiseMouseHover(MouseEventArgs e)
    {
        if ((this.mouseHoverHandler != null))
        {
            this.mouseHoverHandler(this, e);
        }
    }

    /// <summary>
    /// Each call creates a new timer and keeps only the newest in pollTimer, and StopPolling
    /// disposes only that one.
    /// </summary>
    public void StartPolling()
    {
        this.pollTimer = new System.Threading.Timer(new TimerCallback(this.OnTimerTick), null, 10, 100);
    }

    public void StopPolling()
    {
        if ((this.pollTimer != null))
        {
            // A callback already running when Dispose is called can still finish afterwards.
            this.pollTimer.Dispose();
            this.pollTimer = null;
        }
    }

    private void OnTimerTick(object state)
    {
        if (this.HoverBounds.Contains(Control.MousePosition))
        {
            this.RaiseMouseHover(new MouseEventArgs(Control.MouseButtons, 0, Control.MousePosition.X, Control.MousePosition.Y, 0));
        }
    }
}

/// <summary>
/// Each helper throws ArgumentOutOfRangeException when length exceeds the text, e.g.
/// Right("abcdef", 2) calls Remove(0, 4) and gives "ef", RemoveLast("abcdef", 2) gives "abcd".
/// </summary>
static class StringHelper
{
    public static string Left(string text, int length)
    {
        return text.Substring(0, length);
    }

    public static string Right(string text, int length)
    {
        return text.Remove(0, text.Length - length);
    }

    public static string RemoveLast(string text, int length)
    {
        return text.Remove(text.Length - length, length);
    }

    public static string RemoveFirst(string text, int length)
    {
        return text.Remove(0, length);
    }

    /// <summary>
    /// Only digits and the current culture's decimal separator are accepted: "-1", "1e5", thousand
    /// separators and surrounding spaces all fail.
    /// </summary>
    public static bool TryParseDouble(string text, out double result)
    {
        return double.TryParse(text, NumberStyles.AllowDecimalPoint, NumberFormatInfo.CurrentInfo, out result);
    }

    /// <summary>
    /// Result is 0 on failure; the double is narrowed to float, losing precision, and a value above
    /// the float range becomes infinity.
    /// </summary>
    public static bool TryParseFloat(string text, out float result)
    {
        double value;
        result = 0f;
        if (!TryParseDouble(text, out value))
            return false;
        result = (float)value;
        return true;
    }

    /// <summary>
    /// EndsWith here is culture-sensitive; an empty value always matches, so the source comes back
    /// unchanged.
    /// </summary>
    public static string EnsureSuffix(string source, string value)
    {
        string result = source;
        if (!source.EndsWith(value))
            result += value;
        return result;
    }

    public static string EnsureSuffix(string source, char value)
    {
        return EnsureSuffix(source, value.ToString());
    }

    public static string EnsurePrefix(string source, string value)
    {
        if (source.StartsWith(value))
        {
            return source;
        }
        return value + source;
    }

    /// <summary>
    /// Removes one occurrence only, e.g. "a//" with "/" gives "a/".
    /// </summary>
    public static string TrimSuffix(string source, string value)
    {
        string result = source;
        if (source.EndsWith(value))
            result = RemoveLast(source, value.Length);
        return result;
    }

    public static string TrimSuffix(string source, char value)
    {
        return TrimSuffix(source, value.ToString());
    }

    public static string TrimPrefix(string source, string value)
    {
        string result = source;
        if (source.StartsWith(value))
            result = RemoveFirst(source, value.Length);
        return result;
    }
}

/// <summary>
/// Carries one ColumnHeader, fixed at construction.
/// </summary>
sealed class ColumnEventArgs : EventArgs
{
    private readonly ColumnHeader column;
    public ColumnEventArgs(ColumnHeader column)
    {
        this.column = column;
    }

    public ColumnHeader GetColumn()
    {
        return this.column;
    }
}
