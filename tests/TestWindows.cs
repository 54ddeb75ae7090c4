using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms windows, the one main window, Mono's clipboard and the PATH are per process: the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The program ends when its main window closes, so nothing stops a view's folder monitor (its timer
// and folder watchers) or its thumbnail thread when the view goes. Tests that show a window in this
// one process stop them before the window and its folders go.
static class TestWindows
{
	// Program.Initialize builds a new main window each time; the one before goes first.
	public static void Initialize()
	{
		// A test that closed its main window ended the program (Application.Exit), whose quit
		// message waits in Mono's queue and would end the next dialog's loop at once: it goes here.
		Application.DoEvents();
		MainForm last = Program.GetMainForm();
		if (last != null)
		{
			StopMonitor(last.FileBrowser);
			last.Dispose();
		}
		// libgdiplus can fail deleting fonts on the finalizer thread while the UI thread makes
		// others, so what is left to finalize is finalized here, while the UI thread waits.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		Program.Initialize();
	}

	public static void StopMonitor(FileBrowserView view)
	{
		object monitor = Field(view, "monitor");
		if (monitor == null) return;
		typeof(NodeTreeView).GetMethod("StopImageLoading", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
		((Timer)Field(monitor, "timer")).Stop();
		foreach (FolderWatcher watcher in ((Dictionary<string, FolderWatcher>)Field(monitor, "watchers")).Values)
			watcher.Stop();
	}

	static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}
}
