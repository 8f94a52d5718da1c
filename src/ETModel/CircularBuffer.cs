/*
 * A growable byte FIFO exposed as a forward-only Stream: Write appends at LastIndex, Read consumes
 * from FirstIndex, and both wrap past the end of the array using two copies. When a write would
 * not fit, the stored bytes are read out in order into a larger array, so they start at index 0
 * again.
 */
using System;
using System.IO;

namespace ETModel
{
	/// <summary>
	/// 环形缓冲区: 从LastIndex写入, 从FirstIndex读出, 写满时扩容
	/// </summary>
	public class CircularBuffer : Stream
	{
		public const int ChunkSize = 8192;

		private byte[] buffer = new byte[ChunkSize];

		/// <summary>
		/// Number of bytes stored and not yet read; LastIndex equals FirstIndex plus length, modulo
		/// the array size.
		/// </summary>
		private long length;

		/// <summary>
		/// 下一个读出字节的位置
		/// </summary>
		public int FirstIndex { get; private set; }

		/// <summary>
		/// 下一个写入字节的位置
		/// </summary>
		public int LastIndex { get; private set; }

		public override long Length
		{
			get
			{
				return this.length;
			}
		}

		public override int Read(byte[] buf, int offset, int count)
		{
			// Reads at most the stored count, so an empty buffer returns 0. With 8192 slots,
			// FirstIndex 8190 and 5 bytes stored, 2 bytes come from the end, 3 from the start, and
			// FirstIndex becomes 3.
			int n = (int)Math.Min(count, this.length);
			int first = Math.Min(n, this.buffer.Length - this.FirstIndex);
			Array.Copy(this.buffer, this.FirstIndex, buf, offset, first);
			Array.Copy(this.buffer, 0, buf, offset + first, n - first);
			this.FirstIndex = (this.FirstIndex + n) % this.buffer.Length;
			this.length -= n;
			return n;
		}

		public override void Write(byte[] buf, int offset, int count)
		{
			if (this.length + count > this.buffer.Length)
			{
				int size = this.buffer.Length;
				// Grows in whole chunks: 8000 stored plus 500 new needs 8500, so the array becomes
				// 16384.
				while (size < this.length + count)
				{
					size += ChunkSize;
				}
				byte[] bigger = new byte[size];
				int stored = (int)this.length;
				// Read empties length and moves FirstIndex, so both are reset just after.
				this.Read(bigger, 0, stored);
				this.buffer = bigger;
				this.length = stored;
				this.FirstIndex = 0;
				this.LastIndex = stored;
			}
			int first = Math.Min(count, this.buffer.Length - this.LastIndex);
			Array.Copy(buf, offset, this.buffer, this.LastIndex, first);
			Array.Copy(buf, offset + first, this.buffer, 0, count - first);
			this.LastIndex = (this.LastIndex + count) % this.buffer.Length;
			this.length += count;
		}

		public override bool CanRead => true;

		public override bool CanSeek => false;

		public override bool CanWrite => true;

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
