namespace LORVITRA.GenericTypes {
    using System;

    /// <summary>
    /// The field rules of the nine-field Structure, shared by the shorter ones: a null field sorts
    /// before a non-null one, and a field that is not IComparable<T> is not compared or hashed.
    /// </summary>
    internal static class StructureField {
        /// <summary>
        /// Compare&lt;string&gt;(null, "a") gives -1 and ("a", null) gives 1; CompareTo is reached
        /// only with both sides non-null, so it never receives null.
        /// </summary>
        internal static int Compare<T>(T value, T other) {
            if( object.ReferenceEquals(value, null) != object.ReferenceEquals(other, null) ) {
                return (!object.ReferenceEquals(value, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(value, null) && (value is IComparable<T>) ) {
                return ((IComparable<T>)value).CompareTo(other);
            }
            // Zero here means both are null, or both are non-null values that are not
            // IComparable<T>; callers treat that as a tie and move on to the next field.
            return 0;
        }

        internal static int HashCode<T>(T value) {
            // Giving 0 for null and non-comparable values keeps equal records hashing alike, since
            // Compare ignores the same values.
            return (value is IComparable<T>) ? value.GetHashCode() : 0;
        }
    }

    /// <summary>
    /// 2-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2> : IComparable<Structure<T1, T2>> {
        /// <summary>
        /// Assignment copies the record; the public fields are mutable, so editing one while the
        /// record is a key or in a sorted collection changes its hash and order.
        /// </summary>
        public T1 Value1;
        public T2 Value2;

        /// <summary>
        /// default(Structure&lt;T1, T2&gt;) skips this constructor and leaves both fields at their
        /// default values.
        /// </summary>
        public Structure(T1 value1, T2 value2) {
            Value1 = value1;
            Value2 = value2;
        }

        public bool Equals(Structure<T1, T2> other) {
            // Equality is defined by ordering, so the two cannot disagree; a field whose CompareTo
            // returns 0 for distinct values makes the records equal.
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            // Null, a boxed record of another arity, or one with other type arguments fails the
            // type test and gives false.
            return obj is Structure<T1, T2> && Equals((Structure<T1, T2>)obj);
        }

        public override int GetHashCode() {
            // XOR is symmetric, so with int fields (1, 2) and (2, 1) both records hash to 3 even
            // though they differ.
            return StructureField.HashCode(Value1) ^ StructureField.HashCode(Value2);
        }

        public int CompareTo(Structure<T1, T2> other) {
            // Value2 is consulted only when Value1 ties; the first nonzero result is returned as
            // is, not clamped to -1 or 1.
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            return result;
        }
    }

    /// <summary>
    /// 3-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3> : IComparable<Structure<T1, T2, T3>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;

        public Structure(T1 value1, T2 value2, T3 value3) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
        }

        public bool Equals(Structure<T1, T2, T3> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3> && Equals((Structure<T1, T2, T3>)obj);
        }

        public override int GetHashCode() {
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3);
        }

        /// <summary>
        /// Each check runs only while result is still 0, so a later field never overrides an
        /// earlier difference.
        /// </summary>
        public int CompareTo(Structure<T1, T2, T3> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            return result;
        }
    }

    /// <summary>
    /// 4-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3, T4> : IComparable<Structure<T1, T2, T3, T4>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
        }

        public bool Equals(Structure<T1, T2, T3, T4> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4> && Equals((Structure<T1, T2, T3, T4>)obj);
        }

        public override int GetHashCode() {
            // Equal hashes in two fields cancel: int fields (7, 7, 1, 2) hash like (0, 0, 1, 2),
            // both giving 3.
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3)
                ^ StructureField.HashCode(Value4);
        }

        /// <summary>
        /// Only the sign of the result carries meaning, since it comes straight from a field's
        /// CompareTo or from the null rule.
        /// </summary>
        public int CompareTo(Structure<T1, T2, T3, T4> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value4, other.Value4);
            }
            return result;
        }
    }

    /// <summary>
    /// 5-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3, T4, T5> : IComparable<Structure<T1, T2, T3, T4, T5>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;
        public T5 Value5;

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
        }

        public bool Equals(Structure<T1, T2, T3, T4, T5> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4, T5> && Equals((Structure<T1, T2, T3, T4, T5>)obj);
        }

        public override int GetHashCode() {
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3)
                ^ StructureField.HashCode(Value4)
                ^ StructureField.HashCode(Value5);
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value4, other.Value4);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value5, other.Value5);
            }
            return result;
        }
    }

    /// <summary>
    /// 6-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3, T4, T5, T6> : IComparable<Structure<T1, T2, T3, T4, T5, T6>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;
        public T5 Value5;
        public T6 Value6;

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
            Value6 = value6;
        }

        public bool Equals(Structure<T1, T2, T3, T4, T5, T6> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4, T5, T6> && Equals((Structure<T1, T2, T3, T4, T5, T6>)obj);
        }

        public override int GetHashCode() {
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3)
                ^ StructureField.HashCode(Value4)
                ^ StructureField.HashCode(Value5)
                ^ StructureField.HashCode(Value6);
        }

        /// <summary>
        /// Records that tie on the first five fields are ordered by Value6 alone.
        /// </summary>
        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value4, other.Value4);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value5, other.Value5);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value6, other.Value6);
            }
            return result;
        }
    }

    /// <summary>
    /// 7-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3, T4, T5, T6, T7> : IComparable<Structure<T1, T2, T3, T4, T5, T6, T7>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;
        public T5 Value5;
        public T6 Value6;
        public T7 Value7;

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6, T7 value7) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
            Value6 = value6;
            Value7 = value7;
        }

        public bool Equals(Structure<T1, T2, T3, T4, T5, T6, T7> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4, T5, T6, T7> && Equals((Structure<T1, T2, T3, T4, T5, T6, T7>)obj);
        }

        public override int GetHashCode() {
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3)
                ^ StructureField.HashCode(Value4)
                ^ StructureField.HashCode(Value5)
                ^ StructureField.HashCode(Value6)
                ^ StructureField.HashCode(Value7);
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6, T7> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value4, other.Value4);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value5, other.Value5);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value6, other.Value6);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value7, other.Value7);
            }
            return result;
        }
    }

    /// <summary>
    /// 8-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2, T3, T4, T5, T6, T7, T8> : IComparable<Structure<T1, T2, T3, T4, T5, T6, T7, T8>> {
        public T1 Value1;
        public T2 Value2;
        public T3 Value3;
        public T4 Value4;
        public T5 Value5;
        public T6 Value6;
        public T7 Value7;
        public T8 Value8;

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6, T7 value7, T8 value8) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
            Value6 = value6;
            Value7 = value7;
            Value8 = value8;
        }

        public bool Equals(Structure<T1, T2, T3, T4, T5, T6, T7, T8> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4, T5, T6, T7, T8> && Equals((Structure<T1, T2, T3, T4, T5, T6, T7, T8>)obj);
        }

        public override int GetHashCode() {
            return StructureField.HashCode(Value1)
                ^ StructureField.HashCode(Value2)
                ^ StructureField.HashCode(Value3)
                ^ StructureField.HashCode(Value4)
                ^ StructureField.HashCode(Value5)
                ^ StructureField.HashCode(Value6)
                ^ StructureField.HashCode(Value7)
                ^ StructureField.HashCode(Value8);
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6, T7, T8> other) {
            int result = StructureField.Compare(Value1, other.Value1);
            if( 0 == result ) {
                result = StructureField.Compare(Value2, other.Value2);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value3, other.Value3);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value4, other.Value4);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value5, other.Value5);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value6, other.Value6);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value7, other.Value7);
            }
            if( 0 == result ) {
                result = StructureField.Compare(Value8, other.Value8);
            }
            return result;
        }
    }
}
