using System;

internal sealed partial class ItemMonitor
{
	// Tests for a later event of the same batch about the same drive
	private sealed partial class DriveEventHolder
	{
		public bool MatchesArrival(FileRecord record)
		{
			return IsLaterForSameName(record);
		}

		public bool MatchesRemoval(FileRecord record)
		{
			return IsLaterForSameName(record);
		}

		public bool MatchesDeviceChange(FileRecord record)
		{
			return IsLaterForSameName(record);
		}

		private bool IsLaterForSameName(FileRecord record)
		{
			return record != Item && string.Compare(record.GetName(), Item.GetName(), true) == 0 && record.GetTimestamp() > Item.GetTimestamp();
		}
	}

	// Tests for a later entry of the same batch that supersedes this one
	private sealed partial class ChangeEntryHolder
	{
		// Any later entry for the same path
		public bool MatchesCreated(ChangeEntry entry)
		{
			return IsLaterForSamePath(entry);
		}

		// A later deletion of the same path
		public bool MatchesLaterDeletion(ChangeEntry entry)
		{
			return IsLaterForSamePath(entry) && entry.GetKind() == ChangeKind.Deleted;
		}

		// A later creation of the same path
		public bool MatchesLaterCreation(ChangeEntry entry)
		{
			return IsLaterForSamePath(entry) && entry.GetKind() == ChangeKind.Created;
		}

		// A later rename away from the same path
		public bool MatchesLaterRenameAway(ChangeEntry entry)
		{
			return entry != Record && entry.GetKind() == ChangeKind.Renamed && entry.GetTimestamp() > Record.GetTimestamp() && string.Compare(entry.GetOldPath(), Record.GetFullPath(), true) == 0;
		}

		private bool IsLaterForSamePath(ChangeEntry entry)
		{
			return entry != Record && string.Compare(entry.GetFullPath(), Record.GetFullPath(), true) == 0 && entry.GetTimestamp() > Record.GetTimestamp();
		}
	}
}
