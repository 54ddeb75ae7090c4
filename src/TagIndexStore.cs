/*
 * Maps string keys to lists of record ids, keyed by a checksum of the string rather than the
 * string itself. Keys whose checksums collide share one bucket. FindEntry therefore reads each
 * candidate's stored name from the cache file and compares it with the key before reading the
 * entry. Save and Load use the same layout: the bucket count, then for each bucket its checksum,
 * its id count and its 64-bit ids.
 */
using System;
using System.Collections.Generic;

internal sealed class TagIndexStore
{
	private Dictionary<int, List<long>> buckets = new Dictionary<int, List<long>>();
	
	
	public TagIndexStore()
	{
	}
	
	
	private List<long> GetBucket(string key)
	{
		int checksum = BinaryCodec.ChecksumString(key);
		if (this.buckets.ContainsKey(checksum))
			return this.buckets[checksum];
		return null;
	}
	
	/// <summary>
	/// Returns the entry for the first id in the bucket whose stored name equals the key. It
	/// returns null when no bucket exists or no name matches.
	/// </summary>
	public CacheRecord FindEntry(string key, CacheFile cacheFile)
	{
		CacheRecord result = null;
		List<long> bucket = this.GetBucket(key);
		if (bucket != null)
		{
			foreach (long id in bucket)
			{
				string entryKey = cacheFile.ReadRecordName(id);
				if (entryKey == key)
				{
					result = cacheFile.ReadEntry(id);
					break;
				}
			}
		}
		return result;
	}
	
	public byte[] Save()
	{
		List<byte[]> bytes = new List<byte[]>();
		bytes.Add(BinaryCodec.ToBytesInt32(this.buckets.Count));
		foreach (KeyValuePair<int, List<long>> entry in this.buckets)
		{
			bytes.Add(BinaryCodec.ToBytesInt32(entry.Key));
			bytes.Add(BinaryCodec.ToBytesInt32(entry.Value.Count));
			foreach (long item in entry.Value)
				bytes.Add(BinaryCodec.ToBytesInt64(item));
		}
		return BinaryCodec.ConcatBuffers(bytes);
	}
	
	public void Load(byte[] buffer)
	{
		// Load replaces the current contents. A checksum that appears twice in the buffer would
		// make Dictionary.Add throw.
		this.buckets.Clear();
		int position = 0;
		int totalKeys = BinaryCodec.ReadIntFromBuffer(buffer, ref position);
		for (int i = 0; i <= totalKeys - 1; i++)
		{
			int checksum = BinaryCodec.ReadIntFromBuffer(buffer, ref position);
			int count = BinaryCodec.ReadIntFromBuffer(buffer, ref position);
			List<long> bucket = new List<long>();
			for (int j = 0; j <= count - 1; j++)
			{
				long id = BinaryCodec.ReadLongFromBuffer(buffer, ref position);
				bucket.Add(id);
			}
			bucket.TrimExcess();
			this.buckets.Add(checksum, bucket);
		}
	}
	
	/// <summary>
	/// The same id can be added twice; it then appears twice in the bucket. A key that collides
	/// with another adds to their shared bucket.
	/// </summary>
	public void AddValue(string key, long itemId)
	{
		List<long> bucket = this.GetBucket(key);
		if (bucket == null)
		{
			bucket = new List<long>();
			bucket.Add(itemId);
			this.buckets.Add(BinaryCodec.ChecksumString(key), bucket);
		}
		else
		{
			bucket.Add(itemId);
			return;
		}
	}
	
	public void RemoveValue(string key, long itemId)
	{
		List<long> bucket = this.GetBucket(key);
		if (bucket != null)
		{
			// List.Remove drops only the first copy of the id. An emptied bucket is deleted so
			// that IsEmpty stays accurate.
			bucket.Remove(itemId);
			if (bucket.Count == 0)
				this.buckets.Remove(BinaryCodec.ChecksumString(key));
		}
	}
	
	public bool IsEmpty()
	{
		return this.buckets.Count == 0;
	}
}
