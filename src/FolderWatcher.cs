using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

/// <summary>
/// Watches one folder on a background thread and queues every reported change under syncRoot until
/// a caller drains it with TakePending.
/// </summary>
internal sealed class FolderWatcher
{

   private FileSystemWatcher watcher;


   private string path;


   private Thread thread;


   private List<ChangeEntry> pending = new List<ChangeEntry>();


   private object syncRoot = new object();


   private volatile bool stopped;

   public FolderWatcher()
   {
   }

   public bool StartWatching(string folderPath)
   {
      this.path = folderPath;
      if (this.CanWatch(folderPath))
      {
         // The watcher thread only sets up the FileSystemWatcher and returns, because event
         // callbacks arrive on pool threads, not on this one.
         this.thread = Helpers.StartThread("RemovableDriveWatcher thread", new ThreadStart(this.StartWatcher), ThreadPriority.AboveNormal, true);
         return true;
      }
      return false;
   }

   /// <summary>
   /// A watcher that cannot start (the folder went, or under Mono the user's last inotify instance
   /// went between Mono's check for a free one and the start) leaves the folder unwatched, in the
   /// tree; Refresh still reads it again.
   /// </summary>
   private void StartWatcher()
   {
      try
      {
         this.RunWatcher();
      }
      catch (Exception)
      {
      }
   }

   /// <summary>
   /// A removable drive must be ready, and an optical drive is watched only when its letter matches
   /// the recorder drive; the letter comparison ignores case.
   /// </summary>
   private bool CanWatch(string folderPath)
   {
      DriveType driveType = FileSystemHelper.GetDriveType(folderPath);
      if (driveType == DriveType.Removable && !FileSystemHelper.IsDriveReady(folderPath))
      {
         return false;
      }
      if (driveType == DriveType.CDRom)
      {
         string recorderDrive = DiscBurner.GetRecorderDrive();
         // The first character of the path is taken as the drive letter, so this assumes a path
         // such as "E:\..." rather than a UNC path.
         string driveLetter = StringHelper.Left(folderPath, 1);
         if (string.Compare(recorderDrive, driveLetter, true) != 0)
         {
            return false;
         }
      }
      return true;
   }

   /// <summary>
   /// Blocks, polling every 500 ms, until the drive is ready, so a removable drive inserted later
   /// is picked up without restarting; Stop ends the wait with no watcher made.
   /// </summary>
   private void RunWatcher()
   {
      while (!FileSystemHelper.IsDriveReady(this.path))
      {
         if (this.stopped)
            return;
         Thread.Sleep(500);
      }
      this.watcher = new FileSystemWatcher();
      this.watcher.Path = this.path;
      // Each expanded or shown folder has its own watcher, so only the folder itself is watched;
      // watching a whole file system root recursively is more than the host can hold.
      this.watcher.IncludeSubdirectories = false;
      // 64 KB buffer, so bursts of events are less likely to overflow and raise Error.
      this.watcher.InternalBufferSize = 65536;
      this.watcher.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime);
      // Mono's inotify watcher reports every read as a change, so the browser's own reads of a
      // refreshed file would report it again on each tick; there, last access is not watched.
      if (Helpers.IsMono())
         this.watcher.NotifyFilter &= ~NotifyFilters.LastAccess;
      this.watcher.Changed += new FileSystemEventHandler(this.OnChanged);
      this.watcher.Created += new FileSystemEventHandler(this.OnCreated);
      this.watcher.Deleted += new FileSystemEventHandler(this.OnDeleted);
      this.watcher.Renamed += new RenamedEventHandler(this.OnRenamed);
      this.watcher.Error += new ErrorEventHandler(this.OnError);
      this.watcher.EnableRaisingEvents = true;
   }

   // Paths are joined from the watched folder and e.Name: Mono's polling watcher, used when no
   // inotify instance is left as the watcher starts, reports the full path as Name and so doubles
   // it in FullPath.
   private void OnChanged(object sender, FileSystemEventArgs e)
   {
      lock (this.syncRoot)
      {
         // Timestamps use local time when the event is handled, not when the file system changed.
         this.pending.Add(new ChangeEntry(FileSystemHelper.GetLongPath(Path.Combine(this.path, e.Name)), null, DateTime.Now, ChangeKind.Changed));
      }
   }

   private void OnCreated(object sender, FileSystemEventArgs e)
   {
      lock (this.syncRoot)
      {
         this.pending.Add(new ChangeEntry(FileSystemHelper.GetLongPath(Path.Combine(this.path, e.Name)), null, DateTime.Now, ChangeKind.Created));
      }
   }

   private void OnDeleted(object sender, FileSystemEventArgs e)
   {
      lock (this.syncRoot)
      {
         // A deleted path cannot be expanded to its long form once the file is gone, so the path
         // is stored exactly as reported.
         this.pending.Add(new ChangeEntry(Path.Combine(this.path, e.Name), null, DateTime.Now, ChangeKind.Deleted));
      }
   }

   private void OnRenamed(object sender, RenamedEventArgs e)
   {
      lock (this.syncRoot)
      {
         // The new path is expanded, while the old path is kept as reported because it no longer
         // exists.
         this.pending.Add(new ChangeEntry(FileSystemHelper.GetLongPath(Path.Combine(this.path, e.Name)), e.OldFullPath, DateTime.Now, ChangeKind.Renamed));
      }
   }

   /// <summary>
   /// Disposes the failed watcher, then rebuilds it and retries every 500 ms until events are
   /// enabled again, the folder is gone or the watcher is stopped.
   /// </summary>
   private void OnError(object sender, ErrorEventArgs e)
   {
      this.watcher.Dispose();
      do
      {
         try
         {
            this.RunWatcher();
         }
         catch
         {
            Thread.Sleep(500);
         }
      }
      while (!this.watcher.EnableRaisingEvents && !this.stopped && Directory.Exists(this.path));
   }

   /// <summary>
   /// Returns a copy and clears the queue under one lock, so an event that arrives during the call
   /// is kept for the next call.
   /// </summary>
   public List<ChangeEntry> TakePending()
   {
      List<ChangeEntry> result;
      lock (this.syncRoot)
      {
         result = new List<ChangeEntry>(this.pending);
         this.pending.Clear();
      }
      return result;
   }

   public void Stop()
   {
      // Waits for the setup thread to finish so that the watcher field is assigned before it is
      // disposed; a stopped wait for the drive leaves none.
      this.stopped = true;
      this.thread.Join();
      if (this.watcher != null)
         this.watcher.Dispose();
   }

   public bool HasPending()
   {
      bool result;
      lock (this.syncRoot)
      {
         result = (this.pending.Count > 0);
      }
      return result;
   }

   public string CurrentPath()
   {
      return this.path;
   }
}
