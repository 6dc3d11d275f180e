using System;
using LORVITRA.Exceptions;

namespace LORVITRA
{
	/// <summary>
	/// Conversion functions
	/// </summary>
	public static class BinaryConversion
	{
		#region Private Fields

		/// <summary>
		/// Chosen once by the static constructor and never changed afterwards, so every overload
		/// without a byte order uses the host's native order.
		/// </summary>
		private static ByteOrder _DefaultByteOrder;

		#endregion

		#region Constructor

		static BinaryConversion()
		{
			// BitConverter reports the byte order of the running process, so the default matches
			// the memory layout that Marshal and BitConverter use on this machine.
			if (BitConverter.IsLittleEndian)
			{
				_DefaultByteOrder = ByteOrder.LittleEndian;
			}
			else
			{
				_DefaultByteOrder = ByteOrder.BigEndian;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the default byteorder used in the class for methods that don't take a byteorder argument
		/// </summary>
		public static ByteOrder DefaultByteOrder
		{
			get
			{
				return _DefaultByteOrder;
			}
		}

		#endregion

		#region Public Methods

		#region Int32

		/// <summary>
		/// Converts a 32bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int32 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a Int32 32bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int32 value, ByteOrder byteOrder)
		{
			// Inherit is resolved to the host order before the switch; any other unlisted value
			// falls through to the default case and throws InternalException.
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// The most significant byte comes first. For example, 0x12345678 gives 12 34
					// 56 78. The arithmetic shift on a negative value only fills the high bits,
					// and the mask discards them.
					return new Byte[] { (Byte)((value >> 24) & 0xFF), (Byte)((value >> 16) & 0xFF), (Byte)((value >> 8) & 0xFF), (Byte)(value & 0xFF) };
				case ByteOrder.LittleEndian:
					// The least significant byte comes first. For example, 0x12345678 gives 78 56
					// 34 12.
					return new Byte[] { (Byte)(value & 0xFF), (Byte)((value >> 8) & 0xFF), (Byte)((value >> 16) & 0xFF), (Byte)((value >> 24) & 0xFF) };
				default:
					throw new InternalException("GetBytes(Int32,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a Int32 value based on the default byte order
		/// </summary>
		public static Int32 ToInt32(Byte[] value)
		{
			return ToInt32(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a Int32 value based on the default byte order
		/// </summary>
		public static Int32 ToInt32(Byte[] value, Int32 offset)
		{
			return ToInt32(value, offset, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a Int32 value based on the byte order specified
		/// </summary>
		public static Int32 ToInt32(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			// The array must be exactly four bytes long. A longer buffer is rejected rather than
			// read from its start, so use the offset overload for that.
			if (value.Length != 4) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// Each byte is widened to Int32 before shifting. A first byte of 0x80 or more
					// lands in the sign bit and gives a negative result, which is the intended
					// two's complement reading.
					return ((Int32)value[0] << 24) | ((Int32)value[1] << 16) |
						((Int32)value[2] << 8) | (Int32)value[3];
				case ByteOrder.LittleEndian:
					return ((Int32)value[0]) | ((Int32)value[1] << 8) |
						((Int32)value[2] << 16) | ((Int32)value[3] << 24);
				default:
					throw new InternalException("ToInt32(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a Int32 value using offset as an offset into the byte array
		/// </summary>
		public static Int32 ToInt32(Byte[] value, Int32 offset, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			// Checks that the offset is non-negative and compares it with the array length before
			// any byte at offset to offset + 3 is read.
			if (offset < 0 || offset + 3 >= value.Length) throw new ArgumentOutOfRangeException("offset");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// Same layout as the four-byte overload, shifted by the offset. For example,
					// offset 2 on {0, 0, 0x12, 0x34, 0x56, 0x78} read big-endian gives 0x12345678.
					return ((Int32)value[offset] << 24) | ((Int32)value[offset + 1] << 16) | 
						((Int32)value[offset + 2] << 8) | (Int32)value[offset + 3];
				case ByteOrder.LittleEndian:
					return ((Int32)value[offset]) | ((Int32)value[offset + 1] << 8) |
						((Int32)value[offset + 2] << 16) | ((Int32)value[offset + 3] << 24);
				default:
					throw new InternalException("ToInt32(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region UInt32

		/// <summary>
		/// Converts a UInt32 32bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt32 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a UInt32 32bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt32 value, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					return new Byte[] { (Byte)((value >> 24) & 0xFF), (Byte)((value >> 16) & 0xFF), (Byte)((value >> 8) & 0xFF), (Byte)(value & 0xFF) };
				case ByteOrder.LittleEndian:
					return new Byte[] { (Byte)(value & 0xFF), (Byte)((value >> 8) & 0xFF), (Byte)((value >> 16) & 0xFF), (Byte)((value >> 24) & 0xFF) };
				default:
					throw new InternalException("GetBytes(UInt32,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a UInt32 value based on the default byte order
		/// </summary>
		public static UInt32 ToUInt32(Byte[] value)
		{
			return ToUInt32(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a UInt32 value based on the byte order specified
		/// </summary>
		public static UInt32 ToUInt32(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (value.Length != 4) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// Widening to UInt32 before the shift keeps 0xFF << 24 from becoming negative,
					// so the result covers the full unsigned range.
					return ((UInt32)value[0] << 24) | ((UInt32)value[1] << 16) |
						((UInt32)value[2] << 8) | (UInt32)value[3];
				case ByteOrder.LittleEndian:
					return ((UInt32)value[0]) | ((UInt32)value[1] << 8) |
						((UInt32)value[2] << 16) | ((UInt32)value[3] << 24);
				default:
					throw new InternalException("ToUInt32(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region Int64

		/// <summary>
		/// Converts a Int64 64bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int64 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a Int64 64bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int64 value, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// This is the eight-byte form of the same layout, so 0x0102030405060708 gives
					// 01 02 03 04 05 06 07 08.
					return new Byte[] 
					{ 
						(Byte)((value >> 56) & 0xFF), 
						(Byte)((value >> 48) & 0xFF), 
						(Byte)((value >> 40) & 0xFF), 
						(Byte)((value >> 32) & 0xFF),
						(Byte)((value >> 24) & 0xFF), 
						(Byte)((value >> 16) & 0xFF), 
						(Byte)((value >> 8) & 0xFF), 
						(Byte)(value & 0xFF) 
					};
				case ByteOrder.LittleEndian:
					return new Byte[] 
					{ 
						(Byte)(value & 0xFF), 
						(Byte)((value >> 8) & 0xFF), 
						(Byte)((value >> 16) & 0xFF), 
						(Byte)((value >> 24) & 0xFF),
						(Byte)((value >> 32) & 0xFF), 
						(Byte)((value >> 40) & 0xFF), 
						(Byte)((value >> 48) & 0xFF), 
						(Byte)((value >> 56) & 0xFF) 
					};
				default:
					throw new InternalException("GetBytes(Int64,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a Int64 value based on the default byte order
		/// </summary>
		public static Int64 ToInt64(Byte[] value)
		{
			return ToInt64(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a Int64 value based on the byte order specified
		/// </summary>
		public static Int64 ToInt64(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (value.Length != 8) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// Every byte is cast to Int64 before shifting. Without the cast, shifts of 32
					// or more on an Int32 would wrap, because C# masks the shift count to five
					// bits.
					return ((Int64)value[0] << 56) | ((Int64)value[1] << 48) | 
						((Int64)value[2] << 40) | ((Int64)value[3] << 32) |
						((Int64)value[4] << 24) | ((Int64)value[5] << 16) | ((Int64)value[6] << 8) | (Int64)value[7];
				case ByteOrder.LittleEndian:
					return ((Int64)value[0]) | ((Int64)value[1] << 8) | 
						((Int64)value[2] << 16) | ((Int64)value[3] << 24) |
						((Int64)value[4] << 32) | ((Int64)value[5] << 40) | ((Int64)value[6] << 48) | ((Int64)value[7] << 56);
				default:
					throw new InternalException("ToInt64(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region UInt64

		/// <summary>
		/// Converts a UInt64 64bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt64 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a UInt64 64bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt64 value, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					return new Byte[] 
					{ 
						(Byte)((value >> 56) & 0xFF), 
						(Byte)((value >> 48) & 0xFF), 
						(Byte)((value >> 40) & 0xFF), 
						(Byte)((value >> 32) & 0xFF),
						(Byte)((value >> 24) & 0xFF), 
						(Byte)((value >> 16) & 0xFF), 
						(Byte)((value >> 8) & 0xFF), 
						(Byte)(value & 0xFF) 
					};
				case ByteOrder.LittleEndian:
					return new Byte[] 
					{ 
						(Byte)(value & 0xFF), 
						(Byte)((value >> 8) & 0xFF), 
						(Byte)((value >> 16) & 0xFF), 
						(Byte)((value >> 24) & 0xFF),
						(Byte)((value >> 32) & 0xFF), 
						(Byte)((value >> 40) & 0xFF), 
						(Byte)((value >> 48) & 0xFF), 
						(Byte)((value >> 56) & 0xFF) 
					};
				default:
					throw new InternalException("GetBytes(UInt64,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a UInt64 value based on the default byte order
		/// </summary>
		public static UInt64 ToUInt64(Byte[] value)
		{
			return ToUInt64(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a UInt64 value based on the byte order specified
		/// </summary>
		public static UInt64 ToUInt64(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (value.Length != 8) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// The cast to UInt64 before each shift is required for the same reason: an
					// Int32 shift by 32 or more wraps around.
					return ((UInt64)value[0] << 56) | ((UInt64)value[1] << 48) |
						((UInt64)value[2] << 40) | ((UInt64)value[3] << 32) |
						((UInt64)value[4] << 24) | ((UInt64)value[5] << 16) | ((UInt64)value[6] << 8) | (UInt64)value[7];
				case ByteOrder.LittleEndian:
					return ((UInt64)value[0]) | ((UInt64)value[1] << 8) |
						((UInt64)value[2] << 16) | ((UInt64)value[3] << 24) |
						((UInt64)value[4] << 32) | ((UInt64)value[5] << 40) | ((UInt64)value[6] << 48) | ((UInt64)value[7] << 56);
				default:
					throw new InternalException("ToUInt64(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region Int16

		/// <summary>
		/// Converts a Int16 16bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int16 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a Int16 16bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(Int16 value, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					return new Byte[] { (Byte)((value >> 8) & 0xFF), (Byte)(value & 0xFF) };
				case ByteOrder.LittleEndian:
					return new Byte[] { (Byte)(value & 0xFF), (Byte)((value >> 8) & 0xFF) };
				default:
					throw new InternalException("GetBytes(Int16,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a Int16 value based on the default byte order
		/// </summary>
		public static Int16 ToInt16(Byte[] value)
		{
			return ToInt16(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a Int16 value based on the byte order specified
		/// </summary>
		public static Int16 ToInt16(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (value.Length != 2) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// The bytes are combined as an int and then narrowed. For example, {0xFF,
					// 0xFE} gives 0xFFFE, which becomes -2 after the unchecked cast to Int16.
					return (Int16)((value[0] << 8) | value[1]);
				case ByteOrder.LittleEndian:
					return (Int16)(value[0] | value[1] << 8);
				default:
					throw new InternalException("ToInt16(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region UInt16

		/// <summary>
		/// Converts a UInt16 16bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt16 value)
		{
			return GetBytes(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a UInt16 16bit value to a byte array using the byte order specified
		/// </summary>
		public static Byte[] GetBytes(UInt16 value, ByteOrder byteOrder)
		{
			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					return new Byte[] { (Byte)((value >> 8) & 0xFF), (Byte)(value & 0xFF) };
				case ByteOrder.LittleEndian:
					return new Byte[] { (Byte)(value & 0xFF), (Byte)((value >> 8) & 0xFF) };
				default:
					throw new InternalException("GetBytes(UInt16,ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		/// <summary>
		/// Converts a byte array into a UInt16 value based on the default byte order
		/// </summary>
		public static UInt16 ToUInt16(Byte[] value)
		{
			return ToUInt16(value, _DefaultByteOrder);
		}

		/// <summary>
		/// Converts a byte array into a UInt16 value based on the byte order specified
		/// </summary>
		public static UInt16 ToUInt16(Byte[] value, ByteOrder byteOrder)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (value.Length != 2) throw new ArgumentException("value");

			if (byteOrder == ByteOrder.Inherit) byteOrder = _DefaultByteOrder;

			switch (byteOrder)
			{
				case ByteOrder.BigEndian:
					// {0xFF, 0xFE} gives 65534 here; the same bytes give -2 through ToInt16.
					return (UInt16)((value[0] << 8) | value[1]);
				case ByteOrder.LittleEndian:
					return (UInt16)(value[0] | value[1] << 8);
				default:
					throw new InternalException("ToUInt16(Byte[],ByteOrder) does not know how to handle ByteOrder." + byteOrder.ToString());
			}
		}

		#endregion

		#region Struct

		/// <summary>
		/// Converts a byte array into a struct using Marshalling
		/// </summary>
		public static Object ToStruct(Byte[] buffer, Type structureType)
		{
			// The buffer is pinned so the garbage collector cannot move it while PtrToStructure
			// reads through the raw address.
			System.Runtime.InteropServices.GCHandle Handle;

			if (buffer == null) throw new ArgumentNullException("buffer");
			if (structureType == null) throw new ArgumentNullException("structureType");

			// Pinning must happen before AddrOfPinnedObject is called, and the handle must be
			// freed in finally so that a failing marshal does not leave the array pinned for good.
			Handle = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
			try
			{
				// Returns a boxed copy of the marshalled structure. Callers cast it to
				// structureType.
				return System.Runtime.InteropServices.Marshal.PtrToStructure(Handle.AddrOfPinnedObject(), structureType);
			}
			finally
			{
				Handle.Free();
			}
		}

		/// <summary>
		/// Converts a profiled structure into a byte array using Marshalling
		/// </summary>
		public static Byte[] GetBytes(Object structure)
		{
			// Typed values such as Int32 resolve at compile time to the typed overloads above;
			// this overload is reached only for other objects, which must be marshallable
			// structures.
			if (structure == null) throw new ArgumentNullException("structure");

			// The buffer is sized to the unmanaged layout reported by Marshal.SizeOf, which can
			// differ from the managed size of the type.
			Byte[] Buffer = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(structure.GetType())];

			// The new buffer is pinned so StructureToPtr writes into the array itself; the handle
			// is released in finally, even when marshalling throws.
			System.Runtime.InteropServices.GCHandle Handle = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(structure, Handle.AddrOfPinnedObject(), true);
			}
			finally
			{
				Handle.Free();
			}

			return Buffer;
		}

		#endregion

		#region Converts bewteen UInt16, Int16, UInt32, Int32, UInt64 and Int64

		/// <summary>
		/// Converts an UInt16 value between byteorders
		/// </summary>
		public static UInt16 Convert(UInt16 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			// Equal orders leave the value unchanged. Otherwise the bytes are written in one order
			// and read back in the other, which reverses them.
			if (fromByteOrder == toByteOrder) return value;

			// For example, 0x1234 written little-endian gives 34 12, which read big-endian gives
			// 0x3412.
			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToUInt16(Buffer, toByteOrder);
		}

		/// <summary>
		/// Converts an Int16 value between byteorders
		/// </summary>
		public static Int16 Convert(Int16 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			if (fromByteOrder == toByteOrder) return value;

			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToInt16(Buffer, toByteOrder);
		}

		/// <summary>
		/// Converts an UInt32 value between byteorders
		/// </summary>
		public static UInt32 Convert(UInt32 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			if (fromByteOrder == toByteOrder) return value;

			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToUInt32(Buffer, toByteOrder);
		}

		/// <summary>
		/// Converts an Int32 value between byteorders
		/// </summary>
		public static Int32 Convert(Int32 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			if (fromByteOrder == toByteOrder) return value;

			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToInt32(Buffer, toByteOrder);
		}

		/// <summary>
		/// Converts an UInt64 value between byteorders
		/// </summary>
		public static UInt64 Convert(UInt64 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			if (fromByteOrder == toByteOrder) return value;

			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToUInt64(Buffer, toByteOrder);
		}

		/// <summary>
		/// Converts an Int64 value between byteorders
		/// </summary>
		public static Int64 Convert(Int64 value, ByteOrder fromByteOrder, ByteOrder toByteOrder)
		{
			if (fromByteOrder == toByteOrder) return value;

			Byte[] Buffer = GetBytes(value, fromByteOrder);
			return ToInt64(Buffer, toByteOrder);
		}

		#endregion

		#region I/O

		/// <summary>
		/// Reads a UInt16 value from a stream using the specified byteorder
		/// </summary>
		public static UInt16 ReadUInt16(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[2];
			// Reads until two bytes have come, so a stream that delivers data in pieces is read
			// whole. A stream that ends first causes an IOException, and the bytes already
			// consumed are not put back.
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 2) == 2) return ToUInt16(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of UInt16 value from stream");
		}

		/// <summary>
		/// Reads a Int16 value from a stream using the specified byteorder
		/// </summary>
		public static Int16 ReadInt16(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[2];
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 2) == 2) return ToInt16(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of Int16 value from stream");
		}

		/// <summary>
		/// Reads a UInt32 value from a stream using the specified byteorder
		/// </summary>
		public static UInt32 ReadUInt32(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[4];
			// The same rule applies: a stream that ends before four bytes throws.
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 4) == 4) return ToUInt32(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of UInt32 value from stream");
		}

		/// <summary>
		/// Reads a Int32 value from a stream using the specified byteorder
		/// </summary>
		public static Int32 ReadInt32(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[4];
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 4) == 4) return ToInt32(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of Int32 value from stream");
		}

		/// <summary>
		/// Reads a UInt64 value from a stream using the specified byteorder
		/// </summary>
		public static UInt64 ReadUInt64(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[8];
			// The same rule applies: a stream that ends before eight bytes throws.
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 8) == 8) return ToUInt64(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of UInt64 value from stream");
		}

		/// <summary>
		/// Reads a Int64 value from a stream using the specified byteorder
		/// </summary>
		public static Int64 ReadInt64(System.IO.Stream stream, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = new Byte[8];
			if (LORVITRA.IO.StreamUtils.InternalReadAll(stream, b, 0, 8) == 8) return ToInt64(b, byteOrder);

			throw new System.IO.IOException("Unable to complete reading of Int64 value from stream");
		}

		/// <summary>
		/// Writes a UInt16 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, UInt16 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			// The byte order, including Inherit, is resolved by GetBytes, so the written width
			// always matches the value's type.
			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Writes a Int16 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, Int16 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Writes a UInt32 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, UInt32 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Writes a Int32 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, Int32 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Writes a UInt64 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, UInt64 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Writes a Int64 value to a stream using the specified byteorder
		/// </summary>
		public static void Write(System.IO.Stream stream, Int64 value, ByteOrder byteOrder)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Byte[] b = GetBytes(value, byteOrder);
			stream.Write(b, 0, b.Length);
		}

		#endregion

		#region Swap

		/// <summary>
		/// Convert an UInt16 from LittleEndian to BigEndian
		/// </summary>
		public static UInt16 Swap(UInt16 value)
		{
			// The orders passed are always different, so the bytes are always reversed, whatever
			// the host order. For example, 0x1234 becomes 0x3412.
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		/// <summary>
		/// Convert an Int16 from LittleEndian to BigEndian
		/// </summary>
		public static Int16 Swap(Int16 value)
		{
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		/// <summary>
		/// Convert an UInt32 from LittleEndian to BigEndian
		/// </summary>
		public static UInt32 Swap(UInt32 value)
		{
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		/// <summary>
		/// Convert an Int32 from LittleEndian to BigEndian
		/// </summary>
		public static Int32 Swap(Int32 value)
		{
			// A reversal can change the sign. For example, 0x000000FF becomes 0xFF000000, which is
			// negative as an Int32.
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		/// <summary>
		/// Convert an UInt64 from LittleEndian to BigEndian
		/// </summary>
		public static UInt64 Swap(UInt64 value)
		{
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		/// <summary>
		/// Convert an Int64 from LittleEndian to BigEndian
		/// </summary>
		public static Int64 Swap(Int64 value)
		{
			return Convert(value, ByteOrder.LittleEndian, ByteOrder.BigEndian);
		}

		#endregion
		#endregion
	}
}
