/*
 * Reads and writes fixed-size values, UTF-16 strings and image blobs in a binary layout. It works
 * either straight on a FileStream at a caller-held position or through byte arrays at a
 * caller-held offset. Each reader and writer takes that position or offset by ref and moves it
 * past what it handled, so a caller can chain calls in file order. Numbers and ticks go through
 * BitConverter in the machine's byte order. Strings carry a 4-byte character count and blobs a
 * 4-byte byte count in front of their data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;

internal static class BinaryCodec
{

   /// <summary>
   /// Returns null, leaving position unchanged, when position is at or past the last byte;
   /// otherwise reads from position and advances position by count.
   /// </summary>
   public static byte[] ReadBytes(FileStream stream, ref long position, int count)
   {
      if (position > stream.Length - 1L)
      {
         return null;
      }
      stream.Seek(position, SeekOrigin.Begin);
      byte[] buffer = new byte[count];
      stream.Read(buffer, 0, count);
      position += count;
      return buffer;
   }

   public static int ReadInt32(FileStream stream, ref long position)
   {
      // At end of stream ReadBytes gives null and BitConverter.ToInt32 then throws
      // ArgumentNullException, so callers must stop before the end.
      byte[] bytes = BinaryCodec.ReadBytes(stream, ref position, 4);
      return BitConverter.ToInt32(bytes, 0);
   }

   public static long ReadInt64(FileStream stream, ref long position)
   {
      byte[] bytes = BinaryCodec.ReadBytes(stream, ref position, 8);
      return BitConverter.ToInt64(bytes, 0);
   }

   public static string ReadString(FileStream stream, ref long position, int length)
   {
      // length counts characters, two bytes each, and the long cast keeps length * 2 from
      // overflowing int. Example: position 10 in an 18-byte stream leaves 8 bytes, so length 5
      // needs 10 and throws InvalidDataException.
      if (length < 0 || (long)length * 2L > Math.Max(stream.Length - position, 0L))
      {
         throw new InvalidDataException();
      }
      byte[] data = BinaryCodec.ReadBytes(stream, ref position, length * 2);
      UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
      return unicodeEncoding.GetString(data);
   }

   public static Guid ReadGuid(FileStream stream, ref long position)
   {
      byte[] bytes = BinaryCodec.ReadBytes(stream, ref position, 16);
      // Past the end of the stream ReadBytes gives null, which is returned here as Guid.Empty
      // rather than as an error.
      if (bytes != null)
      {
         return new Guid(bytes);
      }
      return Guid.Empty;
   }

   /// <summary>
   /// Writes at position, overwriting any bytes already there, and advances position by the data
   /// length.
   /// </summary>
   public static void WriteBytes(FileStream stream, ref long position, byte[] data)
   {
      stream.Seek(position, SeekOrigin.Begin);
      stream.Write(data, 0, data.Length);
      position += data.Length;
   }

   public static void WriteInt64(FileStream stream, ref long position, long value)
   {
      byte[] buffer = BitConverter.GetBytes(value);
      BinaryCodec.WriteBytes(stream, ref position, buffer);
   }

   public static void WriteGuid(FileStream stream, ref long position, Guid value)
   {
      byte[] buffer = value.ToByteArray();
      BinaryCodec.WriteBytes(stream, ref position, buffer);
   }

   public static byte[] GetUnicodeBytes(string text)
   {
      UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
      return unicodeEncoding.GetBytes(text);
   }

   public static byte[] PrefixLength(byte[] data)
   {
      byte[] result = new byte[4 + data.Length];
      byte[] bytes = BitConverter.GetBytes(data.Length);
      bytes.CopyTo(result, 0);
      data.CopyTo(result, 4);
      return result;
   }

   /// <summary>
   /// The prefix holds the character count, not the byte count: "ab" gives prefix 2 and then 4
   /// UTF-16 bytes, 8 bytes in all, the layout ReadString and ReadStringFromBuffer expect.
   /// PrefixLength and EncodeBitmap prefix a byte count instead.
   /// </summary>
   public static byte[] EncodeString(string text)
   {
      byte[] result = new byte[4 + text.Length * 2];
      byte[] bytes = BitConverter.GetBytes(text.Length);
      bytes.CopyTo(result, 0);
      byte[] textBytes = BinaryCodec.GetUnicodeBytes(text);
      textBytes.CopyTo(result, 4);
      return result;
   }

   public static byte[] EncodeBitmap(Bitmap bitmap)
   {
      byte[] bitmapBytes = GdiNative.ToPngBytes(bitmap);
      byte[] result = new byte[4 + bitmapBytes.Length];
      byte[] bytes = BitConverter.GetBytes(bitmapBytes.Length);
      bytes.CopyTo(result, 0);
      bitmapBytes.CopyTo(result, 4);
      return result;
   }

   public static byte[] ToBytesInt32(int value)
   {
      return BitConverter.GetBytes(value);
   }

   public static byte[] ToBytesInt64(long value)
   {
      return BitConverter.GetBytes(value);
   }

   /// <summary>
   /// Only Ticks are kept, so DateTimeKind is lost, and ReadDateTimeFromBuffer returns Kind
   /// Unspecified.
   /// </summary>
   public static byte[] ToBytesDateTime(DateTime value)
   {
      return BitConverter.GetBytes(value.Ticks);
   }

   public static byte[] ToBytesBool(bool value)
   {
      byte[] bytes = new byte[1];
      bytes[0] = (value ? (byte)1 : (byte)0);
      return bytes;
   }

   public static byte[] ToBytesGuid(Guid value)
   {
      return value.ToByteArray();
   }

   public static string ReadStringFromBuffer(byte[] buffer, ref int offset)
   {
      int charCount = BitConverter.ToInt32(buffer, offset);
      offset += 4;
      UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
      string text = unicodeEncoding.GetString(buffer, offset, charCount * 2);
      offset += charCount * 2;
      return text;
   }

   public static Bitmap ReadBitmapFromBuffer(byte[] buffer, ref int offset)
   {
      int byteCount = BitConverter.ToInt32(buffer, offset);
      offset += 4;
      // Rejects a negative count, or one longer than the bytes left after the prefix, before
      // anything is allocated.
      if (byteCount < 0 || byteCount > buffer.Length - offset)
      {
         throw new InvalidDataException();
      }
      byte[] bitmapBytes = new byte[byteCount];
      for (int j = 0; j <= byteCount - 1; j++)
      {
         bitmapBytes[j] = buffer[j + offset];
      }
      return GdiNative.FromPngBytes(bitmapBytes);
   }

   public static int ReadIntFromBuffer(byte[] buffer, ref int offset)
   {
      int result = BitConverter.ToInt32(buffer, offset);
      offset += 4;
      return result;
   }

   public static long ReadLongFromBuffer(byte[] buffer, ref int offset)
   {
      long result = BitConverter.ToInt64(buffer, offset);
      offset += 8;
      return result;
   }

   public static DateTime ReadDateTimeFromBuffer(byte[] buffer, ref int offset)
   {
      long ticks = BitConverter.ToInt64(buffer, offset);
      offset += 8;
      return new DateTime(ticks);
   }

   public static bool ReadBoolFromBuffer(byte[] buffer, ref int offset)
   {
      bool result = false;
      // Any byte other than 1 reads as false, which matches the 1/0 encoding of ToBytesBool.
      if (buffer[offset] == 1)
      {
         result = true;
      }
      offset++;
      return result;
   }

   /// <summary>
   /// Sums the UTF-16 code units as integers: "ab" gives 97 + 98 = 195, and "ba" gives the same
   /// sum.
   /// </summary>
   public static int ChecksumString(string text)
   {
      int sum = 0;
      for (int j = 0; j <= text.Length - 1; j++)
      {
         sum += text[j];
      }
      return sum;
   }

   /// <summary>
   /// Sums all lengths first to size one array, then copies each buffer after the previous one:
   /// lengths 2 and 3 give 5 bytes, with the second buffer starting at index 2. An empty list gives
   /// an empty array.
   /// </summary>
   public static byte[] ConcatBuffers(List<byte[]> buffers)
   {
      long totalLength = 0L;
      foreach (byte[] buffer in buffers)
      {
         totalLength += buffer.Length;
      }
      byte[] result = new byte[totalLength];
      int position = 0;
      foreach (byte[] buffer in buffers)
      {
         buffer.CopyTo(result, position);
         position += buffer.Length;
      }
      return result;
   }
}
