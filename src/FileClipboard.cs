/*
 * Puts file paths on the clipboard with a four-byte effect marker stored under a format name from
 * ResourceStrings, then reads both back. CutFiles and CopyFiles differ only in the effect they
 * write. PasteFiles uses that marker to choose FileTransfer.Copy or FileTransfer.Move, and
 * CanPaste makes the same two checks without moving anything.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

static class FileClipboard
{
    public static void CutFiles(string[] files)
    {
        DataObject data = new DataObject();
        data.SetData(DataFormats.FileDrop, true, files);

        // BitConverter writes the enum's int in machine byte order, so on little-endian hardware
        // Move (2) becomes 02 00 00 00, which PasteFiles reads back with ReadInt32.
        MemoryStream memo = new MemoryStream(BitConverter.GetBytes((int)DragDropEffects.Move));
        data.SetData(ResourceStrings.GetString(102201364), memo);

        // Passing true keeps the data on the clipboard after the application exits; the stream is
        // closed only after this call.
        Clipboard.SetDataObject(data, true);
        memo.Close();
        memo.Dispose();
    }

    public static void CopyFiles(string[] files)
    {
        DataObject data = new DataObject();
        data.SetData(DataFormats.FileDrop, true, files);

        MemoryStream memo = new MemoryStream(BitConverter.GetBytes((int)DragDropEffects.Copy));
        data.SetData(ResourceStrings.GetString(102201364), memo);

        Clipboard.SetDataObject(data, true);
        memo.Close();
        memo.Dispose();
    }

    public static void PasteFiles(string targetPath, Form parent)
    {
        DragDropEffects effect = DragDropEffects.None;
        // Without the effect marker the paste stops here, even when file paths are on the
        // clipboard.
        object dataObject = Clipboard.GetData(ResourceStrings.GetString(102201364));
        if (dataObject != null)
        {
            MemoryStream memo = (MemoryStream)dataObject;
            BinaryReader reader = new BinaryReader(new MemoryStream(memo.ToArray()));
            effect = (DragDropEffects)reader.ReadInt32();

            memo.Close();
            reader.Close();
        }
        else
        {
            return;
        }

        string[] files = (string[])Clipboard.GetData(DataFormats.FileDrop);

        if (Helpers.IsNullOrEmpty(files)) return;

        // Copy is tested first, so a marker with both bits set (3) copies, and a value with
        // neither bit does nothing.
        if ((effect & DragDropEffects.Copy) == DragDropEffects.Copy)
        {
            FileTransfer.Copy(parent, files, targetPath, true);
        }
        else if ((effect & DragDropEffects.Move) == DragDropEffects.Move)
        {
            FileTransfer.Move(parent, files, targetPath, false);
        }
    }

    public static bool CanPaste()
    {
        bool ok = true;
        object dataObject = Clipboard.GetData(ResourceStrings.GetString(102201364));
        if (dataObject != null)
        {
            MemoryStream memo = (MemoryStream)dataObject;
            BinaryReader reader = new BinaryReader(new MemoryStream(memo.ToArray()));
            // The value is discarded; a stream shorter than four bytes makes ReadInt32 throw
            // EndOfStreamException.
            reader.ReadInt32();

            memo.Close();
            reader.Close();
        }
        else
        {
            ok = false;
        }

        string[] files = (string[])Clipboard.GetData(DataFormats.FileDrop);
        if (Helpers.IsNullOrEmpty(files)) ok = false;

        return ok;
    }
}
