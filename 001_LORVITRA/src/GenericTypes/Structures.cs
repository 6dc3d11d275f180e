namespace LORVITRA.GenericTypes {
    using System;

    /// <summary>
    /// 2-field value record with the same equality and ordering rules as the nine-field Structure.
    /// </summary>
    public struct Structure<T1, T2> : IComparable<Structure<T1, T2>> {
        public T1 Value1;
        public T2 Value2;

        public Structure(T1 value1, T2 value2) {
            Value1 = value1;
            Value2 = value2;
        }

        public bool Equals(Structure<T1, T2> other) {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj) {
            return obj is Structure<T1, T2> && Equals((Structure<T1, T2>)obj);
        }

        public override int GetHashCode() {
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                result ^= Value4.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3, T4> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                result ^= Value4.GetHashCode();
            }
            if( !object.ReferenceEquals(Value5, null) ) {
                result ^= Value5.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                result ^= Value4.GetHashCode();
            }
            if( !object.ReferenceEquals(Value5, null) ) {
                result ^= Value5.GetHashCode();
            }
            if( !object.ReferenceEquals(Value6, null) ) {
                result ^= Value6.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                result ^= Value4.GetHashCode();
            }
            if( !object.ReferenceEquals(Value5, null) ) {
                result ^= Value5.GetHashCode();
            }
            if( !object.ReferenceEquals(Value6, null) ) {
                result ^= Value6.GetHashCode();
            }
            if( !object.ReferenceEquals(Value7, null) ) {
                result ^= Value7.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6, T7> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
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
            int result = 0;
            if( !object.ReferenceEquals(Value1, null) ) {
                result ^= Value1.GetHashCode();
            }
            if( !object.ReferenceEquals(Value2, null) ) {
                result ^= Value2.GetHashCode();
            }
            if( !object.ReferenceEquals(Value3, null) ) {
                result ^= Value3.GetHashCode();
            }
            if( !object.ReferenceEquals(Value4, null) ) {
                result ^= Value4.GetHashCode();
            }
            if( !object.ReferenceEquals(Value5, null) ) {
                result ^= Value5.GetHashCode();
            }
            if( !object.ReferenceEquals(Value6, null) ) {
                result ^= Value6.GetHashCode();
            }
            if( !object.ReferenceEquals(Value7, null) ) {
                result ^= Value7.GetHashCode();
            }
            if( !object.ReferenceEquals(Value8, null) ) {
                result ^= Value8.GetHashCode();
            }
            return result;
        }

        public int CompareTo(Structure<T1, T2, T3, T4, T5, T6, T7, T8> other) {
            int result;
            if( object.ReferenceEquals(Value1, null) != object.ReferenceEquals(other.Value1, null) ) {
                return (!object.ReferenceEquals(Value1, null) ? 1 : -1);
            }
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
            return 0;
        }
    }
}
