using System;
using System.Collections.Generic;

/// <summary>
/// Maps a checksum of each key to the ids of cached entries; different keys can share a checksum,
/// so lookups compare the stored key.
/// </summary>
internal sealed class TagIndexStore
{
	private Dictionary<int, List<long>> nodes = new Dictionary<int, List<long>>();
	
	
	public TagIndexStore()
	{
	}
	
	
	private List<long> GetRowList(string viewKey)
	{
		int key = BinaryCodec.ChecksumString(viewKey);
		if (this.nodes.ContainsKey(key))
			return this.nodes[key];
		return null;
	}
	
	public CacheRecord FindEntry(string viewKey, CacheFile cacheFile)
	{
		CacheRecord result = null;
		List<long> rowList = this.GetRowList(viewKey);
		if (rowList != null)
		{
			foreach (long id in rowList)
			{
				// Confirms the full key in the cache file, since the bucket may hold ids for
				// colliding keys.
				string entryKey = cacheFile.ReadRecordName(id);
				if (entryKey == viewKey)
				{
					result = cacheFile.ReadEntry(id);
					break;
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// Layout: key count as Int32, then per bucket the checksum and id count as Int32 followed by
	/// each id as Int64.
	/// </summary>
	public byte[] Save()
	{
		List<byte[]> bytes = new List<byte[]>();
		bytes.Add(BinaryCodec.ToBytesInt32(this.nodes.Count));
		foreach (KeyValuePair<int, List<long>> rowItem in this.nodes)
		{
			bytes.Add(BinaryCodec.ToBytesInt32(rowItem.Key));
			bytes.Add(BinaryCodec.ToBytesInt32(rowItem.Value.Count));
			foreach (long item in rowItem.Value)
				bytes.Add(BinaryCodec.ToBytesInt64(item));
		}
		return BinaryCodec.ConcatBuffers(bytes);
	}
	
	public void Load(byte[] buffer)
	{
		// Load replaces the whole index; a buffer shorter than its counts claim fails partway
		// through reading.
		this.nodes.Clear();
		int ptr = 0;
		int totalKeys = BinaryCodec.ReadIntFromBuffer(buffer, ref ptr);
		for (int i = 0; i <= totalKeys - 1; i++)
		{
			int key = BinaryCodec.ReadIntFromBuffer(buffer, ref ptr);
			int count = BinaryCodec.ReadIntFromBuffer(buffer, ref ptr);
			List<long> rowList = new List<long>();
			for (int j = 0; j <= count - 1; j++)
			{
				long rowItem = BinaryCodec.ReadLongFromBuffer(buffer, ref ptr);
				rowList.Add(rowItem);
			}
			rowList.TrimExcess();
			this.nodes.Add(key, rowList);
		}
	}
	
	/// <summary>
	/// Duplicate ids for the same key are kept as separate entries.
	/// </summary>
	public void AddValue(string key, long itemId)
	{
		List<long> rowList = this.GetRowList(key);
		if (rowList == null)
		{
			rowList = new List<long>();
			rowList.Add(itemId);
			this.nodes.Add(BinaryCodec.ChecksumString(key), rowList);
		}
		else
		{
			rowList.Add(itemId);
			return;
		}
	}
	
	public void RemoveValue(string key, long itemId)
	{
		List<long> rowList = this.GetRowList(key);
		if (rowList != null)
		{
			// Empty buckets are dropped so IsEmpty reflects only keys that still hold ids.
			rowList.Remove(itemId);
			if (rowList.Count == 0)
				this.nodes.Remove(BinaryCodec.ChecksumString(key));
		}
	}
	
	public bool IsEmpty()
	{
		return this.nodes.Count == 0;
	}
}
