/*
 * Holds ten independently typed values in public fields and gives them value semantics: Equals,
 * the == and != operators, GetHashCode and CompareTo all look only at the slots, in order from
 * Value1 to Value10. A slot counts when it is null in one instance and not in the other, or when
 * its value implements IComparable of its own slot type. Other values are skipped, so two
 * instances that differ only in such values are equal. CompareTo orders instances slot by slot, so
 * the first slot that differs decides, and for a non-null argument it returns 0 exactly when
 * Equals returns true. The operators handle null operands first and then defer to Equals.
 */
using System;

namespace LORVITRA.GenericTypes
{
    /// <summary>
    /// Can serve as a sort key through IComparable or as a hash key, but every slot is a public
    /// writable field, so an instance's order and hash follow whatever its fields hold at the
    /// moment of the call.
    /// </summary>
    public class Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : IComparable<Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>>
    {
        #region Equality

        /// <summary>
        /// Walks the slots in order and returns false at the first mismatch, so a null other is
        /// never equal. ReferenceEquals boxes value-type slots, so for them only an empty Nullable
        /// counts as null.
        /// </summary>
        public bool Equals(Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> other)
        {
            if (ReferenceEquals(other, null))
                return false;
            // A null slot matches only a null slot: null against any value, including 0, is a
            // mismatch.
            if (ReferenceEquals(Value1, null) != ReferenceEquals(other.Value1, null))
                return false;
            // Both slots are non-null here. A value that does not implement IComparable<T1> is not
            // compared at all, so two different such values still count as equal; the same pattern
            // repeats for slots 2 to 10.
            if (!ReferenceEquals(Value1, null))
                if (Value1 is IComparable<T1>)
                    if (((IComparable<T1>)Value1).CompareTo(other.Value1) != 0)
                        return false;

            if (ReferenceEquals(Value2, null) != ReferenceEquals(other.Value2, null))
                return false;
            if (!ReferenceEquals(Value2, null))
                if (Value2 is IComparable<T2>)
                    if (((IComparable<T2>)Value2).CompareTo(other.Value2) != 0)
                        return false;

            if (ReferenceEquals(Value3, null) != ReferenceEquals(other.Value3, null))
                return false;
            if (!ReferenceEquals(Value3, null))
                if (Value3 is IComparable<T3>)
                    if (((IComparable<T3>)Value3).CompareTo(other.Value3) != 0)
                        return false;

            if (ReferenceEquals(Value4, null) != ReferenceEquals(other.Value4, null))
                return false;
            if (!ReferenceEquals(Value4, null))
                if (Value4 is IComparable<T4>)
                    if (((IComparable<T4>)Value4).CompareTo(other.Value4) != 0)
                        return false;

            if (ReferenceEquals(Value5, null) != ReferenceEquals(other.Value5, null))
                return false;
            if (!ReferenceEquals(Value5, null))
                if (Value5 is IComparable<T5>)
                    if (((IComparable<T5>)Value5).CompareTo(other.Value5) != 0)
                        return false;

            if (ReferenceEquals(Value6, null) != ReferenceEquals(other.Value6, null))
                return false;
            if (!ReferenceEquals(Value6, null))
                if (Value6 is IComparable<T6>)
                    if (((IComparable<T6>)Value6).CompareTo(other.Value6) != 0)
                        return false;

            if (ReferenceEquals(Value7, null) != ReferenceEquals(other.Value7, null))
                return false;
            if (!ReferenceEquals(Value7, null))
                if (Value7 is IComparable<T7>)
                    if (((IComparable<T7>)Value7).CompareTo(other.Value7) != 0)
                        return false;

            if (ReferenceEquals(Value8, null) != ReferenceEquals(other.Value8, null))
                return false;
            if (!ReferenceEquals(Value8, null))
                if (Value8 is IComparable<T8>)
                    if (((IComparable<T8>)Value8).CompareTo(other.Value8) != 0)
                        return false;

            if (ReferenceEquals(Value9, null) != ReferenceEquals(other.Value9, null))
                return false;
            if (!ReferenceEquals(Value9, null))
                if (Value9 is IComparable<T9>)
                    if (((IComparable<T9>)Value9).CompareTo(other.Value9) != 0)
                        return false;

            if (ReferenceEquals(Value10, null) != ReferenceEquals(other.Value10, null))
                return false;
            if (!ReferenceEquals(Value10, null))
                if (Value10 is IComparable<T10>)
                    if (((IComparable<T10>)Value10).CompareTo(other.Value10) != 0)
                        return false;

            // Reached only when all ten slots matched or were skipped.
            return true;
        }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            // Null, an object of another type, or an instance with different type arguments is
            // never equal; only an exact match of the closed generic type reaches the slot-wise
            // check.
            return obj is Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> && Equals((Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>) obj);
        }

        public override int GetHashCode()
        {
            // Null slots, and values that Equals does not compare because they are not
            // IComparable of their type, add nothing to the hash. Because XOR is used, two slots
            // with the same hash cancel out: Int32 values 5 and 5 give 5 ^ 5 = 0, the same hash as
            // an all-null container. Swapping values between slots leaves the hash unchanged.
            int hashCode = 0;
            if (Value1 is IComparable<T1>)
                hashCode = hashCode ^ Value1.GetHashCode();
            if (Value2 is IComparable<T2>)
                hashCode = hashCode ^ Value2.GetHashCode();
            if (Value3 is IComparable<T3>)
                hashCode = hashCode ^ Value3.GetHashCode();
            if (Value4 is IComparable<T4>)
                hashCode = hashCode ^ Value4.GetHashCode();
            if (Value5 is IComparable<T5>)
                hashCode = hashCode ^ Value5.GetHashCode();
            if (Value6 is IComparable<T6>)
                hashCode = hashCode ^ Value6.GetHashCode();
            if (Value7 is IComparable<T7>)
                hashCode = hashCode ^ Value7.GetHashCode();
            if (Value8 is IComparable<T8>)
                hashCode = hashCode ^ Value8.GetHashCode();
            if (Value9 is IComparable<T9>)
                hashCode = hashCode ^ Value9.GetHashCode();
            if (Value10 is IComparable<T10>)
                hashCode = hashCode ^ Value10.GetHashCode();
            return hashCode;
        }

        #endregion

        #region Implementation of IComparable<T>

        /// <summary>
        /// Orders lexicographically over the slots: the first slot whose null-ness differs, or
        /// whose comparable values differ, decides, and later slots are not looked at. The fields
        /// of other are read without a null check, so other must not be null. Example with Int32
        /// slots: (1, 5, ...) against (1, 7, ...) ties on Value1, then 5.CompareTo(7) gives a
        /// negative result, which is returned.
        /// </summary>
        public int CompareTo(Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> other)
        {
            // A null slot sorts before a non-null one: this.Value1 null against other.Value1 = 3
            // returns -1, and the reverse returns 1.
            if (ReferenceEquals(Value1, null) != ReferenceEquals(other.Value1, null))
                return ReferenceEquals(Value1, null) ? -1 : 1;
            // Reached only when both slots are null or both are set; with both null, or with a
            // value that is not IComparable<T1>, the slot is a tie and the next slot is tried.
            if (!ReferenceEquals(Value1, null) && Value1 is IComparable<T1>)
            {
                int compareValue = ((IComparable<T1>)Value1).CompareTo(other.Value1);
                // The slot's own CompareTo result is passed through unchanged, so callers must
                // test its sign rather than compare it with -1 or 1.
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value2, null) != ReferenceEquals(other.Value2, null))
                return ReferenceEquals(Value2, null) ? -1 : 1;
            if (!ReferenceEquals(Value2, null) && Value2 is IComparable<T2>)
            {
                int compareValue = ((IComparable<T2>)Value2).CompareTo(other.Value2);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value3, null) != ReferenceEquals(other.Value3, null))
                return ReferenceEquals(Value3, null) ? -1 : 1;
            if (!ReferenceEquals(Value3, null) && Value3 is IComparable<T3>)
            {
                int compareValue = ((IComparable<T3>)Value3).CompareTo(other.Value3);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value4, null) != ReferenceEquals(other.Value4, null))
                return ReferenceEquals(Value4, null) ? -1 : 1;
            if (!ReferenceEquals(Value4, null) && Value4 is IComparable<T4>)
            {
                int compareValue = ((IComparable<T4>)Value4).CompareTo(other.Value4);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value5, null) != ReferenceEquals(other.Value5, null))
                return ReferenceEquals(Value5, null) ? -1 : 1;
            if (!ReferenceEquals(Value5, null) && Value5 is IComparable<T5>)
            {
                int compareValue = ((IComparable<T5>)Value5).CompareTo(other.Value5);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value6, null) != ReferenceEquals(other.Value6, null))
                return ReferenceEquals(Value6, null) ? -1 : 1;
            if (!ReferenceEquals(Value6, null) && Value6 is IComparable<T6>)
            {
                int compareValue = ((IComparable<T6>)Value6).CompareTo(other.Value6);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value7, null) != ReferenceEquals(other.Value7, null))
                return ReferenceEquals(Value7, null) ? -1 : 1;
            if (!ReferenceEquals(Value7, null) && Value7 is IComparable<T7>)
            {
                int compareValue = ((IComparable<T7>)Value7).CompareTo(other.Value7);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value8, null) != ReferenceEquals(other.Value8, null))
                return ReferenceEquals(Value8, null) ? -1 : 1;
            if (!ReferenceEquals(Value8, null) && Value8 is IComparable<T8>)
            {
                int compareValue = ((IComparable<T8>)Value8).CompareTo(other.Value8);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value9, null) != ReferenceEquals(other.Value9, null))
                return ReferenceEquals(Value9, null) ? -1 : 1;
            if (!ReferenceEquals(Value9, null) && Value9 is IComparable<T9>)
            {
                int compareValue = ((IComparable<T9>)Value9).CompareTo(other.Value9);
                if (compareValue != 0)
                    return compareValue;
            }

            if (ReferenceEquals(Value10, null) != ReferenceEquals(other.Value10, null))
                return ReferenceEquals(Value10, null) ? -1 : 1;
            if (!ReferenceEquals(Value10, null) && Value10 is IComparable<T10>)
            {
                int compareValue = ((IComparable<T10>)Value10).CompareTo(other.Value10);
                if (compareValue != 0)
                    return compareValue;
            }

            // Every slot tied, which is the same case in which Equals returns true.
            return 0;
        }

        #endregion

        #region Operators

        public override string ToString()
        {
            // Doubled braces print literal braces, and a null slot prints as nothing, so Value1 =
            // 1 with Value2 = null gives "{ 1, , " followed by the remaining slots.
            return $"{{ {Value1}, {Value2}, {Value3}, {Value4}, {Value5}, {Value6}, {Value7}, {Value8}, {Value9}, {Value10} }}";
        }

        public static bool operator ==(Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> value1, Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> value2)
        {
            // Two null references are equal. This test must come first, because value1.Equals
            // below would throw on a null value1.
            if (ReferenceEquals(value1, null) && ReferenceEquals(value2, null))
                return true;

            // Exactly one operand is null, so they are unequal.
            if (ReferenceEquals(value1, null) != ReferenceEquals(value2, null))
                return false;

            // Both operands are non-null: the result is slot-wise equality, not reference
            // identity, so two separate instances with equal slots compare equal.
            return value1.Equals(value2);
        }

        public static bool operator !=(Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> value1, Object<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> value2)
        {
            // Defined as the exact negation of ==, so it shares its null handling.
            return !(value1 == value2);
        }

        #endregion

        /// <summary>
        /// Each slot gets its type's default value: null for reference types and Nullable, zero for
        /// numeric types.
        /// </summary>
        public Object()
            : this(default(T1), default(T2), default(T3), default(T4), default(T5), default(T6), default(T7), default(T8), default(T9), default(T10))
        {
        }   

        /// <summary>
        /// Stores the arguments as given, with no check. A reference-type argument is shared with
        /// the caller, so later changes to that object affect comparisons of this instance.
        /// </summary>
        public Object(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6, T7 value7, 
                      T8 value8, T9 value9, T10 value10)
        {
			Value1 = value1;
			Value2 = value2;
			Value3 = value3;
			Value4 = value4;
			Value5 = value5;
			Value6 = value6;
			Value7 = value7;
			Value8 = value8;
			Value9 = value9;
			Value10 = value10;
        }

        /// <summary>
        /// Changing any of these fields changes the results of Equals, CompareTo and GetHashCode.
        /// An instance used as a dictionary key or kept in a sorted collection should therefore not
        /// be changed while it is stored there.
        /// </summary>
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;
        public T5 Value5;
        public T6 Value6;
        public T7 Value7;
        public T8 Value8;
        public T9 Value9;
        public T10 Value10;        
    }
}
