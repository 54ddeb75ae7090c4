/*
 * Stores named byte pages in one archive file and keeps a separate index file for finding them.
 * SetPage holds pages in memory, and GetPage checks those before the archive. Once enough pages
 * pile up, or on Save, they are written as records into a doubly linked chain inside the archive,
 * at offsets chosen by the span map's FindGap. The archive begins with a 16-byte Guid and an
 * 8-byte first-record pointer. The index file holds the name table and span map, stamped with the
 * archive's Guid, so a stale index is rebuilt by walking the record chain.
 */
using System;
using MultiViewTree;
using System.Collections.Generic;
using System.IO;

internal sealed class CacheFile
{
    private string archiveFilePath;
    /// <summary>
    /// Null between CloseFile and the next open. Every archive read and write goes through this one
    /// handle, so its open mode must suit the call.
    /// </summary>
    private FileStream archiveFile;

    /// <summary>
    /// Read from offset 0 when the archive is opened. LoadAllMaps accepts the index file only when
    /// the index's stored Guid equals this one.
    /// </summary>
    private Guid archiveFileBlockUid;
    /// <summary>
    /// Set the first time pending pages are written during this instance and kept afterwards, so
    /// later flushes do not stamp again. SaveAllMaps prefers it so the index matches the Guid now
    /// on disk.
    /// </summary>
    private Guid? newArchiveFileBlockUid;

    /// <summary>
    /// Cache of the pointer at offset 16. It is null until first read or written, and -1 means the
    /// archive holds no records.
    /// </summary>
    private long? firstRecordOffset = default(long?);

    /// <summary>
    /// Pairs each record name with its start offset in the archive.
    /// </summary>
    private TagIndexStore nameLookupTable = new TagIndexStore();
    /// <summary>
    /// Pairs each record's start offset with its size. FindGap consults it to place new records and
    /// to report their neighbours.
    /// </summary>
    private SpanIndex archiveFileMap = new SpanIndex();
    /// <summary>
    /// Pages set since the last flush, keyed by name. A later SetPage with the same name replaces
    /// the earlier content.
    /// </summary>
    private Dictionary<string, byte[]> pendingStreams = new Dictionary<string, byte[]>();

    /// <summary>
    /// Flush threshold on pendingStreams.Count. With the default of 100, the SetPage that brings
    /// the count to 100 writes everything. A value of 0 or less makes every SetPage flush.
    /// </summary>
    private int pendingStreamsToSaveLimit = 100;

    public CacheFile()
    {
    }

    /// <summary>
    /// The order matters. The file must exist before OpenAsReadOnly, and the Guid must be read
    /// before LoadAllMaps compares it with the index file's Guid.
    /// </summary>
    public void Open(string path)
    {
        archiveFilePath = path;

        if (!File.Exists(archiveFilePath)) CreateEmptyArchive();

        OpenAsReadOnly();

        archiveFileBlockUid = ReadArchiveFileBlockUid();

        LoadAllMaps();
    }

    /// <summary>
    /// Writes the pending pages and then the index. Afterwards no archive handle is held, because
    /// both CloseFile and SaveStreams leave it closed.
    /// </summary>
    public void Save()
    {
        CloseFile();

        SaveStreams();

        SaveAllMaps();
    }

    public int GetMaxPages()
    {
        return pendingStreamsToSaveLimit;
    }

    public void SetMaxPages(int value)
    {
        pendingStreamsToSaveLimit = value;
    }

    /// <summary>
    /// Open the archive file for reading.
    /// </summary>
    private void OpenAsReadOnly()
    {
        // FileShare.None keeps any other handle to the same path out while this one is held.
        archiveFile = new FileStream(archiveFilePath, FileMode.Open, FileAccess.Read,
            FileShare.None, 65536, FileOptions.RandomAccess);
    }

    /// <summary>
    /// Open the archive file for reading and writing.
    /// </summary>
    private void OpenAsReadWrite()
    {
        archiveFile = new FileStream(archiveFilePath, FileMode.Open, FileAccess.ReadWrite,
            FileShare.None, 65536, FileOptions.RandomAccess);
    }

    /// <summary>
    /// Ensure no handle to the archive file remain opened.
    /// </summary>
    private void CloseFile()
    {
        if (archiveFile != null)
        {
            archiveFile.Close();
            archiveFile.Dispose();
            archiveFile = null;
        }
    }

    /// <summary>
    /// Create a new archive file.
    /// </summary>
    private void CreateEmptyArchive()
    {
        // CreateNew fails if the file exists; Open only calls this after File.Exists returned
        // false.
        archiveFile = new FileStream(archiveFilePath, FileMode.CreateNew, FileAccess.Write,
                    FileShare.None, 65536, FileOptions.RandomAccess);

        // Writing -1 at offset 16 makes the new archive read as empty. The Guid slot at offset 0
        // is written only by SaveStreams.
        WriteFirstRecordPointer(-1);
        CloseFile();
    }


    private void SaveStreams()
    {
        // With nothing pending there is no write and no new Guid, so the archive and its stamp
        // stay as they are.
        if (pendingStreams.Count == 0) return;

        OpenAsReadWrite();

        // Create a new Uid the first time the archive file is written.
        if (!newArchiveFileBlockUid.HasValue)
        {
            // Stamping a fresh Guid before records change means that an index saved earlier no
            // longer matches. It is rebuilt on the next Open unless SaveAllMaps writes a new one.
            newArchiveFileBlockUid = Guid.NewGuid();
            WriteArchiveFileBlockUid(newArchiveFileBlockUid.Value);
        }

        // Let's save the streams
        foreach (var item in pendingStreams)
            SaveNewStream(item.Key, item.Value);

        // Closing flushes the buffered writes. SetPage reopens the file read-only afterwards,
        // while Save leaves it closed.
        CloseFile();

        // Cleared only after every page is written; from then on GetPage finds them through the
        // lookup tables.
        pendingStreams.Clear();
    }

    private Guid ReadArchiveFileBlockUid()
    {
        long offset = 0;
        return BinaryCodec.ReadGuid(archiveFile, ref offset);
    }

    private void WriteArchiveFileBlockUid(Guid value)
    {
        long offset = 0;

        BinaryCodec.WriteGuid(archiveFile, ref offset, value);
    }

    /// <summary>
    /// Also updates the cached value, so ReadFirstRecordPointer never rereads a stale pointer from
    /// disk.
    /// </summary>
    private void WriteFirstRecordPointer(long value)
    {
        firstRecordOffset = value;
        // The pointer occupies bytes 16 to 23, right after the 16-byte Guid.
        long offset = 16;

        BinaryCodec.WriteInt64(this.archiveFile, ref offset, value);
    }

    private long ReadFirstRecordPointer()
    {
        // Read from disk at most once. After that, this cache, kept current by
        // WriteFirstRecordPointer, answers.
        if (!firstRecordOffset.HasValue)
        {
            long offset = 16;
            firstRecordOffset = BinaryCodec.ReadInt64(archiveFile, ref offset);
        }

        return firstRecordOffset.Value;
    }

    /// <summary>
    /// A page that is set but not yet flushed is returned in its new form. Null means the name is
    /// in neither place.
    /// </summary>
    public byte[] GetPage(string name)
    {
        // Lookup in new file.
        if (pendingStreams.ContainsKey(name))
            return pendingStreams[name];

        // Lookup in the archive
        var descriptor = FindFileDescriptor(name);
        if (descriptor != null)
            return descriptor.Data();

        return null; // file not found.
    }

    private CacheRecord FindFileDescriptor(string name)
    {
        return this.nameLookupTable.FindEntry(name, this);
    }

    public void SetPage(string name, byte[] content)
    {
        if (pendingStreams.ContainsKey(name))
            pendingStreams[name] = content;
        else
            pendingStreams.Add(name, content);

        // The read-only handle must be closed first because SaveStreams opens its own writable
        // one. Reopening read-only afterwards lets GetPage read the archive again.
        if (pendingStreams.Count >= pendingStreamsToSaveLimit)
        {
            CloseFile();
            SaveStreams();
            OpenAsReadOnly();
        }
    }

    /// <summary>
    /// Save new file descriptor and file data.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="data"></param>
    private CacheRecord SaveNewStream(string name, byte[] data)
    {
        CacheRecord record = new CacheRecord(name, data);

        // A name already stored is replaced, not duplicated. The old record is unlinked, zeroed
        // and dropped from both tables before the new one is placed.
        var existing = FindFileDescriptor(name);
        if (existing != null)
        {
            ClearRecord(existing);
            RemoveFromLookupTables(existing);
        }

        if (ReadFirstRecordPointer() == -1)
        {
            // Brand new file descriptor, placed right after the header (Uid + first pointer).
            record.StartOffset(24);
            WriteFirstRecordPointer(24);
        }
        else
        {
            long offset;
            long previousOffset;
            long nextOffset;
            // FindGap returns a start offset plus the neighbouring records, and these become this
            // record's prev and next pointers. When there is no previous neighbour, the record
            // becomes the first one.
            archiveFileMap.FindGap(record.EstimateSize(), out offset, out previousOffset, out nextOffset);
            record.StartOffset(offset);
            record.PreviousOffset(previousOffset);
            record.NextOffset(nextOffset);

            // No previous neighbour means the record now comes before the old first record, so the
            // header pointer must move to it.
            if (previousOffset == -1)
                WriteFirstRecordPointer(offset);

            // The neighbours are patched so that the next record's prev pointer and the previous
            // record's next pointer both hold this record's start. Each call writes nothing when
            // that neighbour is -1.
            WriteNextRecordLink(record, record.StartOffset());
            WritePreviousRecordLink(record, record.StartOffset());
        }

        // The record body is written at its start offset. Registering the offset and size
        // afterwards makes later FindGap calls treat that space as used.
        WriteFileDescriptor(record);
        UpdateLookupTables(record);
        return record;
    }

    public CacheRecord ReadEntry(long offset)
    {
        // An empty file, the -1 end marker or an offset past the end yields null instead of a
        // read.
        if (archiveFile.Length == 0 || offset == -1 || offset >= archiveFile.Length)
            return null;

        CacheRecord result = new CacheRecord();
        result.StartOffset(offset);

        // Each read advances offset, so the fields must be read in their stored order: prev, next,
        // name length and name, then content length and content.
        result.PreviousOffset(BinaryCodec.ReadInt64(archiveFile, ref offset));
        result.NextOffset(BinaryCodec.ReadInt64(archiveFile, ref offset));

        int nameSize = BinaryCodec.ReadInt32(archiveFile, ref offset);
        result.Name(BinaryCodec.ReadString(archiveFile, ref offset, nameSize));

        int contentSize = BinaryCodec.ReadInt32(archiveFile, ref offset);
        result.Data(BinaryCodec.ReadBytes(archiveFile, ref offset, contentSize));

        return result;
    }

    /// <summary>
    /// Write prev and next pointers, name and data.
    /// </summary>
    /// <param name="record"></param>
    private void WriteFileDescriptor(CacheRecord record)
    {
        // Fields are serialised in the order that ReadEntry and ReadDescriptor read them. Changing
        // the order breaks both readers and RebuildAllMaps.
        var prev = BinaryCodec.ToBytesInt64(record.PreviousOffset());
        var next = BinaryCodec.ToBytesInt64(record.NextOffset());
        var name = BinaryCodec.EncodeString(record.Name());
        var content = BinaryCodec.PrefixLength(record.Data());

        long offset = record.StartOffset();
        BinaryCodec.WriteBytes(archiveFile, ref offset, prev);
        BinaryCodec.WriteBytes(archiveFile, ref offset, next);
        BinaryCodec.WriteBytes(archiveFile, ref offset, name);
        BinaryCodec.WriteBytes(archiveFile, ref offset, content);
    }

    /// <summary>
    /// Unlink the record from its neighbours and overwrite it with zeros.
    /// </summary>
    /// <param name="record"></param>
    private void ClearRecord(CacheRecord record)
    {
        var emptyBlock = new byte[record.EstimateSize()];

        // When this is the only record, the chain becomes empty.
        if (record.PreviousOffset() == -1 && record.NextOffset() == -1)
        {
            WriteFirstRecordPointer(-1);
        }
        else
        {
            // The previous record's next pointer skips past this record. With no previous record,
            // this one was first, so the header pointer moves to its successor.
            if (!WritePreviousRecordLink(record, record.NextOffset()))
                WriteFirstRecordPointer(record.NextOffset());

            // The next record's prev pointer now skips this record; with no next record, nothing
            // is written.
            WriteNextRecordLink(record, record.PreviousOffset());
        }

        long offset = record.StartOffset();
        // The zero block covers EstimateSize bytes from the record's start.
        BinaryCodec.WriteBytes(archiveFile, ref offset, emptyBlock);
    }

    /// <summary>
    /// Write the value into the next pointer of the previous record.
    /// </summary>
    private bool WritePreviousRecordLink(CacheRecord record, long value)
    {
        if (record.PreviousOffset() == -1)
            return false;

        // Adding 8 skips the previous record's own prev pointer to reach its next pointer.
        long position = record.PreviousOffset() + 8;
        BinaryCodec.WriteInt64(archiveFile, ref position, value);
        return true;
    }

    /// <summary>
    /// Write the value into the prev pointer of the next record.
    /// </summary>
    private bool WriteNextRecordLink(CacheRecord record, long value)
    {
        if (record.NextOffset() == -1)
            return false;

        // The prev pointer is a record's first field, so it is written at the next record's start
        // offset.
        long position = record.NextOffset();
        BinaryCodec.WriteInt64(archiveFile, ref position, value);
        return true;
    }

    private string GetIndexFilePath()
    {
        // The index file path is the archive path plus a suffix from ResourceStrings.
        return archiveFilePath + ResourceStrings.GetString(102201385);
    }

    /// <summary>
    /// Load the index file into the lookup tables, or rebuild them from the archive.
    /// </summary>
    private void LoadAllMaps()
    {
        if (!File.Exists(GetIndexFilePath()))
        {
            RebuildAllMaps();
            return;
        }

        FileStream indexFile = new FileStream(GetIndexFilePath(), FileMode.Open, FileAccess.Read);
        long offset = 0;

        Guid uid = BinaryCodec.ReadGuid(indexFile, ref offset);
        // Index layout is the Guid, then the Int32 length and bytes of the name table, then the
        // Int32 length and bytes of the span map. A different Guid means the archive changed after
        // the index was written, so the tables are rebuilt.
        if (uid == archiveFileBlockUid)
        {
            int namesSize = BinaryCodec.ReadInt32(indexFile, ref offset);
            byte[] names = BinaryCodec.ReadBytes(indexFile, ref offset, namesSize);
            int mapSize = BinaryCodec.ReadInt32(indexFile, ref offset);
            byte[] map = BinaryCodec.ReadBytes(indexFile, ref offset, mapSize);
            nameLookupTable.Load(names);
            archiveFileMap.Load(map);
        }
        else
        {
            RebuildAllMaps();
        }

        indexFile.Close();
        indexFile.Dispose();
    }

    private void SaveAllMaps()
    {
        // An empty name table writes nothing and leaves any existing index file as it is.
        if (nameLookupTable.IsEmpty()) return;

        // FileMode.Create replaces any earlier index file.
        FileStream indexFile = new FileStream(GetIndexFilePath(), FileMode.Create, FileAccess.Write);

        // After a write in this instance the archive carries the new Guid, so the index must carry
        // it too, or the next Open would discard the index.
        byte[] uid = newArchiveFileBlockUid.HasValue
            ? BinaryCodec.ToBytesGuid(newArchiveFileBlockUid.Value)
            : BinaryCodec.ToBytesGuid(archiveFileBlockUid);
        byte[] names = nameLookupTable.Save();
        byte[] namesBlock = BinaryCodec.PrefixLength(names);
        byte[] map = archiveFileMap.Save();
        byte[] mapBlock = BinaryCodec.PrefixLength(map);

        long offset = 0;
        BinaryCodec.WriteBytes(indexFile, ref offset, uid);
        BinaryCodec.WriteBytes(indexFile, ref offset, namesBlock);
        BinaryCodec.WriteBytes(indexFile, ref offset, mapBlock);

        indexFile.Close();
        indexFile.Dispose();
    }

    /// <summary>
    /// Walk the records of the archive to fill the lookup tables.
    /// </summary>
    private void RebuildAllMaps()
    {
        // Follows next pointers from the first record until the -1 end marker, or until
        // ReadDescriptor rejects an offset.
        long current = ReadFirstRecordPointer();
        if (current == -1) return;

        while (true)
        {
            string name;
            int size;
            long next;
            if (!ReadDescriptor(current, out name, out size, out next))
                break;

            nameLookupTable.AddValue(name, current);
            archiveFileMap.Insert(current, size);

            if (next == -1)
                break;

            current = next;
        }
    }

    private void UpdateLookupTables(CacheRecord record)
    {
        this.nameLookupTable.AddValue(record.Name(), record.StartOffset());
        // Uses EstimateSize as the span length, while RebuildAllMaps computes it from the stored
        // lengths.
        this.archiveFileMap.Insert(record.StartOffset(), record.EstimateSize());
    }

    private void RemoveFromLookupTables(CacheRecord record)
    {
        this.nameLookupTable.RemoveValue(record.Name(), record.StartOffset());
        // Removes by start offset, so the record must carry the offset it was stored at.
        this.archiveFileMap.Remove(record.StartOffset());
    }

    private bool ReadDescriptor(long offset, out string name, out int byteSize, out long nextOffset)
    {
        name = String.Empty;
        byteSize = 0;
        nextOffset = -1;

        if (archiveFile.Length == 0 || offset == -1 || offset >= archiveFile.Length)
            return false;

        offset += 8; // Skip prev pointer.

        nextOffset = BinaryCodec.ReadInt64(archiveFile, ref offset);

        int nameSize = BinaryCodec.ReadInt32(archiveFile, ref offset);
        name = BinaryCodec.ReadString(archiveFile, ref offset, nameSize);

        int contentSize = BinaryCodec.ReadInt32(archiveFile, ref offset);
        // The fixed fields take 8 + 8 + 4 + 4 = 24 bytes, and the name takes two bytes per counted
        // unit. A 5-unit name with 100 bytes of content gives 24 + 10 + 100 = 134.
        byteSize = 24 + nameSize * 2 + contentSize;

        return true;
    }

    public string ReadRecordName(long offset)
    {
        // Invalid offsets return an empty string without reading.
        if (archiveFile.Length == 0 || offset == -1 || offset >= archiveFile.Length)
            return String.Empty;

        offset += 16; // skip prev and next pointers
        int nameSize = BinaryCodec.ReadInt32(archiveFile, ref offset);
        string name = BinaryCodec.ReadString(archiveFile, ref offset, nameSize);

        return name;
    }
}
