/*
 * Builds one byte message by appending strings to an in-memory stream as UTF-8, each followed by
 * the separator bytes. A null string writes only the separator, and an empty string writes the
 * marker bytes and then the separator. Every other string is escaped, encoded through a reusable
 * scratch array, and then written. ToBytes turns the stream into an array on its first call and
 * caches it, so anything written after that call is not in the result unless SetBytes clears the
 * cache.
 */
namespace App
{
    internal class MessageBuffer
    {
        internal System.IO.MemoryStream Stream;
        internal byte[] Bytes;
        /// <summary>
        /// Reusable encoding buffer. It starts at 200 bytes, only ever grows, and is kept between
        /// calls.
        /// </summary>
        internal byte[] Scratch = new byte[200];

        internal MessageBuffer()
        {
            this.Stream = new System.IO.MemoryStream();
        }

        /// <summary>
        /// Both encoded forms are built once, when the type is first used, and shared by every
        /// instance.
        /// </summary>
        private static byte[] SeparatorBytes = System.Text.Encoding.UTF8.GetBytes(TextHelpers.Separator);
        private static byte[] EmptyMarkerBytes = System.Text.Encoding.UTF8.GetBytes(StringTable.Get(41576));

        internal void WriteString(string value)
        {
            // A null value writes only the separator. An empty string writes the marker first, so
            // the two stay distinct in the output.
            if (value == null)
            {
                this.Stream.Write(
                    MessageBuffer.SeparatorBytes,
                    0,
                    MessageBuffer.SeparatorBytes.Length);
                return;
            }

            if (value.Length == 0)
            {
                this.Stream.Write(
                    MessageBuffer.EmptyMarkerBytes,
                    0,
                    MessageBuffer.EmptyMarkerBytes.Length);
                this.Stream.Write(
                    MessageBuffer.SeparatorBytes,
                    0,
                    MessageBuffer.SeparatorBytes.Length);
                return;
            }
            else if (value.Length == 1)
            {
                // A one-character value equal to the empty-string marker is swapped for another
                // table entry before escaping, so an explicit marker value is not treated like an
                // empty string.
                if (value == StringTable.Get(41576))
                {
                    value = StringTable.Get(41579);
                }
            }

            value = TextHelpers.Escape(
                value);
            int byteCount =
                System.Text.Encoding.UTF8.GetByteCount(value);
            // The buffer grows to the larger of the needed size and double its size. For example,
            // needing 300 bytes with 200 gives 400, while needing 1000 gives 1000.
            if (byteCount > this.Scratch.Length)
            {
                this.Scratch =
                    new byte[System.Math.Max(byteCount, this.Scratch.Length * 2)];
            }

            int bytes = System.Text.Encoding.UTF8.GetBytes(
                value,
                0,
                value.Length,
                this.Scratch,
                0);
            // Only the bytes that GetBytes reported are copied. Any tail left over from an
            // earlier, longer string stays unwritten.
            this.Stream.Write(this.Scratch, 0, bytes);
            this.Stream.Write(
                MessageBuffer.SeparatorBytes,
                0,
                MessageBuffer.SeparatorBytes.Length);
        }

        internal byte[] ToBytes()
        {
            // A cached array wins, so WriteString calls made after the first ToBytes are not
            // reflected.
            if (this.Bytes != null)
                return this.Bytes;
            // Nothing written returns null, not an empty array.
            if (this.Stream.Position == 0L)
                return null;
            this.Bytes = this.Stream.ToArray();
            return this.Bytes;
        }

        internal void SetBytes(byte[] bytes)
        {
            // The array given here is returned by ToBytes in place of the stream's contents.
            // Passing null makes ToBytes build from the stream again.
            this.Bytes = bytes;
        }
    }
}
