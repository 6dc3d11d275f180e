/*
 * Bundles nine values of independent types in a mutable value type that can be tested for
 * equality, hashed and ordered. Equals, GetHashCode and CompareTo work field by field from Value1
 * to Value9. Equals and CompareTo first compare whether each field is null; beyond that, all three
 * methods only look at fields whose runtime value implements IComparable<T> for its own type. A
 * null field matches another null and sorts before any value. The == and != operators and
 * Equals(object) all route to the typed Equals.
 */
namespace LORVITRA.GenericTypes {
    using System;

    public struct Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> : IComparable<Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9>> {
        /// <summary>
        /// The fields are public and writable. In a default instance every field holds its type's
        /// default, so reference-type fields start null, and Equals and CompareTo treat null as a
        /// value of its own.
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

        public Structure(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6, T7 value7, T8 value8, T9 value9) {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
            Value6 = value6;
            Value7 = value7;
            Value8 = value8;
            Value9 = value9;
        }

        #region IEquatable<T> Members

        /// <summary>
        /// Returns false at the first field that differs and true when all nine agree. Fields
        /// differ when exactly one side is null, or when both have values and the left one is an
        /// IComparable&lt;T&gt; that returns nonzero. Example: two instances that differ only in
        /// Value9, 1 versus 2 as ints, pass eight fields and fail on the ninth.
        /// </summary>
        public bool Equals(Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> other) {
            // ReferenceEquals boxes the field. For a non-nullable value type the box is never
            // null, so this test matters only for reference types and for Nullable<T> without a
            // value.
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value1, null) ) {
                // A non-null value that does not implement IComparable<T1> passes unchecked, so
                // instances that differ only in such fields compare equal.
                if( (Value1 is IComparable<T1>) && ((IComparable<T1>)Value1).CompareTo(other.Value1) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value2, null) != object.ReferenceEquals(other.Value2, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                if( (Value2 is IComparable<T2>) && ((IComparable<T2>)Value2).CompareTo(other.Value2) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value3, null) != object.ReferenceEquals(other.Value3, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                if( (Value3 is IComparable<T3>) && ((IComparable<T3>)Value3).CompareTo(other.Value3) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value4, null) != object.ReferenceEquals(other.Value4, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                if( (Value4 is IComparable<T4>) && ((IComparable<T4>)Value4).CompareTo(other.Value4) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value5, null) != object.ReferenceEquals(other.Value5, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value5, null) ) {
                if( (Value5 is IComparable<T5>) && ((IComparable<T5>)Value5).CompareTo(other.Value5) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value6, null) != object.ReferenceEquals(other.Value6, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value6, null) ) {
                if( (Value6 is IComparable<T6>) && ((IComparable<T6>)Value6).CompareTo(other.Value6) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value7, null) != object.ReferenceEquals(other.Value7, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value7, null) ) {
                if( (Value7 is IComparable<T7>) && ((IComparable<T7>)Value7).CompareTo(other.Value7) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value8, null) != object.ReferenceEquals(other.Value8, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value8, null) ) {
                if( (Value8 is IComparable<T8>) && ((IComparable<T8>)Value8).CompareTo(other.Value8) != 0 ) {
                    return false;
                }
            }

            if( object.ReferenceEquals(Value9, null) != object.ReferenceEquals(other.Value9, null) ) {
                return false;
            }
            if( !object.ReferenceEquals(Value9, null) ) {
                if( (Value9 is IComparable<T9>) && ((IComparable<T9>)Value9).CompareTo(other.Value9) != 0 ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null argument or one of another type fails the is test and gives false without a cast
        /// being attempted.
        /// </summary>
        public override bool Equals(object obj) {
            return obj is Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> && Equals((Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9>)obj);
        }

        /// <summary>
        /// XORs the hash codes of the compared fields. The is test is false for null, so null
        /// fields are skipped without calling GetHashCode on them.
        /// </summary>
        public override int GetHashCode() {
            int result = 0;

            // Only fields that Equals compares, the IComparable<T> ones, are hashed, so two equal
            // structures hash alike.
            if( Value1 is IComparable<T1> ) {
                // XOR ignores which field a hash comes from: ints 1 and 2 in Value1 and Value2
                // hash like 2 and 1 swapped, both giving 3, and equal hashes cancel, as 7 ^ 7 = 0;
                // Equals still tells such instances apart.
                result ^= Value1.GetHashCode();
            }
            if( Value2 is IComparable<T2> ) {
                result ^= Value2.GetHashCode();
            }
            if( Value3 is IComparable<T3> ) {
                result ^= Value3.GetHashCode();
            }
            if( Value4 is IComparable<T4> ) {
                result ^= Value4.GetHashCode();
            }
            if( Value5 is IComparable<T5> ) {
                result ^= Value5.GetHashCode();
            }
            if( Value6 is IComparable<T6> ) {
                result ^= Value6.GetHashCode();
            }
            if( Value7 is IComparable<T7> ) {
                result ^= Value7.GetHashCode();
            }
            if( Value8 is IComparable<T8> ) {
                result ^= Value8.GetHashCode();
            }
            if( Value9 is IComparable<T9> ) {
                result ^= Value9.GetHashCode();
            }

            return result;
        }

        #endregion

        #region IComparable<T> Members

        /// <summary>
        /// Orders lexicographically: the first field that decides settles the result, and later
        /// fields are read only on a tie. Example: { null, ... } against { "a", ... } returns -1 at
        /// Value1, whatever follows.
        /// </summary>
        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> other) {
            int result;

            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                // The side with a value sorts after the side with null: a non-null value here
                // gives 1, a null here gives -1.
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
            // Fields where both sides are null, and fields whose value lacks IComparable<T1>, fall
            // through to the next field as a tie.
            if( !object.ReferenceEquals(Value1, null) && (Value1 is IComparable<T1>) ) {
                result = ((IComparable<T1>)Value1).CompareTo(other.Value1);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value2, null) != object.ReferenceEquals(other.Value2, null) ) {
                return (!object.ReferenceEquals(Value2, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value2, null) && (Value2 is IComparable<T2>) ) {
                result = ((IComparable<T2>)Value2).CompareTo(other.Value2);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value3, null) != object.ReferenceEquals(other.Value3, null) ) {
                return (!object.ReferenceEquals(Value3, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value3, null) && (Value3 is IComparable<T3>) ) {
                result = ((IComparable<T3>)Value3).CompareTo(other.Value3);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value4, null) != object.ReferenceEquals(other.Value4, null) ) {
                return (!object.ReferenceEquals(Value4, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value4, null) && (Value4 is IComparable<T4>) ) {
                result = ((IComparable<T4>)Value4).CompareTo(other.Value4);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value5, null) != object.ReferenceEquals(other.Value5, null) ) {
                return (!object.ReferenceEquals(Value5, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value5, null) && (Value5 is IComparable<T5>) ) {
                result = ((IComparable<T5>)Value5).CompareTo(other.Value5);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value6, null) != object.ReferenceEquals(other.Value6, null) ) {
                return (!object.ReferenceEquals(Value6, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value6, null) && (Value6 is IComparable<T6>) ) {
                result = ((IComparable<T6>)Value6).CompareTo(other.Value6);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value7, null) != object.ReferenceEquals(other.Value7, null) ) {
                return (!object.ReferenceEquals(Value7, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value7, null) && (Value7 is IComparable<T7>) ) {
                result = ((IComparable<T7>)Value7).CompareTo(other.Value7);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value8, null) != object.ReferenceEquals(other.Value8, null) ) {
                return (!object.ReferenceEquals(Value8, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value8, null) && (Value8 is IComparable<T8>) ) {
                result = ((IComparable<T8>)Value8).CompareTo(other.Value8);
                if( 0 != result ) {
                    return result;
                }
            }

            if( object.ReferenceEquals(Value9, null) != object.ReferenceEquals(other.Value9, null) ) {
                return (!object.ReferenceEquals(Value9, null) ? 1 : -1);
            }
            if( !object.ReferenceEquals(Value9, null) && (Value9 is IComparable<T9>) ) {
                result = ((IComparable<T9>)Value9).CompareTo(other.Value9);
                if( 0 != result ) {
                    return result;
                }
            }

            // Every field tied or was skipped.
            return 0;
        }

        #endregion

        /// <summary>
        /// The doubled braces print literal braces. Nine ints 1 to 9 give "{ 1, 2, 3, 4, 5, 6, 7,
        /// 8, 9 }", and string.Format renders a null field as empty text.
        /// </summary>
        public override string ToString() {
            return string.Format("{{ {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} }}", Value1, Value2, Value3, Value4, Value5, Value6, Value7, Value8, Value9);
        }

        /// <summary>
        /// Uses the typed Equals, so the same null and IComparable&lt;T&gt; rules apply, and != is
        /// its exact negation.
        /// </summary>
        public static bool operator ==(Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> value1, Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> value2) {
            return value1.Equals(value2);
        }

        public static bool operator !=(Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> value1, Structure<T1, T2, T3, T4, T5, T6, T7, T8, T9> value2) {
            return !(value1 == value2);
        }
    }
}
