using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Listens on a form's window for shell change notifications.
/// </summary>
/// <remarks>
/// This class attaches to the handle of the given form, registers it for
/// shell change notifications and records drive and media changes
/// reported through those notifications.
/// </remarks>
internal sealed class WindowMessageMonitor : NativeWindow, IDisposable
{
	// The message used for the registered shell change notifications.
	const int ChangeNotifyMessage = 0x0401;

	// The shell change notification registration.
	uint registrationId;
	// The list of accumulated changes.
	readonly List<FileRecord> changes = new List<FileRecord>();
	
	// Constructs a new instance of this class.
	public WindowMessageMonitor(Form form)
	{
		AssignHandle(form.Handle);
		// The registration is made for the desktop folder, with the flag passed as true, and
		// reports changes to this window.
		registrationId = FileTransfer.RegisterChangeNotify(Handle, FileTransfer.FolderKind.Desktop, true);
	}
	
	// Releases the window handle and the notification registration.
	~WindowMessageMonitor()
	{
		// The handle is released only when one is still attached, since the form may already have
		// released it.
		if (Handle != IntPtr.Zero)
			ReleaseHandle();		
		// Deregistration runs even when no handle is left, so the notification registration is not
		// leaked.
		FileTransfer.DeregisterChangeNotify(registrationId);
	}

	/// <summary>
	/// Releases the window handle and the notification registration.
	/// </summary>
	public void Dispose()
	{
		if (Handle != IntPtr.Zero)
			ReleaseHandle();
		FileTransfer.DeregisterChangeNotify(registrationId);
		// After explicit disposal, the finalizer is skipped so the cleanup does not run twice.
		GC.SuppressFinalize(this);
	}

	// See the base class.
	protected override void WndProc(ref Message m)
	{
		if (m.Msg == ChangeNotifyMessage)
		{
			FileTransfer.ShellChangeEvent shellEvent;
			string path1, path2;
			FileTransfer.ExtractShellHookInfo(m.WParam, m.LParam,
			                                  out shellEvent, out path1, out path2);
			
			// Inserted media and added drives count as creation. Removed media and removed drives
			// count as deletion. A folder rename counts as an update only when it is a drive root,
			// such as a changed volume label.
			if (shellEvent == FileTransfer.ShellChangeEvent.MediaInserted || shellEvent == FileTransfer.ShellChangeEvent.DriveAdd)
				changes.Add(new FileRecord(path1, DateTime.Now, CapturedEventKind.DeviceArrival));
			else if (shellEvent == FileTransfer.ShellChangeEvent.MediaRemoved || shellEvent == FileTransfer.ShellChangeEvent.DriveRemoved)
				changes.Add(new FileRecord(path1, DateTime.Now, CapturedEventKind.DeviceRemoval));
			else if (shellEvent == FileTransfer.ShellChangeEvent.RenameFolder && FileSystemHelper.IsDriveRoot(path1))
				changes.Add(new FileRecord(path1, DateTime.Now, CapturedEventKind.DeviceChanged));
		}
			
		// Every message, including change notifications, is passed on to the form's normal
		// handling.
		base.WndProc(ref m);
	}

	/// <summary>
	/// Returns the collected changes and clears the list.
	/// </summary>
	/// <returns>A list of all accumulated changes since this method
	/// was last called.</returns>
	public List<FileRecord> TakeEvents()
	{
		// A copy is returned before clearing, so the caller's list is not affected by later
		// notifications.
		List<FileRecord> list = new List<FileRecord>(changes);
		changes.Clear();
		return list;
	}
	
	/// <summary>
	/// Returns whether changes have been detected since the last invocation
	/// of <see cref="TakeEvents"/>.
	/// </summary>
	/// <returns>True, if changes have been detected, otherwise false.</returns>
	public bool HasEvents()
	{
		return changes.Count > 0;
	}
}
