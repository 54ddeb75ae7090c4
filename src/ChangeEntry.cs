/*
 * Holds one file-system change as FolderWatcher queues it: the new path, the previous path, the
 * local time it was queued and its kind.
 */
using System;

internal sealed class ChangeEntry
{

   private string fullPath;


   /// <summary>
   /// Set only for renames, from the event's old full path, and null for every other kind.
   /// </summary>
   private string oldPath;


   private DateTime timestamp;


   private ChangeKind kind;

   public ChangeEntry(string fullPath, string oldPath, DateTime timestamp, ChangeKind kind)
   {
      this.SetFullPath(fullPath);
      this.SetOldPath(oldPath);
      this.SetTimestamp(timestamp);
      this.SetKind(kind);
   }

   public string GetFullPath()
   {
      return this.fullPath;
   }

   public void SetFullPath(string value)
   {
      this.fullPath = value;
   }

   public string GetOldPath()
   {
      return this.oldPath;
   }

   public void SetOldPath(string value)
   {
      this.oldPath = value;
   }

   public DateTime GetTimestamp()
   {
      return this.timestamp;
   }

   public void SetTimestamp(DateTime value)
   {
      this.timestamp = value;
   }

   public ChangeKind GetKind()
   {
      return this.kind;
   }

   public void SetKind(ChangeKind value)
   {
      this.kind = value;
   }
}
