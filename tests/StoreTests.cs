/*
 * Exercises the store's byte codec, checksum and tag index in memory, then a cache file on disk
 * across three opens. The index test saves, reloads and compares bytes. The cache test rewrites
 * two of four pages and checks every page after the side file is deleted.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

// The per-folder store's archive, index and byte codec (CacheFile, SpanIndex, TagIndexStore,
// BinaryCodec).
public class StoreTests
{
	[Fact]
	public void EncodedStringReadsBackAndCountsCharacters()
	{
		byte[] data = BinaryCodec.EncodeString("dé");
		// Four bytes of count, then two bytes per character; the stored count is 2 characters, not
		// the byte length.
		Assert.Equal(4 + 2 * 2, data.Length);
		Assert.Equal(2, System.BitConverter.ToInt32(data, 0));
		int offset = 0;
		Assert.Equal("dé", BinaryCodec.ReadStringFromBuffer(data, ref offset));
		Assert.Equal(data.Length, offset);
	}

	[Fact]
	public void ChecksumIgnoresCharacterOrder()
	{
		Assert.Equal(BinaryCodec.ChecksumString("ab"), BinaryCodec.ChecksumString("ba"));
		// 'a' is 97 and 'b' is 98, so 195 fits a sum of codes, which order cannot change.
		Assert.Equal(195, BinaryCodec.ChecksumString("ab"));
	}

	[Fact]
	public void IndexSurvivesSaveAndLoadAndDropsEmptyBuckets()
	{
		TagIndexStore store = new TagIndexStore();
		store.AddValue("ab", 1L);
		store.AddValue("ba", 2L); // same checksum: shares the bucket
		store.AddValue("xyz", 3L);
		byte[] saved = store.Save();
		int ptr = 0;
		Assert.Equal(2, BinaryCodec.ReadIntFromBuffer(saved, ref ptr));
		// Four bytes of bucket count, two four-byte fields for each of two buckets, eight bytes
		// for each of three values.
		Assert.Equal(4 + 2 * (4 + 4) + 3 * 8, saved.Length);

		TagIndexStore loaded = new TagIndexStore();
		loaded.AddValue("old", 9L);
		loaded.Load(saved);
		// Dropping the value added before Load lets the byte comparison hold whether Load merged
		// or replaced.
		loaded.RemoveValue("old", 9L);
		Assert.Equal(saved, loaded.Save());
		loaded.RemoveValue("ab", 1L);
		loaded.RemoveValue("xyz", 3L);
		Assert.False(loaded.IsEmpty());
		// Value 2 went in under "ba", yet "ab" removes it, since both keys share one checksum
		// bucket.
		loaded.RemoveValue("ab", 2L);
		Assert.True(loaded.IsEmpty());
	}

	// Pages rewritten into the space of the first record and of an inner one stay in the record
	// chain, which rebuilds the maps when the index file is gone.
	[Fact]
	public void RewrittenPagesStayInTheChain()
	{
		string path = Path.Combine(Path.GetTempPath(), "cf-" + System.Guid.NewGuid().ToString("N"));
		string[] names = { "a", "b", "c", "d" };
		CacheFile file = new CacheFile();
		file.Open(path);
		foreach (string name in names) file.SetPage(name, Encoding.UTF8.GetBytes(name + "1"));
		file.Save();
		file = new CacheFile();
		file.Open(path);
		file.SetPage("a", Encoding.UTF8.GetBytes("a2"));
		file.SetPage("c", Encoding.UTF8.GetBytes("c2"));
		file.Save();
		File.Delete(path + ResourceStrings.GetString(102201385));
		file = new CacheFile();
		file.Open(path);
		try
		{
			foreach (string name in names)
				Assert.Equal(name + (name == "a" || name == "c" ? "2" : "1"), Encoding.UTF8.GetString(file.GetPage(name)));
		}
		finally
		{
			file.Save();
			File.Delete(path);
			File.Delete(path + ResourceStrings.GetString(102201385));
		}
	}
}
