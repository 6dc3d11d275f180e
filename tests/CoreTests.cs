using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using LORVITRA;
using LORVITRA.Collections;
using LORVITRA.Delegates;
using LORVITRA.Exceptions;
using LORVITRA.GenericTypes;
using LORVITRA.IO;
using LORVITRA.Threading;
using Xunit;

namespace Tests
{
	public class CoreTests
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct Header
		{
			public UInt16 Kind;
			public Int32 Size;
			public Byte Flag;
		}

		/// <summary>
		/// Hands out one byte per Read, as a network stream may.
		/// </summary>
		private class Trickle : MemoryStream
		{
			public Trickle(byte[] bytes) : base(bytes) { }
			public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, Math.Min(count, 1)); }
		}

		[Fact]
		public void BinaryConversionRoundTripsInBothByteOrders()
		{
			Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, BinaryConversion.GetBytes(0x12345678, ByteOrder.BigEndian));
			Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, BinaryConversion.GetBytes(0x12345678, ByteOrder.LittleEndian));
			Assert.Equal(-2, BinaryConversion.ToInt16(new byte[] { 0xFF, 0xFE }, ByteOrder.BigEndian));
			Assert.Equal(0x0102030405060708UL, BinaryConversion.ToUInt64(BinaryConversion.GetBytes(0x0102030405060708UL, ByteOrder.LittleEndian), ByteOrder.LittleEndian));
			Assert.Equal((UInt32)0x78563412, BinaryConversion.Convert((UInt32)0x12345678, ByteOrder.BigEndian, ByteOrder.LittleEndian));
			Assert.Equal(0x12345678, BinaryConversion.ToInt32(BinaryConversion.GetBytes(0x12345678, ByteOrder.Inherit), ByteOrder.Inherit));
			Assert.Equal(BitConverter.IsLittleEndian ? 0x3412 : 0x1234, BinaryConversion.Convert((Int16)0x1234, ByteOrder.BigEndian, ByteOrder.Inherit));

			MemoryStream stream = new MemoryStream();
			BinaryConversion.Write(stream, (UInt16)0xABCD, ByteOrder.BigEndian);
			BinaryConversion.Write(stream, -5L, ByteOrder.LittleEndian);
			stream.Position = 0;
			Assert.Equal(0xABCD, BinaryConversion.ReadUInt16(stream, ByteOrder.BigEndian));
			Assert.Equal(-5L, BinaryConversion.ReadInt64(stream, ByteOrder.LittleEndian));
			Assert.Throws<IOException>(() => BinaryConversion.ReadInt32(stream, ByteOrder.BigEndian));
			Assert.Equal(0x01020304, BinaryConversion.ReadInt32(new Trickle(new byte[] { 1, 2, 3, 4 }), ByteOrder.BigEndian));

			Header header = new Header { Kind = 7, Size = 0x01020304, Flag = 9 };
			byte[] bytes = BinaryConversion.GetBytes((object)header);
			Assert.Equal(new byte[] { 7, 0, 4, 3, 2, 1, 9 }, bytes);
			Assert.Equal(header, (Header)BinaryConversion.ToStruct(bytes, typeof(Header)));
		}

		[Fact]
		public void SetAlgebraWithComplements()
		{
			Set<int> a = new Set<int>(1, 2, 3);
			Set<int> b = new Set<int>(2, 3, 4);
			Assert.Equal(new[] { 2, 3 }, (a * b).GetValues().OrderBy(x => x));
			Assert.Equal(new[] { 1, 2, 3, 4 }, (a + b).GetValues().OrderBy(x => x));
			Assert.Equal(new[] { 1 }, (a - b).GetValues());
			Assert.Equal(new[] { 1, 4 }, (a ^ b).GetValues().OrderBy(x => x));
			Assert.Equal("{ 1, 2, 3 }", new Set<int>(1, 2, 3).ToString());
			Set<string> lower = new Set<string>(StringComparer.OrdinalIgnoreCase, "a");
			Set<string> upper = new Set<string>(StringComparer.OrdinalIgnoreCase, "A");
			Assert.True(lower.Equals(upper));
			Assert.Equal(lower.GetHashCode(), upper.GetHashCode());

			Set<int> notA = !a;
			Assert.True(notA.IsComplement);
			Assert.False(notA.Contains(1));
			Assert.True(notA.Contains(99));
			Assert.Equal(new[] { 4 }, (notA * b).GetValues());
			Assert.True((a + notA).Contains(12345));
			Assert.True(a.Equals(!notA));
			Assert.True(notA.Contains(new Set<int>(7, 8)));
			Assert.False(notA.Contains(new Set<int>(1, 8)));

			Assert.Throws<InvalidOperationException>(() => notA.Count);
			Assert.Throws<InvalidOperationException>(() => notA.GetEnumerator());
			Assert.Throws<InvalidOperationException>(() => notA.GetValues());
			Assert.Throws<InvalidOperationException>(() => notA.CopyTo(new int[3], 0));
		}

		[Fact]
		public void BinaryTreeKeepsItsValuesInOrder()
		{
			BinaryTree<int> tree = new BinaryTree<int>((x, y) => y.CompareTo(x));
			foreach (int value in new[] { 5, 1, 9, 3, 9, 7 })
			{
				tree.Add(value);
			}
			Assert.Equal(5, tree.Count);
			Assert.Equal(new[] { 9, 7, 5, 3, 1 }, tree.ToArray());
			Assert.True(tree.Contains(3));
			Assert.False(tree.Contains(4));
			Assert.Throws<InvalidOperationException>(() => { foreach (int value in tree) tree.Add(100); });
		}

		[Fact]
		public void DelegateUtilsCombineAndMemoize()
		{
			Predicate<int> even = x => x % 2 == 0;
			Predicate<int> positive = x => x > 0;
			Assert.True(DelegateUtils.Invert(even)(3));
			Assert.True(DelegateUtils.And(even, positive)(4));
			Assert.False(DelegateUtils.And(even, positive)(-4));
			Assert.True(DelegateUtils.Or(even, positive)(-4));
			Assert.False(DelegateUtils.Or<int>()(1));
			Assert.True(DelegateUtils.And<int>()(1));
			Assert.True(DelegateUtils.Invert(DelegateUtils.ToComparer<int>((x, y) => x - y)).Compare(1, 2) > 0);

			int calls = 0;
			Function<string, int, string> memoized = DelegateUtils.Memoize<string, int, string>((n, s) => { calls++; return s + n; });
			Assert.Equal("a1", memoized(1, "a"));
			Assert.Equal("a1", memoized(1, "a"));
			Assert.Equal("b1", memoized(1, "b"));
			Assert.Equal(2, calls);

			Function<int, int, int, int, int, int, int, int, int> sum = DelegateUtils.Memoize<int, int, int, int, int, int, int, int, int>(
				(p1, p2, p3, p4, p5, p6, p7, p8) => { calls++; return p1 + p2 + p3 + p4 + p5 + p6 + p7 + p8; });
			Assert.Equal(36, sum(1, 2, 3, 4, 5, 6, 7, 8));
			Assert.Equal(36, sum(1, 2, 3, 4, 5, 6, 7, 8));
			Assert.Equal(3, calls);

			int torndown = 0;
			using (DelegateUtils.ToDisposable(() => torndown++))
			{
			}
			Assert.Equal(1, torndown);
			Assert.Throws<ArgumentNullException>(() => DelegateUtils.Memoize<int>(null));
		}

		[Fact]
		public void GenericTypesCompareValueByValue()
		{
			Assert.Equal(new Structure<int, string>(1, "a"), new Structure<int, string>(1, "a"));
			Assert.NotEqual(new Structure<int, string, int>(1, "b", 0), new Structure<int, string, int>(1, "a", 0));

			Assert.True(new Object<int, string, int, int>(1, "a", 2, 3) == new Object<int, string, int, int>(1, "a", 2, 3));
			Assert.True(new Object<int, string, int, int>(1, "a", 2, 3).CompareTo(new Object<int, string, int, int>(1, "a", 2, 4)) < 0);
			Assert.False(new Object<int, string, int, int>(1, "a", 2, 3).Equals(null));

			// Values that are not IComparable of their type are not compared, so they do not count
			// in the hash either.
			Assert.Contains(new Object<int, string, int, int[]>(1, "a", 2, new[] { 2 }), new HashSet<Object<int, string, int, int[]>> { new Object<int, string, int, int[]>(1, "a", 2, new[] { 1 }) });
			Assert.Contains(new Structure<int, int[]>(1, new[] { 2 }), new HashSet<Structure<int, int[]>> { new Structure<int, int[]>(1, new[] { 1 }) });
		}

		[Fact]
		public void PartialStreamShowsOnlyItsWindow()
		{
			MemoryStream inner = new MemoryStream(Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
			PartialStream partial = new PartialStream(inner, false, 10, 20);
			Assert.Equal(20, partial.Length);
			byte[] buffer = new byte[50];
			Assert.Equal(20, partial.Read(buffer, 0, 50));
			Assert.Equal(10, buffer[0]);
			Assert.Equal(29, buffer[19]);
			Assert.Equal(0, partial.Read(buffer, 0, 50));
			Assert.Equal(15, partial.Seek(-5, SeekOrigin.End));
			Assert.Equal(25, inner.Position);
			Assert.Throws<ArgumentOutOfRangeException>(() => partial.Seek(1, SeekOrigin.End));
			Assert.Throws<IOException>(() => partial.Write(new byte[10], 0, 10));
			Assert.Throws<ArgumentOutOfRangeException>(() => new PartialStream(inner, false, 90, 20));
			partial.Dispose();
			Assert.True(inner.CanRead);
			new PartialStream(inner, true, 0, 1).Dispose();
			Assert.False(inner.CanRead);
		}

		[Fact]
		public void StreamUtilsCopies()
		{
			MemoryStream source = new MemoryStream(Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray());
			MemoryStream destination = new MemoryStream();
			source.Position = 100;
			Assert.Equal(40000, StreamUtils.Copy(source, destination));
			Assert.Equal(source.ToArray(), destination.ToArray());

			source.Position = 39990;
			destination.SetLength(0);
			Assert.Equal(10, StreamUtils.Copy(source, destination, StreamCopyMethod.RestOfStream));
			source.Position = 0;
			destination.SetLength(0);
			Assert.Equal(5, StreamUtils.Copy(source, 5, destination));
			Assert.Equal(5, destination.Length);

			ArgumentException same = Assert.Throws<ArgumentException>(() => StreamUtils.Copy(source, source));
			Assert.Contains("same", same.Message);
			ArgumentException unknown = Assert.Throws<ArgumentException>(() => StreamUtils.Copy(source, destination, (StreamCopyMethod)42));
			Assert.Contains("42", unknown.Message);
			source.Position = 39995;
			IOException shortRead = Assert.Throws<IOException>(() => StreamUtils.Read(source, new byte[10]));
			Assert.Contains("10", shortRead.Message);
			Assert.Equal(39995, source.Position);

			// A stream that cannot seek is read all the same.
			MemoryStream packed = new MemoryStream();
			using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress, true))
				zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
			packed.Position = 0;
			byte[] unpacked = new byte[3];
			StreamUtils.Read(new GZipStream(packed, CompressionMode.Decompress), unpacked, 0, 3);
			Assert.Equal(new byte[] { 1, 2, 3 }, unpacked);
			StreamUtils.Read(new Trickle(new byte[] { 4, 5, 6 }), unpacked);
			Assert.Equal(new byte[] { 4, 5, 6 }, unpacked);
		}

		[Fact]
		public void SynchronizedQueueIsBoundedAndAbortable()
		{
			using (SynchronizedQueue<string> queue = new SynchronizedQueue<string>(2))
			{
				queue.Enqueue("a");
				queue.Enqueue("b");
				Assert.Throws<SynchronizedQueueFullException>(() => queue.Enqueue("c", 10));
				Assert.Equal("a", queue.Dequeue());
				Assert.Equal("b", queue.Dequeue(10));
				Assert.Throws<SynchronizedQueueEmptyException>(() => queue.Dequeue(10));

				Thread consumer = new Thread(() => Assert.Throws<SynchronizedQueueAbortedException>(() => queue.Dequeue()));
				consumer.Start();
				Thread.Sleep(50);
				queue.Abort();
				Assert.True(consumer.Join(5000));
				Assert.Throws<SynchronizedQueueAbortedException>(() => queue.Enqueue("d"));
			}
		}

		[Fact]
		public void SynchronizedQueueMovesEachItemOnceBetweenManyThreads()
		{
			using (SynchronizedQueue<int> queue = new SynchronizedQueue<int>(2))
			{
				Queue<int> items = (Queue<int>)typeof(SynchronizedQueue<int>).GetField("_Queue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(queue);
				int largest = 0;
				List<int> taken = new List<int>();
				List<Thread> threads = new List<Thread>();
				for (int t = 0; t < 4; t++)
				{
					int first = t * 1000;
					threads.Add(new Thread(() => { for (int i = first; i < first + 1000; i++) queue.Enqueue(i); }));
					threads.Add(new Thread(() =>
					{
						for (int i = 0; i < 1000; i++)
						{
							int item = queue.Dequeue(5000);
							lock (queue)
							{
								largest = Math.Max(largest, items.Count);
								taken.Add(item);
							}
						}
					}));
				}
				threads.ForEach(thread => thread.Start());
				Assert.All(threads, thread => Assert.True(thread.Join(30000)));
				Assert.Equal(Enumerable.Range(0, 4000), taken.OrderBy(i => i));
				Assert.InRange(largest, 0, 2);
			}
		}
	}
}
