/*
 * Holds four public values of independent types and gives them value equality and ordering.
 * Equals, CompareTo and == each walk Value1 through Value4 in order, using the same rules at each
 * position: a null and a non-null differ, and two non-nulls are compared through IComparable of
 * that type. A value whose runtime type lacks that interface is skipped, so it never affects
 * equality, ordering or the hash.
 */
using System;

namespace LORVITRA.GenericTypes
{
	public class Object<T1, T2, T3, T4> : IComparable<Object<T1, T2, T3, T4>>
	{
		public T1 Value1;
		public T2 Value2;
		public T3 Value3;
		public T4 Value4;

		public Object()
			: this(default(T1), default(T2), default(T3), default(T4))
		{
		}
		public Object(T1 value1, T2 value2, T3 value3, T4 value4)
		{
			Value1 = value1;
			Value2 = value2;
			Value3 = value3;
			Value4 = value4;
		}

		public bool Equals(Object<T1, T2, T3, T4> other)
		{
			if (ReferenceEquals(other, null))
				return false;
			// Nullness must match first; when both sides are null the position counts as equal and
			// the next one is checked.
			if (ReferenceEquals(Value1, null) != ReferenceEquals(other.Value1, null))
				return false;

			if (!ReferenceEquals(Value1, null) && Value1 is IComparable<T1> && ((IComparable<T1>)Value1).CompareTo(other.Value1) != 0)
				return false;

			if (ReferenceEquals(Value2, null) != ReferenceEquals(other.Value2, null))
				return false;

			if (!ReferenceEquals(Value2, null) && Value2 is IComparable<T2> && ((IComparable<T2>)Value2).CompareTo(other.Value2) != 0)
				return false;

			if (ReferenceEquals(Value3, null) != ReferenceEquals(other.Value3, null))
				return false;

			if (!ReferenceEquals(Value3, null) && Value3 is IComparable<T3> && ((IComparable<T3>)Value3).CompareTo(other.Value3) != 0)
				return false;

			if (ReferenceEquals(Value4, null) != ReferenceEquals(other.Value4, null))
				return false;

			if (!ReferenceEquals(Value4, null) && Value4 is IComparable<T4> && ((IComparable<T4>)Value4).CompareTo(other.Value4) != 0)
				return false;
			
			return true;
		}
		public override bool Equals(object obj)
		{
			// Only an instance of this generic type or a derived one can be equal; anything else,
			// including null, gives false.
			return obj is Object<T1, T2, T3, T4> && Equals((Object<T1, T2, T3, T4>)obj);
		}

		public override int GetHashCode()
		{
			// The hash is the XOR of the hashes of the values Equals compares; nulls and values
			// that are not IComparable of their type add nothing. For example, hashes 5 and 3 with
			// two nulls give 6.
			int hash = 0;

			if (Value1 is IComparable<T1>)
				hash ^= Value1.GetHashCode();

			if (Value2 is IComparable<T2>)
				hash ^= Value2.GetHashCode();

			if (Value3 is IComparable<T3>)
				hash ^= Value3.GetHashCode();

			if (Value4 is IComparable<T4>)
				hash ^= Value4.GetHashCode();

			return hash;
		}

		public int CompareTo(Object<T1, T2, T3, T4> other)
		{
			// A null value sorts before a non-null one at the same position, and the first nonzero
			// result decides. For example, { 1, "b", … } against { 1, "c", … } ties at Value1 and
			// returns the negative result of "b".CompareTo("c").
			if (ReferenceEquals(Value1, null) != ReferenceEquals(other.Value1, null))
				return ReferenceEquals(Value1, null) ? -1 : 1;
			int result = 0;
			if (!ReferenceEquals(Value1, null) && Value1 is IComparable<T1>)
			{
				result = ((IComparable<T1>)Value1).CompareTo(other.Value1);
				if (result != 0)
					return result;
			}
			if (ReferenceEquals(Value2, null) != ReferenceEquals(other.Value2, null))
				return ReferenceEquals(Value2, null) ? -1 : 1;
			if (!ReferenceEquals(Value2, null) && Value2 is IComparable<T2>)
			{
				result = ((IComparable<T2>)Value2).CompareTo(other.Value2);
				if (result != 0)
					return result;
			}
			if (ReferenceEquals(Value3, null) != ReferenceEquals(other.Value3, null))
				return ReferenceEquals(Value3, null) ? -1 : 1;
			if (!ReferenceEquals(Value3, null) && Value3 is IComparable<T3>)
			{
				result = ((IComparable<T3>)Value3).CompareTo(other.Value3);
				if (result != 0)
					return result;
			}
			if (ReferenceEquals(Value4, null) != ReferenceEquals(other.Value4, null))
				return ReferenceEquals(Value4, null) ? -1 : 1;
			if (!ReferenceEquals(Value4, null) && Value4 is IComparable<T4>)
			{
				result = ((IComparable<T4>)Value4).CompareTo(other.Value4);
				if (result != 0)
					return result;
			}
			
			// Every position tied or was skipped, so the two rank equal, which agrees with Equals.
			return 0;
		}

		public override string ToString()
		{
			// Doubled braces print literal braces, and a null value prints as empty text, as in {
			// 1, b, ,  }.
			return string.Format("{{ {0}, {1}, {2}, {3} }}", Value1, Value2, Value3, Value4);
		}

		public static bool operator ==(Object<T1, T2, T3, T4> value1, Object<T1, T2, T3, T4> value2)
		{
			// Two null references are equal and a single null is not, so Equals is only reached
			// with a non-null left side.
			if (ReferenceEquals(value1, null) && ReferenceEquals(value2, null))
				return true;
			if (ReferenceEquals(value1, null) != ReferenceEquals(value2, null))
				return false;
			return value1.Equals(value2);
		}
		public static bool operator !=(Object<T1, T2, T3, T4> value1, Object<T1, T2, T3, T4> value2)
		{
			// Defined through == so that both operators share the same null handling.
			return !(value1 == value2);
		}
	}
}
