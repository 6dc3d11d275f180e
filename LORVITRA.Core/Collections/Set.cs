/*
 * Implements a generic set that can also stand for the complement of a finite list: _Values holds
 * the members, or, when _IsComplement is set, the values left out, and membership is the stored
 * test flipped by that flag. Union, intersection, difference and exclusive-or branch on the two
 * operands' flags and build new sets from clones or empty sets, leaving both operands unchanged.
 * Add, Remove and Clear change this instance and then raise Changed. Operators check for null and
 * forward to those methods. Counting, copying and enumerating need a finite list and throw when
 * the set is complemented.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;

namespace LORVITRA.Collections
{
	/// <summary>
	/// State is written through ISerializable as three named entries; Changed is not among them, so
	/// a deserialized set starts with no handlers.
	/// </summary>
	[Serializable]
	public sealed class Set<T> : ICollection<T>, ICloneable, ISerializable
	{
		#region Fields

		/// <summary>
		/// Each member is stored as both key and value, so the value is the instance first added;
		/// Map uses this to hand back that stored instance for any equal value.
		/// </summary>
		private Dictionary<T, T> _Values;
		/// <summary>
		/// When true the set means every value not in _Values, so _Values {1, 2} with this flag set
		/// is all values except 1 and 2.
		/// </summary>
		private bool _IsComplement;
		/// <summary>
		/// Decides equality for _Values and for GetHashCode; CreateEmptySet and CloneTo pass it on,
		/// so result sets compare values the same way as this one.
		/// </summary>
		private IEqualityComparer<T> _Comparer;

		#endregion

		#region Constructors

		public Set()
			: this(EqualityComparer<T>.Default)
		{ }
		public Set(IEqualityComparer<T> comparer)
		{
			// Checked before any field is set, so no set ever holds a null comparer.
			if (comparer == null)
				throw new ArgumentNullException("comparer");

			this._Comparer = comparer;
			this._Values = new Dictionary<T, T>(this._Comparer);
			this._IsComplement = false;
		}
		/// <summary>
		/// Values go through Add, so a null element throws and duplicates are kept once.
		/// </summary>
		public Set(params T[] values)
			: this()
		{
			if (values == null)
				throw new ArgumentNullException("values");

			this.Add(values);
		}
		public Set(IEqualityComparer<T> comparer, params T[] values)
			: this(comparer)
		{
			if (values == null)
				throw new ArgumentNullException("values");

			this.Add(values);
		}
		/// <summary>
		/// A null enumerable is rejected by Add after the empty set has been built.
		/// </summary>
		public Set(IEnumerable<T> enumerable)
			: this()
		{
			this.Add(enumerable);
		}
		public Set(IEnumerable<T> enumerable, IEqualityComparer<T> comparer)
			: this(comparer)
		{
			this.Add(enumerable);
		}
		/// <summary>
		/// Reads back the three entries under the same names GetObjectData writes; renaming one
		/// side alone breaks deserialization.
		/// </summary>
		private Set(SerializationInfo info, StreamingContext context)
		{
			 this._IsComplement = info.GetBoolean("_IsComplement");
			 this._Comparer = (IEqualityComparer<T>)info.GetValue("_Comparer", typeof(IEqualityComparer<T>));
			 this._Values = (Dictionary<T,T>)info.GetValue("_Values", typeof(Dictionary<T,T>));
		}

		#endregion

		#region Events
		/// <summary>
		/// Raised by Clear, Add and the Remove overloads after they change this instance; the set
		/// operations return new sets and do not raise it here.
		/// </summary>
		public event EventHandler Changed;
		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get { return false; }
		}
		public bool IsReadOnly
		{
			get { return false; }
		}
		/// <summary>
		/// A complemented set has no finite list of members, so copying throws. The range checks
		/// run only when there is something to copy: 3 values at arrayIndex 2 need an upper bound
		/// of at least 2 + 3 - 1 = 4.
		/// </summary>
		public void CopyTo(T[] array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (this._IsComplement)
				throw new System.InvalidOperationException(CollectionsResources.Set_CannotCopyValuesOfComplementedSet);
			if (this.Count > 0)
			{
				if (arrayIndex < array.GetLowerBound(0) || arrayIndex > array.GetUpperBound(0))
					throw new ArgumentOutOfRangeException("index");
				if (arrayIndex + this._Values.Count - 1 > array.GetUpperBound(0))
					throw new ArgumentOutOfRangeException("index");
			}
			this._Values.Keys.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Returns the set itself, and IsSynchronized is false: the set takes no locks of its own.
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// The stored values of a complement are the excluded ones, so enumerating them as members
		/// is refused.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			if (this._IsComplement)
				throw new System.InvalidOperationException(CollectionsResources.Set_CannotEnumerateComplementedSet);
			return new SetEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			if (this._IsComplement)
				throw new System.InvalidOperationException(CollectionsResources.Set_CannotEnumerateComplementedSet);
			return new SetEnumerator(this);
		}

		#region SetEnumerator Inner Class
		/// <summary>
		/// Wraps the dictionary's struct enumerator and yields keys. The field must stay
		/// non-readonly, because MoveNext mutates the struct and on a readonly field it would act
		/// on a copy and never advance. Changing the set while enumerating makes the dictionary
		/// enumerator throw.
		/// </summary>
		private class SetEnumerator : IEnumerator<T>, IEnumerator
		{
			private Set<T> _Set;
			private Dictionary<T,T>.Enumerator _Enumerator;

			public SetEnumerator(Set<T> set)
			{
				_Set = set;
				_Enumerator = _Set._Values.GetEnumerator();
			}
			T IEnumerator<T>.Current  { get { return _Enumerator.Current.Key; } }
			void IDisposable.Dispose() { }
			object IEnumerator.Current { get { return _Enumerator.Current.Key; } }
			bool IEnumerator.MoveNext() { return _Enumerator.MoveNext(); }
			/// <summary>
			/// Takes a fresh enumerator from the same set, so a reset enumeration sees the set's
			/// current contents.
			/// </summary>
			void IEnumerator.Reset() { _Enumerator.Dispose(); _Enumerator = _Set._Values.GetEnumerator(); }
		}
		#endregion

		#endregion

		#region SetOperations Member
		/// <summary>
		/// One branch per pair of complement flags; each builds a new set.
		/// </summary>
		private Set<T> InternalIntersection(Set<T> otherSet)
		{
			Set<T> newSet = null;

			// A * B
			if (!this._IsComplement && !otherSet._IsComplement)
			{
				// Keeps this set's members that otherSet contains: {1,2,3} * {2,3,4} gives {2,3}.
				newSet = this.CreateEmptySet();
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					if (otherSet.Contains(pair.Key))
					{
						if (!newSet._Values.ContainsKey(pair.Key))
							newSet._Values.Add(pair.Key, pair.Key);
					}
				}
			}

			// A * ~B = A - B
			if (!this._IsComplement && otherSet._IsComplement)
			{
				// Starts from this set's members and drops the values otherSet excludes: {1,2,3} *
				// ~{2} gives {1,3}.
				newSet = this.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
					newSet._Values.Remove(pair.Key);
			}

			// ~A * B = B - A;
			// Which is a simple difference :)
			if (this._IsComplement && !otherSet._IsComplement)
			{
				// Swaps the operands so the previous branch does the work, then MapTo(this)
				// rebuilds the result using this set as the source of stored instances.
				newSet = otherSet.InternalIntersection(this).MapTo(this);
			}

			// ~A * ~B = ~(A + B)
			// It's essentially Mr Demorgans Rationalization
			if (this._IsComplement && otherSet._IsComplement)
			{
				// The clone keeps the complement flag, and adding otherSet's exclusions widens the
				// list: ~{1} * ~{2} gives ~{1,2}.
				newSet = this.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (!newSet._Values.ContainsKey(pair.Key))
						newSet._Values.Add(pair.Key, pair.Key);
				}
			}

			return newSet;
		}

		/// <summary>
		/// Works only on the two stored lists; the flags decide just whether the result is
		/// complemented.
		/// </summary>
		private Set<T> InternalExclusiveOr(Set<T> otherSet)
		{
			Set<T> newSet = null;

			// A XOR B = (A | B) - (A * B)
			if (this._IsComplement == otherSet._IsComplement)
			{
				// Equal flags give the plain symmetric difference of the stored lists, because two
				// complements cancel: ~{1,2} ^ ~{2,3} gives {1,3}.
				newSet = CreateEmptySet();
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					if (!otherSet._Values.ContainsKey(pair.Key))
					{
						if (!newSet._Values.ContainsKey(pair.Key))
							newSet._Values.Add(pair.Key, pair.Key);
					}
				}
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (!this._Values.ContainsKey(pair.Key))
					{
						if (!newSet._Values.ContainsKey(pair.Key))
							newSet._Values.Add(pair.Key, pair.Key);
					}
				}

			}
			else // A ^ ~B = (A | ~B) - (A * ~B)
			{
				// Mixed flags give the same symmetric difference, complemented: {1,2} ^ ~{2,3}
				// gives ~{1,3}, since 1 lies in both operands and 3 in neither.
				newSet = CreateEmptySet();
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					if (!otherSet._Values.ContainsKey(pair.Key))
						newSet._Values.Add(pair.Key, pair.Key);
				}

				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (!this._Values.ContainsKey(pair.Key))
					{
						if (!newSet._Values.ContainsKey(pair.Key))
							newSet._Values.Add(pair.Key, pair.Key);
					}
				}
				newSet._IsComplement = true;
			}
			return newSet;
		}

		/// <summary>
		/// One branch per pair of complement flags; only the mixed and both-complement branches
		/// pass through MapTo(this).
		/// </summary>
		private Set<T> InternalUnion(Set<T> otherSet)
		{
			Set<T> newSet = null;

			// A + B
			if (!_IsComplement && !otherSet._IsComplement)
			{
				// {1,2} + {2,3} gives {1,2,3}.
				newSet = this.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (!newSet._Values.ContainsKey(pair.Key))
						newSet._Values.Add(pair.Key, pair.Key);
				}
			}

			// A + ~B = ~(B - A)
			if (!_IsComplement && otherSet._IsComplement)
			{			
				// Starts from otherSet's exclusion list and removes this set's members from it:
				// {1} + ~{1,2} gives ~{2}.
				newSet = otherSet.Clone();
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					newSet._Values.Remove(pair.Key);
				}

				// This is just a basic canonicalization function
				// it's just ensuring that correct value types are 
				// copied
				
				newSet = newSet.MapTo(this);
			}

			// ~A + ~B = ~(A * B)
			if (_IsComplement && otherSet._IsComplement)
			{
				// Keeps only the values both operands exclude: ~{1,2} + ~{2,3} gives ~{2}.
				newSet = otherSet.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (!this._Values.ContainsKey(pair.Key))
						newSet._Values.Remove(pair.Key);
				}
				newSet = newSet.MapTo(this);
			}

			// ~A + B = ~(A - B)
			if (_IsComplement && !otherSet._IsComplement)
			{
				// ~{1,2} + {2} gives ~{1}.
				newSet = this.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					newSet._Values.Remove(pair.Key);
				}
			}
			return newSet;
		}

		/// <summary>
		/// Unlike the other operations, the four flag cases form one else-if chain.
		/// </summary>
		private Set<T> InternalDifference(Set<T> otherSet)
		{
			Set<T> newSet = null;

			// A - B
			if (!_IsComplement && !otherSet._IsComplement)
			{
				// {1,2,3} - {2} gives {1,3}.
				newSet = this.Clone();
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
					newSet._Values.Remove(pair.Key);
			}

				// A - ~B = A * B
			else if (!_IsComplement && otherSet._IsComplement)
			{
				// Keeps only the members that otherSet excludes: {1,2,3} - ~{2} gives {2}.
				newSet = Clone();
				foreach (KeyValuePair<T, T> pair in this._Values)
				{
					if (!otherSet._Values.ContainsKey(pair.Key))
						newSet._Values.Remove(pair.Key);
				}
			}
				// ~A - ~B = B - A
			else if (_IsComplement && otherSet._IsComplement)
			{
				// ~{1} - ~{1,2} gives {2}: the flag is cleared on the clone before this set's
				// exclusions are removed, and MapTo keeps that cleared flag.
				newSet = otherSet.Clone();
				newSet._IsComplement = false;
				foreach (KeyValuePair<T, T> pair in this._Values)
					newSet._Values.Remove(pair.Key);
				newSet = newSet.MapTo(this);
			}
				// ~A - B = ~(A + B)
			else if (_IsComplement && !otherSet._IsComplement)
			{
				// ~{1} - {2} gives ~{1,2}: the flag is set first, so the adds below extend the
				// exclusion list directly.
				newSet = otherSet.Clone();
				newSet._IsComplement = true;
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					if (!newSet._Values.ContainsKey(pair.Key))
						newSet._Values.Add(pair.Key, pair.Key);
				}
				newSet = newSet.MapTo(this);
			}
			return newSet;
		}

		/// <summary>
		/// The clone keeps the same stored values with the flag flipped, so {1} becomes ~{1}.
		/// </summary>
		private Set<T> InternalComplement()
		{
			Set<T> newSet = this.Clone();
			newSet._IsComplement = !_IsComplement;
			return newSet;
		}
		#endregion

		#region Object Overrides
		public int Count
		{
			get
			{
				// For a complement the stored count is of excluded values, not members, so it
				// throws.
				if (_IsComplement)
					throw new System.InvalidOperationException(CollectionsResources.Set_CannotCountComplementedSet);
				return this._Values.Count;
			}
		}
		public bool IsComplement { get { return _IsComplement; } }
		public bool IsEmpty
		{
			get
			{
				// A complement is reported as not empty without counting, so IsEmpty, unlike
				// Count, does not throw.
				if (_IsComplement)
					return false;
				return _Values.Count == 0;
			}
		}
		/// <summary>
		/// Writes ~ before a complemented set and then its stored values, which for a complement
		/// are the excluded ones; separators and delimiters come from CollectionsResources.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			if (_IsComplement)
				builder.Append('~');
			builder.Append(CollectionsResources.SetToStringStart);
			bool firstItem = true;
			foreach (KeyValuePair<T, T> pair in _Values)
			{
				if (!firstItem)
					builder.Append(CollectionsResources.SetToStringItemSeparator);
				firstItem = false;
				builder.Append(pair.Key.ToString());
			}
			// The spacing entry is appended only when at least one item was written.
			if (!firstItem)
				builder.Append(CollectionsResources.SetToStringItemSeparatorSpacing);
			builder.Append(CollectionsResources.SetToStringEnd);
			return builder.ToString();
		}

		/// <summary>
		/// Public, so callers can raise Changed themselves after editing the set in some other way.
		/// </summary>
		public void OnChanged(EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}

		public void OnChanged()
		{
			this.OnChanged(EventArgs.Empty);
		}

		public override bool Equals(object obj)
		{
			// A non-set object becomes null through as, and Equals(Set<T>) returns false for null.
			Set<T> otherSet = obj as Set<T>;
			if (obj == null)
				return false;
			return this.Equals(otherSet);
		}

		/// <summary>
		/// Reads Count, so it throws for a complemented set; CopyTo is skipped for an empty array.
		/// </summary>
		public T[] ToArray()
		{
			T[] array = new T[Count];
			if (array.Length > 0)
			{
				this.CopyTo(array, 0);
			}
			return array;
		}

		public override int GetHashCode()
		{
			// Combines values with XOR so that the enumeration order of the dictionary does not
			// change the hash. Values are hashed by the comparer, and the comparer itself is left
			// out, as Equals compares membership only.
			int hash = _IsComplement.GetHashCode();
			foreach (KeyValuePair<T, T> pair in _Values)
			{
				hash ^= _Comparer.GetHashCode(pair.Key);
			}
			return hash;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Resets to the plain empty set, so a cleared complement no longer stands for all values.
		/// </summary>
		public void Clear()
		{
			_Values.Clear();
			_IsComplement = false;
			this.OnChanged();
		}

		/// <summary>
		/// Checks every value before adding any, so one null leaves the set unchanged.
		/// </summary>
		public Set<T> Add(params T[] values)
		{
			if (values == null)
				throw new ArgumentNullException("values");
			// Check that all the values are not null
			foreach (T value in values)
			{
				if (value == null)
					throw new ArgumentNullException("values[]");
			}
			return this.Add((IEnumerable<T>)values);
		}

		public Set<T> Add(IEnumerable<T> enumerable)
		{
			if (enumerable == null)
				throw new ArgumentNullException("enumerable");

			// Check each value is not null, then add it
			foreach (T value in enumerable)
			{
				// Here the check happens while adding, so a null after some values leaves those
				// values added and Changed is not raised.
				if (value == null)
					throw new ArgumentNullException("enumerable[]");

				// On a complement, adding a value means no longer excluding it, so it leaves the
				// exclusion list; on a plain set it is inserted once.
				if (_IsComplement)
				{
					if (this._Values.ContainsKey(value))
						this._Values.Remove(value);
				}
				else
				{
					if (!this._Values.ContainsKey(value))
						this._Values.Add(value, value);
				}
			}
			this.OnChanged();
			return this;
		}

		public Set<T> Remove(params T[] values)
		{
			if (values == null)
				throw new ArgumentNullException("values");
			// Check that all the values are not null
			foreach (T value in values)
			{
				if (value == null)
					throw new ArgumentNullException("values[]");
			}
			return this.Remove((IEnumerable<T>)values);
		}

		public Set<T> Remove(IEnumerable<T> enumerable)
		{
			if (enumerable == null)
				throw new ArgumentNullException("enumerable");

			foreach (T value in enumerable)
			{
				// The mirror of Add: a complement gains an exclusion, a plain set loses the
				// member.
				if (_IsComplement)
				{
					if (!this._Values.ContainsKey(value))
						this._Values.Add(value, value);
				}
				else
				{
					if (this._Values.ContainsKey(value))
						this._Values.Remove(value);
				}
			}
			this.OnChanged();
			return this;
		}

		/// <summary>
		/// Changes this instance and returns it, unlike Difference, which returns a new set.
		/// </summary>
		public Set<T> Remove(Set<T> set)
		{
			if (set == null)
				throw new ArgumentNullException("set");

			// A complemented argument has no finite list of members, so the result of Difference
			// is adopted instead: removing ~{2} from {1,2,3} leaves {2}.
			if (set._IsComplement)
			{
				Set<T> newSet = this.Difference(set);
				_Values = newSet._Values;
				_IsComplement = newSet._IsComplement;
			}
			else
			{
				foreach (KeyValuePair<T, T> pair in set._Values)
				{
					if (_IsComplement)
					{
						if (!this._Values.ContainsKey(pair.Key))
							this._Values.Add(pair.Key, pair.Key);
					}
					else
					{
						if (this._Values.ContainsKey(pair.Key))
							this._Values.Remove(pair.Key);
					}
				}
			}
			this.OnChanged();
			return this;
		}

		/// <summary>
		/// Builds a copy whose stored values are replaced by the instances otherSet stores for
		/// them. The flag is copied only after Add, because Add on a complemented set would remove
		/// instead of insert. The copy uses this set's comparer.
		/// </summary>
		public Set<T> MapTo(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			Set<T> newSet = this.CreateEmptySet();
			T[] baseArray = new T[_Values.Count];
			if (this._Values.Count > 0)
			{
				int i = 0;
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					baseArray[i++] = otherSet.Map(pair.Key);
				}
			}
			newSet.Add(baseArray);
			newSet._IsComplement = this._IsComplement;
			return newSet;
		}

		/// <summary>
		/// Returns the instance stored here that equals value under the comparer, or value itself;
		/// with StringComparer.OrdinalIgnoreCase and "Abc" stored, Map("ABC") returns "Abc". It
		/// ignores the complement flag.
		/// </summary>
		public T Map(T value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			if (this._Values.ContainsKey(value))
				return this._Values[value];
			return value;
		}

		public bool Contains(T item)
		{
			if (item == null)
				throw new ArgumentNullException("value");
			// Stored presence differing from the flag means membership: 5 stored in a plain set is
			// a member, 5 stored in a complement is excluded.
			return (this._Values.ContainsKey(item) != _IsComplement);
		}


		/// <summary>
		/// Subset test: true when every member of otherSet is a member of this set.
		/// </summary>
		public bool Contains(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");

			if (otherSet._IsComplement)
			{
				// If this is not a complement and otherSet is, then result
				// will always be false;
				if (!this._IsComplement)
					return false;
				// Both complemented: everything this set excludes must also be excluded by
				// otherSet, so ~{1} contains ~{1,2} but not ~{2}.
				foreach (KeyValuePair<T, T> pair in _Values)
				{
					if (!otherSet._Values.ContainsKey(pair.Key))
						return false;
				}
			}
			else
			{
				// otherSet plain: each of its members is looked up with the same flipped test that
				// Contains(T) uses.
				foreach (KeyValuePair<T, T> pair in otherSet._Values)
				{
					if (this._Values.ContainsKey(pair.Key) == this._IsComplement)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The named operations check for null and return new sets from the internal methods.
		/// </summary>
		public Set<T> Intersect(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			return this.InternalIntersection(otherSet);
		}

		public Set<T> Union(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			return this.InternalUnion(otherSet);
		}

		public Set<T> ExclusiveOr(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			return this.InternalExclusiveOr(otherSet);
		}

		public Set<T> Difference(Set<T> otherSet)
		{
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			return this.InternalDifference(otherSet);
		}

		public Set<T> Complement()
		{
			return this.InternalComplement();
		}

		/// <summary>
		/// Returns a new array of the stored members; refused for a complement, whose stored values
		/// are the excluded ones.
		/// </summary>
		public T[] GetValues()
		{
			if (this._IsComplement)
				throw new System.InvalidOperationException(CollectionsResources.Set_CannotGetValuesOfComplementedSet);
			T[] buffer = new T[_Values.Count];
			int index = 0;
			foreach (KeyValuePair<T, T> pair in this._Values)
				buffer[index++] = pair.Key;
			return buffer;
		}
		public bool Equals(Set<T> otherSet)
		{
			// If otherSet is a null reference, the results are false;
			if (object.ReferenceEquals(otherSet, null))
				return false;
			// If thisSet and otherSet are the same, return true
			if (object.ReferenceEquals(this, otherSet))
				return true;
			// If they are of a different type ( isComplement), the results are false;
			if (this._IsComplement != otherSet._IsComplement)
				return false;
			// Where both sets are the same, compare their complements
			if (this._IsComplement)
				return this.Complement().Equals(otherSet.Complement());
			// Backtrack down this method, if the counts are incorrect.
			if (this._Values.Count != otherSet._Values.Count)
				return false;
			// Each side is looked up in the other's dictionary, so each lookup uses that
			// dictionary's comparer.
			foreach (KeyValuePair<T, T> pair in this._Values)
			{
				if (!otherSet._Values.ContainsKey(pair.Key))
					return false;
			}
			foreach (KeyValuePair<T, T> pair in otherSet._Values)
			{
				if (!this._Values.ContainsKey(pair.Key))
					return false;
			}
			return true;
		}
		
		#endregion

		#region Operator Overloads
		/// <summary>
		/// &amp; forwards to this operator, | to +, / to -, ! to Complement and ^ to ExclusiveOr.
		/// </summary>
		public static Set<T> operator *(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw  new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA.InternalIntersection(setB);
		}

		public static Set<T> operator &(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA * setB;
		}

		public static Set<T> operator +(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA.InternalUnion(setB);
		}

		public static Set<T> operator |(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA + setB;
		}

		public static Set<T> operator -(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA.InternalDifference(setB);
		}

		public static Set<T> operator /(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			return setA - setB;
		}

		public static Set<T> operator !(Set<T> set)
		{
			if (set == null)
				throw new ArgumentNullException("set");

			return set.Complement();
		}

		/// <summary>
		/// Two null references are equal; a null left operand against a set is not, and otherwise
		/// Equals(Set&lt;T&gt;) decides, which returns false for a null right operand.
		/// </summary>
		public static bool operator ==(Set<T> setA, Set<T> setB)
		{
			if (object.ReferenceEquals(setA, null))
			{
				if (object.ReferenceEquals(setB, null))
					return true;
				return false;
			}
			return setA.Equals(setB);
		}

		public static bool operator !=(Set<T> setA, Set<T> setB)
		{
			if (object.ReferenceEquals(setA, null))
			{
				if (object.ReferenceEquals(setB, null))
					return false;
				return true;
			}
			return !setA.Equals(setB);
		}

		/// <summary>
		/// Proper subset: {1} &lt; {1,2} since 2 &gt; 1; a plain setA inside a complemented setB
		/// counts as smaller; with both complemented setB must exclude fewer values, so ~{1,2} &lt;
		/// ~{1}.
		/// </summary>
		public static bool operator <(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			// intersection comparison is invalid, return false 
			if (!setB.IsComplement && setA.IsComplement)
				return false;

			// If the Set B does not contain A, don't waste time and return false
			if (!setB.Contains(setA))
				return false;

			// Normal Comparison where Equality fails
			if (!setB.IsComplement && !setA.IsComplement)
				return setB._Values.Count > setA._Values.Count;

			// Where set B is a complement and set A is not
			if (setB.IsComplement && !setA.IsComplement)
				return true;

			// Both are Complemented
			return setB._Values.Count < setA._Values.Count;
		}

		/// <summary>
		/// Subset including equality, decided by containment alone.
		/// </summary>
		public static bool operator <=(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			// Default comparison
			return setB.Contains(setA);
		}

		/// <summary>
		/// Mirror of &lt;, with the operands swapped.
		/// </summary>
		public static bool operator >(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			// intersection comparison is invalid, return false 
			if (!setA.IsComplement && setB.IsComplement)
				return false;

			// If the Set A does not contain B, don't waste time and return false
			if (!setA.Contains(setB))
				return false;

			// Normal Comparison where Equality fails
			if (!setA.IsComplement && !setB.IsComplement)
				return setA._Values.Count > setB._Values.Count;

			// Where set A is a complement and set B is not
			if (setA.IsComplement && !setB.IsComplement)
				return true;

			// Both are Complemented
			return setA._Values.Count < setB._Values.Count;
		}

		public static bool operator >=(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");

			if (setB == null)
				throw new ArgumentNullException("setB");

			// Default comparison
			return setA.Contains(setB);
		}

		/// <summary>
		/// Changes a clone, so set and its Changed handlers are untouched; the clone starts with no
		/// handlers.
		/// </summary>
		public static Set<T> operator +(Set<T> set, T value)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (value == null)
				throw new ArgumentNullException("value");
			Set<T> newSet = set.Clone();
			newSet.Add(value);
			return newSet;
		}

		public static Set<T> operator |(Set<T> set, T value)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (value == null)
				throw new ArgumentNullException("value");
			return set + value;
		}

		public static Set<T> operator -(Set<T> set, T value)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (value == null)
				throw new ArgumentNullException("value");

			Set<T> newSet = set.Clone();
			newSet.Remove(value);
			return newSet;
		}

		/// <summary>
		/// Same result as the - operator with a value.
		/// </summary>
		public static Set<T> operator /(Set<T> set, T value)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (value == null)
				throw new ArgumentNullException("value");
			Set<T> newSet = set.Clone();
			newSet.Remove(value);
			return newSet;
		}

		/// <summary>
		/// Value membership; the set overload below tests containment.
		/// </summary>
		public static bool operator %(Set<T> set, T value)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (value == null)
				throw new ArgumentNullException("value");
			return set.Contains(value);
		}

		public static bool operator %(Set<T> set, Set<T> otherSet)
		{
			if (set == null)
				throw new ArgumentNullException("set");
			if (otherSet == null)
				throw new ArgumentNullException("otherSet");
			return set.Contains(otherSet);
		}

		public static Set<T> operator ^(Set<T> setA, Set<T> setB)
		{
			if (setA == null)
				throw new ArgumentNullException("setA");
			if (setB == null)
				throw new ArgumentNullException("setB");
			return setA.ExclusiveOr(setB);
		}

		#endregion

		#region Cloning
		public Set<T> Clone()
		{
			return this.Clone(false);
		}

		/// <summary>
		/// A shallow clone copies the dictionary, so storage is separate but element instances are
		/// shared. A deep clone calls Clone on each ICloneable element and keeps the others as they
		/// are.
		/// </summary>
		public Set<T> Clone(bool deepClone)
		{
			Set<T> result = this.CreateEmptySet();
			this.CloneTo(result, deepClone);
			return result;
		}
		private void CloneTo(Set<T> clone, bool deepClone)
		{
			clone._IsComplement = this._IsComplement;
			clone._Comparer = this._Comparer;
			if (deepClone)
			{
				foreach (KeyValuePair<T,T> pair in this._Values)
				{
					T value = pair.Key;
					ICloneable cl = value as ICloneable;
					if (cl != null)
						value = (T)cl.Clone();
					clone._Values.Add(value, value);
				}
			}
			else
				clone._Values = new Dictionary<T,T>(this._Values, _Comparer);
		}
		#endregion

		#region ICollection<T> Members

		/// <summary>
		/// Goes through Add(params T[]), so a null throws and Changed is raised.
		/// </summary>
		void ICollection<T>.Add(T value)
		{
			this.Add(value);
		}

		/// <summary>
		/// Detects a removal by comparing Count before and after, so it throws for a complemented
		/// set; removing 2 from {1,2} drops Count from 2 to 1 and returns true.
		/// </summary>
		bool ICollection<T>.Remove(T value)
		{
			int previousCount = this.Count;
			this.Remove(value);
			return (this.Count < previousCount);
		}

		#endregion

		#region ICloneable Members
		object ICloneable.Clone()
		{
			return this.Clone(false);
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// The entry names must match those read by the private deserialization constructor.
		/// </summary>
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags= System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_IsComplement", _IsComplement);
			info.AddValue("_Comparer", _Comparer);
			info.AddValue("_Values", _Values);
		}

		/// <summary>
		/// Every clone and result set starts here: plain, empty and using this set's comparer.
		/// </summary>
		private Set<T> CreateEmptySet()
		{
			return new Set<T>(_Comparer);
		}
		#endregion
	}
}
