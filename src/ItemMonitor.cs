/*
 * Keeps the file browser in step with the disk. It holds one FolderWatcher per watched folder,
 * keyed by lowercased path, plus a WindowMessageMonitor on the host form for drive events. On each
 * timer tick, unless the browser is refreshing, loading images or dragging, it takes the queued
 * drive events and folder changes and applies them to the tree and file list. Scroll bars are
 * refreshed once per tick, and only when some step reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Forms;

internal sealed partial class ItemMonitor
{
	private Timer timer;

	private FileBrowserView browser;

	private WindowMessageMonitor messageMonitor;

	/// <summary>
	/// Keys are lowercased full paths, so paths differing only in case share one watcher.
	/// </summary>
	private Dictionary<string, FolderWatcher> watchers = new Dictionary<string, FolderWatcher>();

	public ItemMonitor(FileBrowserView browser)
	{
		this.browser = browser;
		// Device messages are captured from the form that hosts the browser at construction time.
		messageMonitor = new WindowMessageMonitor(this.browser.TopLevelControl as Form);
		timer = UiHelper.CreateTimer(500, new EventHandler(OnTimerTick), true);
	}

	public void AddWatcher(string path)
	{
		string key = path.ToLower();
		if (!watchers.ContainsKey(key))
		{
			FolderWatcher watcher = new FolderWatcher();
			// A folder whose watcher fails to start is not recorded, so a later AddWatcher tries
			// again.
			if (watcher.StartWatching(path))
			{
				watchers.Add(key, watcher);
			}
		}
	}

	public void RemoveWatcher(string path)
	{
		path = path.ToLower();
		if (watchers.ContainsKey(path))
		{
			FolderWatcher watcher = watchers[path];
			watcher.Stop();
			watchers.Remove(path);
		}
	}

	// Each expanded or shown folder has its own watcher (see FolderWatcher), so a collapsed folder
	// stops those of the subfolders it drops, and its own when it no longer shows its files.
	public void RemoveWatchers(string path, bool includeFolder)
	{
		// Keys under the folder are matched by prefix; for C:\Data the prefix c:\data\ removes
		// c:\data\sub but not c:\database, and c:\data itself only with includeFolder.
		string prefix = FileSystemHelper.WithTrailingSeparator(path).ToLower();
		// The keys are copied because RemoveWatcher removes from the dictionary, which would break
		// enumerating it directly.
		foreach (string key in watchers.Keys.ToList())
			if (key.StartsWith(prefix) || (includeFolder && key == path.ToLower()))
				RemoveWatcher(key);
	}

	private void OnTimerTick(object sender, System.EventArgs e)
	{
		ProcessChanges();
	}

	private void ProcessChanges()
	{
		// A busy tick takes nothing, so pending events stay queued for a later tick.
		if (browser.IsRefreshing() || browser.GetImagesPending() || browser.IsDragging())
		{
			return;
		}
		bool changed = false;
		if (messageMonitor.HasEvents())
		{
			List<FileRecord> events = messageMonitor.TakeEvents();
			foreach (FileRecord record in events)
			{
				DriveEventHolder holder = new DriveEventHolder();
				holder.Item = record;
				// An arrival acts only when no record in the batch satisfies MatchesArrival; a
				// drive already in the tree is refreshed, an unknown one added.
				if (holder.Item.GetSource() == CapturedEventKind.DeviceArrival)
				{
					FileRecord later = events.FirstOrDefault(holder.MatchesArrival);
					if (later == null)
					{
						if (browser.FindNode(holder.Item.GetName()) != null)
						{
							changed |= browser.RefreshDrive(holder.Item.GetName());
						}
						else
						{
							changed |= browser.AddDrive(holder.Item.GetName(), false);
						}
					}
				}
				else if (holder.Item.GetSource() == CapturedEventKind.DeviceRemoval)
				{
					// A removal likewise waits on MatchesRemoval; a drive still present on disk is
					// refreshed rather than removed.
					FileRecord later = events.FirstOrDefault(holder.MatchesRemoval);
					if (later == null)
					{
						if (FileSystemHelper.DriveExists(holder.Item.GetName()))
						{
							changed |= browser.RefreshDrive(holder.Item.GetName());
						}
						else
						{
							changed |= browser.RemoveDrive(holder.Item.GetName());
						}
					}
				}
				else if (holder.Item.GetSource() == CapturedEventKind.DeviceChanged)
				{
					FileRecord later = events.FirstOrDefault(holder.MatchesDeviceChange);
					if (later == null)
					{
						changed |= browser.UpdateDriveLabel(holder.Item.GetName());
					}
				}
			}
		}
		foreach (FolderWatcher watcher in watchers.Values)
		{
			if (!watcher.HasPending())
			{
				continue;
			}
			// Consecutive repeats of the same path and kind are merged first, so each is applied
			// once.
			List<ChangeEntry> entries = RemoveDuplicates(watcher.TakePending());
			foreach (ChangeEntry entry in entries)
			{
				ChangeEntryHolder holder = new ChangeEntryHolder();
				holder.Record = entry;
				// This checks the disk now, so a deleted path is never a directory here; the
				// Deleted case asks the tree instead.
				bool isDirectory = Directory.Exists(holder.Record.GetFullPath());
				string directory = Path.GetDirectoryName(holder.Record.GetFullPath());
				string name = Path.GetFileName(holder.Record.GetFullPath());
				switch (holder.Record.GetKind())
				{
					case ChangeKind.Created:
						if (isDirectory)
						{
							if (FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), true) && browser.AddFolder(null, directory, name, false))
							{
								changed = true;
							}
						}
						else if (FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), false))
						{
							// A created file is not added while another entry in the batch
							// satisfies MatchesCreated.
							ChangeEntry later = entries.FirstOrDefault(holder.MatchesCreated);
							if (later == null && browser.AddFile(null, directory, name))
							{
								changed = true;
							}
						}
						break;
					case ChangeKind.Deleted:
						// A path with a tree node is removed as a folder; otherwise the parent's
						// has-children flag is recomputed from disk, since the deleted item may
						// have been its last subfolder, and the path is removed as a file.
						if (browser.FindNode(holder.Record.GetFullPath()) != null)
						{
							if (browser.RemoveFolder(directory, name))
							{
								changed = true;
							}
						}
						else
						{
							TreeItem parent = browser.FindNode(directory);
							if (parent != null)
							{
								bool hadChildren = parent.GetHasChildren();
								parent.SetHasChildren(FileSystemHelper.HasSubdirectories(directory));
								changed |= parent.GetHasChildren() != hadChildren;
							}
							if (browser.RemoveFile(directory, name))
							{
								changed = true;
							}
						}
						break;
					case ChangeKind.Renamed:
						// Directory and name come from the new path; only the name is taken from
						// the old path.
						string oldName = Path.GetFileName(holder.Record.GetOldPath());
						// Folders are renamed in place; a file included before but not after is
						// removed under its old name, one included only after is added, otherwise
						// it is renamed.
						if (isDirectory)
						{
							if (browser.RenameFolder(directory, name, oldName))
							{
								changed = true;
							}
						}
						else if (FileFilter.IsIncluded(holder.Record.GetOldPath(), browser.GetFilter(), false) && !FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), false))
						{
							if (browser.RemoveFile(directory, oldName))
							{
								changed = true;
							}
						}
						else if (!FileFilter.IsIncluded(holder.Record.GetOldPath(), browser.GetFilter(), false) && FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), false))
						{
							if (browser.AddFile(null, directory, name))
							{
								changed = true;
							}
						}
						else if (browser.RenameFile(directory, name, oldName))
						{
							changed = true;
						}
						break;
					case ChangeKind.Changed:
						// A changed folder that the filter now excludes is removed; an included
						// one missing from the tree is added.
						if (isDirectory)
						{
							if (!FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), true))
							{
								if (browser.RemoveFolder(directory, name))
								{
									changed = true;
								}
							}
							else if (browser.FindNode(holder.Record.GetFullPath()) == null && browser.AddFolder(null, directory, name, false))
							{
								changed = true;
							}
						}
						else
						{
							// A changed file is handled only when its folder is in the tree and no
							// batch entry satisfies MatchesLaterDeletion, MatchesLaterCreation or
							// MatchesLaterRenameAway.
							TreeItem parent = browser.FindNode(directory);
							if (parent != null)
							{
								ChangeEntry deletion = entries.FirstOrDefault(holder.MatchesLaterDeletion);
								if (deletion == null)
								{
									ChangeEntry creation = entries.FirstOrDefault(holder.MatchesLaterCreation);
									if (creation == null)
									{
										ChangeEntry renameAway = entries.FirstOrDefault(holder.MatchesLaterRenameAway);
										if (renameAway == null)
										{
											// Then the filter decides: excluded files are removed,
											// included ones missing from the list are added under
											// the parent node, and present ones refreshed.
											if (!FileFilter.IsIncluded(holder.Record.GetFullPath(), browser.GetFilter(), false))
											{
												if (browser.RemoveFile(directory, name))
												{
													changed = true;
												}
											}
											else if (browser.FindFile(directory, name) == null)
											{
												if (browser.AddFile(parent, directory, name))
												{
													changed = true;
												}
											}
											else if (browser.RefreshFile(directory, name))
											{
												changed = true;
											}
										}
									}
								}
							}
						}
						break;
				}
			}
		}
		if (changed)
		{
			browser.RefreshScrollBars();
		}
	}

	/// <summary>
	/// Only adjacent entries are compared, case-insensitively by path and by kind: Changed a,
	/// Changed A, Deleted a, Changed a becomes Changed a, Deleted a, Changed a.
	/// </summary>
	private List<ChangeEntry> RemoveDuplicates(List<ChangeEntry> entries)
	{
		List<ChangeEntry> result = new List<ChangeEntry>();
		ChangeEntry previous = null;
		foreach (ChangeEntry entry in entries)
		{
			if (previous != null && string.Compare(entry.GetFullPath(), previous.GetFullPath(), true) == 0 && entry.GetKind() == previous.GetKind())
			{
				continue;
			}
			result.Add(entry);
			previous = entry;
		}
		return result;
	}

	private sealed partial class DriveEventHolder
	{
		/// <summary>
		/// A new holder per record gives predicate members such as MatchesArrival the record they
		/// compare other batch entries against.
		/// </summary>
		public FileRecord Item;
	}

	private sealed partial class ChangeEntryHolder
	{
		public ChangeEntry Record;
	}
}
