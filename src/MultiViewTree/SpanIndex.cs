/*
 * Keeps a list of occupied regions, each an offset and a length, sorted ascending by offset, where
 * offsets below 24 are never handed out. FindGap searches the list first-fit for free space, and
 * Insert and Remove keep the list up to date as regions are used and freed. Save and Load move the
 * list to and from a byte buffer through BinaryCodec. Only Insert keeps the sort order; Load
 * trusts that the buffer was written in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MultiViewTree
{
    internal sealed class SpanIndex
    {
        private sealed class Span
        {
            public long Offset;
            public int Length;

            public Span(long offset, int length)
            {
                this.Offset = offset;
                this.Length = length;
            }
        }

        /// <summary>
        /// Ascending order by Offset is required by FindGap's neighbour checks and by both
        /// BinarySearch calls.
        /// </summary>
        private List<Span> spans = new List<Span>();

        public SpanIndex()
        {
        }

        /// <summary>
        /// Returns the first gap of at least size bytes, together with the start of the span before
        /// it and the span after it (-1 when there is none). For example, with spans (24,10) and
        /// (40,8), size 6 fits between them: gapOffset 34, previousOffset 24, nextOffset 40. Size 7
        /// does not fit, so it goes at 48 with previousOffset 40 and nextOffset -1.
        /// </summary>
        public void FindGap(int size, out long gapOffset, out long previousOffset, out long nextOffset)
        {
            gapOffset = -1L;
            previousOffset = -1L;
            nextOffset = -1L;
            if (this.spans.Count == 0)
            {
                // An empty index places the first region at 24, with no neighbours on either side.
                gapOffset = 24L;
            }
            else
            {
                int index = 0;
                while (index <= this.spans.Count - 1)
                {
                    Span current = this.spans[index];
                    if (index == 0)
                    {
                        // This is the free space between the reserved 24-byte start and the first
                        // span.
                        int leading = (int)(current.Offset - 24L);
                        if (leading >= size)
                        {
                            gapOffset = 24L;
                            nextOffset = current.Offset;
                            break;
                        }
                    }
                    else
                    {
                        Span previous = this.spans[index - 1];
                        int gap = (int)(current.Offset - (previous.Offset + previous.Length));
                        if (gap >= size)
                        {
                            gapOffset = previous.Offset + previous.Length;
                            previousOffset = previous.Offset;
                            // The span right after the gap is the current one.
                            nextOffset = current.Offset;
                            break;
                        }
                    }
                    index++;
                }
                // No interior gap was large enough, so the region is appended after the last span
                // and nextOffset stays -1.
                if (gapOffset == -1L && this.spans.Count > 0)
                {
                    Span last = this.spans[this.spans.Count - 1];
                    gapOffset = last.Offset + last.Length;
                    previousOffset = last.Offset;
                }
            }
        }

        /// <summary>
        /// When offset is the start of a span, returns the start of the span that follows it, or -1
        /// when that span is the last.
        /// </summary>
        public long FindNextOffset(long offset)
        {
            Span probe = new Span(offset, 0);
            int index = this.spans.BinarySearch(probe, new SpanOffsetComparer());
            if (index < this.spans.Count - 1)
            {
                return this.spans[index + 1].Offset;
            }
            return -1L;
        }

        /// <summary>
        /// Buffer layout: an int count, then count pairs of a long offset and an int length.
        /// Clearing first makes a load replace the list instead of appending to it. A count of zero
        /// or less leaves the list empty.
        /// </summary>
        public void Load(byte[] data)
        {
            this.spans.Clear();
            int position = 0;
            int count = BinaryCodec.ReadIntFromBuffer(data, ref position);
            for (int index = 0; index <= count - 1; index++)
            {
                long offset = BinaryCodec.ReadLongFromBuffer(data, ref position);
                int length = BinaryCodec.ReadIntFromBuffer(data, ref position);
                this.spans.Add(new Span(offset, length));
            }
        }

        /// <summary>
        /// Writes the list in its current order with the same layout that Load reads, so a round
        /// trip keeps the list sorted.
        /// </summary>
        public byte[] Save()
        {
            List<byte[]> buffers = new List<byte[]>();
            buffers.Add(BinaryCodec.ToBytesInt32(this.spans.Count));
            foreach (Span span in this.spans)
            {
                buffers.Add(BinaryCodec.ToBytesInt64(span.Offset));
                buffers.Add(BinaryCodec.ToBytesInt32(span.Length));
            }
            return BinaryCodec.ConcatBuffers(buffers);
        }

        public void Insert(long offset, int length)
        {
            Span span = new Span(offset, length);
            int index = this.spans.BinarySearch(span, new SpanOffsetComparer());
            // A miss gives the complement of the insertion point, so ~index keeps the list
            // ascending. On an exact hit the new span goes before the existing one, and duplicate
            // offsets are kept.
            if (index < 0)
            {
                index = ~index;
            }
            this.spans.Insert(index, span);
        }

        /// <summary>
        /// A linear search by exact offset. An unknown offset is ignored, and only the first of any
        /// duplicates is removed.
        /// </summary>
        public void Remove(long offset)
        {
            Span span = this.spans.FirstOrDefault(s => s.Offset == offset);
            if (span != null)
            {
                this.spans.Remove(span);
            }
        }

        public bool IsEmpty()
        {
            return this.spans.Count == 0;
        }

        private sealed class SpanOffsetComparer : IComparer<Span>
        {
            public SpanOffsetComparer()
            {
            }

            /// <summary>
            /// Only Offset is compared, so a zero-length probe still matches a stored span.
            /// Explicit comparisons avoid narrowing a long difference to int.
            /// </summary>
            public int Compare(Span left, Span right)
            {
                long leftOffset = left.Offset;
                long rightOffset = right.Offset;
                if (leftOffset < rightOffset)
                {
                    return -1;
                }
                if (leftOffset > rightOffset)
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
