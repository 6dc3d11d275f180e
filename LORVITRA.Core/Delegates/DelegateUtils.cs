/*
 * Builds adapters and combinators around delegates: predicates are negated or joined, comparers
 * and equality comparers are reversed or built from delegates, a teardown delegate becomes an
 * IDisposable, and functions of up to eight arguments get a result cache. Each public method
 * checks its argument for null, then returns either a closure or one of the private nested
 * classes. Those classes keep the given delegate or comparer in a field and forward every call to
 * it. The memoizing wrappers keep their cache in captured locals, so each returned delegate has
 * its own cache that lives as long as the delegate.
 */
using System;
using System.Collections.Generic;
using LORVITRA.GenericTypes;

namespace LORVITRA.Delegates
{
	public static class DelegateUtils
	{
		private class InvertComparer<T> : IComparer<T>
		{
			private IComparer<T> _Comparer;

			public InvertComparer (IComparer<T> comparer)
			{
				_Comparer = comparer;
			}

			int IComparer<T>.Compare (T x, T y)
			{
				// Negating reverses the order: a result of -1 (x before y) becomes 1, so a sort
				// using this comparer yields descending order.
				return - _Comparer.Compare (x, y);
			}
		}

		private class InvertEqualityComparer<T> : IEqualityComparer<T>
		{
			private IEqualityComparer<T> _EqualityComparer;

			public InvertEqualityComparer (IEqualityComparer<T> equalityComparer)
			{
				_EqualityComparer = equalityComparer;
			}

			/// <summary>
			/// Reports two values equal exactly when the wrapped comparer says they differ, while
			/// GetHashCode below passes the wrapped hash through unchanged.
			/// </summary>
			bool IEqualityComparer<T>.Equals (T x, T y)
			{
				return ! _EqualityComparer.Equals (x, y);
			}
			
			int IEqualityComparer<T>.GetHashCode (T obj)
			{
				return _EqualityComparer.GetHashCode (obj);
			}
		}

		private class ComparisonComparer<T> : IComparer<T>
		{
			private Comparison<T> _Comparison;

			public ComparisonComparer (Comparison<T> comparison)
			{
				_Comparison = comparison;
			}

			int IComparer<T>.Compare (T x, T y)
			{
				return _Comparison (x, y);
			}
		}

		/// <summary>
		/// Equality comes from the predicate, but hash codes come from
		/// EqualityComparer&lt;T&gt;.Default. A Dictionary or HashSet using this comparer checks
		/// those hash codes before it calls the predicate.
		/// </summary>
		private class PredicateEqualityComparer<T> : IEqualityComparer<T>
		{
			private BinaryPredicate<T> _Predicate;

			public PredicateEqualityComparer (BinaryPredicate<T> predicate)
			{
				_Predicate = predicate;
			}

			bool IEqualityComparer<T>.Equals (T x, T y)
			{
				return _Predicate (x, y);
			}
			
			int IEqualityComparer<T>.GetHashCode (T obj)
			{
				return EqualityComparer<T>.Default.GetHashCode (obj);
			}
		}

		private class DelegateBasedDisposable : IDisposable
		{
			private Procedure _TearDown;

			public DelegateBasedDisposable (Procedure tearDown)
			{
				// Also checked in ToDisposable, so the object cannot be built with a null delegate
				// by either route.
				if (object.ReferenceEquals (null, tearDown))
				{
					throw new ArgumentNullException ("tearDown");
				}
				_TearDown = tearDown;
			}

			/// <summary>
			/// Runs the teardown on every call, so disposing twice runs it twice.
			/// </summary>
			public void Dispose ()
			{
				_TearDown ();
			}
		}

		public static Predicate<T> Not<T> (Predicate<T> predicate)
		{
			// Same result as Invert; only the name differs.
			return DelegateUtils.Invert (predicate);
		}

		public static Predicate<T> Invert<T> (Predicate<T> predicate)
		{
			if (predicate == null)
			{
				throw new ArgumentNullException ("predicate");
			}
			// The lambda captures the given predicate and negates its answer on each call, so a
			// predicate that returns true for 5 yields one that returns false for 5.
			return (T value) => (! predicate (value));
		}

		public static IComparer<T> Invert<T> (IComparer<T> comparer)
		{
			if (comparer == null)
			{
				throw new ArgumentNullException ("comparer");
			}
			return new InvertComparer<T> (comparer);
		}

		public static IEqualityComparer<T> Invert<T> (IEqualityComparer<T> equalityComparer)
		{
			if (equalityComparer == null)
			{
				throw new ArgumentNullException ("equalityComparer");
			}
			return new InvertEqualityComparer<T> (equalityComparer);
		}

		public static IComparer<T> ToComparer<T> (Comparison<T> comparison)
		{
			if (comparison == null)
			{
				throw new ArgumentNullException ("comparison");
			}
			return new ComparisonComparer<T> (comparison);
		}

		public static IEqualityComparer<T> ToEqualityComparer<T> (BinaryPredicate<T> predicate)
		{
			if (predicate == null)
			{
				throw new ArgumentNullException ("predicate");
			}
			return new PredicateEqualityComparer<T> (predicate);
		}

		public static IDisposable ToDisposable (Procedure tearDown)
		{
			if (object.ReferenceEquals (null, tearDown))
			{
				throw new ArgumentNullException ("tearDown");
			}
			return new DelegateBasedDisposable (tearDown);
		}

		public static Converter<TInput, TOutput> ToConverter<TInput, TOutput> (Function<TOutput, TInput> function)
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Function lists its result type first, so Function<TOutput, TInput> maps a TInput to
			// a TOutput. The anonymous method calls it and exposes the call through the Converter
			// delegate type.
			return delegate (TInput value) {
				return function (value);
			};
		}

		public static Function<TOutput, TInput> ToFunction<TInput, TOutput> (Converter<TInput, TOutput> converter)
		{
			if (converter == null)
			{
				throw new ArgumentNullException ("converter");
			}
			// Reverse of ToConverter: the converter is wrapped so callers expecting a Function,
			// result type first, can use it.
			return delegate (TInput value) {
				return converter (value);
			};
		}

		/// <summary>
		/// Empty input yields a predicate that always returns true, as no condition fails, and a
		/// single predicate is returned as the same instance, not wrapped.
		/// </summary>
		public static Predicate<T> And<T> (params Predicate<T>[] predicates)
		{
			if (predicates == null)
			{
				throw new ArgumentNullException ("predicates");
			}
			if (predicates.Length == 0)
			{
				return (T x) => true;
			}
			else if (predicates.Length == 1)
			{
				// Returned even if the single element is null, as elements are never checked.
				return predicates [0];
			}
			// The closure holds the predicates array itself, so later changes by a caller who
			// passed an array directly show up in later calls. Predicates run in array order and
			// stop at the first false: with (a, b, c) where b fails, c is never called.
			return delegate(T value) {
				foreach (Predicate<T> predicate in predicates)
				{
					if (! predicate (value))
					{
						return false;
					}
				}
				return true;
			};
		}

		public static Predicate<T> Or<T> (params Predicate<T>[] predicates)
		{
			if (predicates == null)
			{
				throw new ArgumentNullException ("predicates");
			}
			// Empty input yields a predicate that always returns false, as no condition holds; a
			// single predicate is returned as the same instance.
			if (predicates.Length == 0)
			{
				return (T x) => false;
			}
			else if (predicates.Length == 1)
			{
				return predicates [0];
			}
			// Runs predicates in array order and stops at the first true, so later predicates are
			// skipped once one matches.
			return delegate(T value) {
				foreach (Predicate<T> predicate in predicates)
				{
					if (predicate (value))
					{
						return true;
					}
				}
				return false;
			};
		}

		public static Function<TReturn> Memoize<TReturn> (Function<TReturn> function)
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// A separate flag is needed because default(TReturn) may also be a real result, so
			// returnValue alone cannot show whether the function ran.
			bool hasBeenCalled = false;
			TReturn returnValue = default(TReturn);
			
			return delegate() {
				if (! hasBeenCalled)
				{
					// The flag is set only after the call returns, so if the function throws,
					// nothing is remembered and the next call tries again.
					returnValue = function ();
					hasBeenCalled = true;
				}
				return returnValue;
			};
		}

		public static Function<TReturn, T1> Memoize<TReturn, T1> (
			Function<TReturn, T1> function)
			where T1 : IComparable<T1>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Captured by the returned delegate, so every result stays in this dictionary for the
			// delegate's lifetime, and entries are never removed.
			Dictionary<T1, TReturn> cache = new Dictionary<T1, TReturn> ();
			
			return delegate (T1 p1) {
				TReturn returnValue = default(TReturn);
				// TryGetValue tells a stored null or default result apart from a missing key, so
				// such results are cached too. A null p1 makes the dictionary throw
				// ArgumentNullException.
				if (cache.TryGetValue (p1, out returnValue))
				{
					return returnValue;
				}
				// Storing only after the function returns means a throwing call leaves no entry.
				returnValue = function (p1);
				cache [p1] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2> Memoize<TReturn, T1, T2> (Function<TReturn, T1, T2> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// The arguments are packed into one Structure value used as the key, so whether a
			// repeat call hits the cache depends on how Structure compares and hashes its fields.
			// For example, calling with (1, "a") twice runs the function once and returns the
			// stored value the second time.
			Dictionary<Structure<T1,T2>, TReturn> cache = new Dictionary<Structure<T1,T2>, TReturn> ();
			
			return delegate (T1 p1, T2 p2) {
				TReturn returnValue = default(TReturn);
				Structure<T1,T2> parameters = new Structure<T1, T2> (p1, p2);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3> Memoize<TReturn, T1, T2, T3> 
			(Function<TReturn, T1, T2, T3> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with three arguments packed into the key.
			Dictionary<Structure<T1, T2, T3>, TReturn> cache = 
				new Dictionary<Structure<T1, T2, T3>, TReturn> ();
			
			return delegate (T1 p1, T2 p2, T3 p3) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3> parameters = new Structure<T1, T2, T3> (p1, p2, p3);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				// As in the smaller overloads, the function's result is stored only after it
				// returns, so an exception caches nothing.
				returnValue = function (p1, p2, p3);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3, T4> Memoize
			<TReturn, T1, T2, T3, T4> (Function<TReturn, T1, T2, T3, T4> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
			where T4 : IComparable<T4>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with four arguments packed into the key.
			Dictionary<Structure<T1, T2, T3, T4>, TReturn> cache =
				new Dictionary<Structure<T1, T2, T3, T4>, TReturn> ();
			
			return delegate (T1 p1, T2 p2, T3 p3, T4 p4) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3, T4> parameters =
					new Structure<T1, T2, T3, T4> (p1, p2, p3, p4);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2, p3, p4);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3, T4, T5> Memoize
			<TReturn, T1, T2, T3, T4, T5> (Function<TReturn, T1, T2, T3, T4, T5> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
			where T4 : IComparable<T4>
			where T5 : IComparable<T5>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with five arguments packed into the key.
			Dictionary<Structure<T1, T2, T3, T4, T5>, TReturn> cache = 
				new Dictionary<Structure<T1, T2, T3, T4, T5>, TReturn> ();
			
			return delegate (T1 p1, T2 p2, T3 p3, T4 p4, T5 p5) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3, T4, T5> parameters =
					new Structure<T1, T2, T3, T4, T5> (p1, p2, p3, p4, p5);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2, p3, p4, p5);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3, T4, T5, T6> Memoize
			<TReturn, T1, T2, T3, T4, T5, T6> (
				Function<TReturn, T1, T2, T3, T4, T5, T6> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
			where T4 : IComparable<T4>
			where T5 : IComparable<T5>
			where T6 : IComparable<T6>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with six arguments packed into the key.
			Dictionary<Structure<T1, T2, T3, T4, T5, T6>, TReturn> cache = 
				new Dictionary<Structure<T1, T2, T3, T4, T5, T6>, TReturn> ();
			
			return delegate (
				T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3, T4, T5, T6> parameters =
					new Structure<T1, T2, T3, T4, T5, T6> (p1, p2, p3, p4, p5, p6);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2, p3, p4, p5, p6);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3, T4, T5, T6, T7> Memoize
			<TReturn, T1, T2, T3, T4, T5, T6, T7> (
				Function<TReturn, T1, T2, T3, T4, T5, T6, T7> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
			where T4 : IComparable<T4>
			where T5 : IComparable<T5>
			where T6 : IComparable<T6>
			where T7 : IComparable<T7>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with seven arguments packed into the key.
			Dictionary<Structure<T1, T2, T3, T4, T5, T6, T7>, TReturn> cache = 
				new Dictionary<Structure<T1, T2, T3, T4, T5, T6, T7>, TReturn> ();
			
			return delegate (
				T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3, T4, T5, T6, T7> parameters =
					new Structure<T1, T2, T3, T4, T5, T6, T7> (p1, p2, p3, p4, p5, p6, p7);
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2, p3, p4, p5, p6, p7);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}

		public static Function<TReturn, T1, T2, T3, T4, T5, T6, T7, T8> Memoize
			<TReturn, T1, T2, T3, T4, T5, T6, T7, T8> (
				Function<TReturn, T1, T2, T3, T4, T5, T6, T7, T8> function)
			where T1 : IComparable<T1>
			where T2 : IComparable<T2>
			where T3 : IComparable<T3>
			where T4 : IComparable<T4>
			where T5 : IComparable<T5>
			where T6 : IComparable<T6>
			where T7 : IComparable<T7>
			where T8 : IComparable<T8>
		{
			if (function == null)
			{
				throw new ArgumentNullException ("function");
			}
			// Same scheme as the two-argument overload, with eight arguments packed into the key.
			Dictionary<Structure<T1, T2, T3, T4, T5, T6, T7, T8>, TReturn> cache = 
				new Dictionary<Structure<T1, T2, T3, T4, T5, T6, T7, T8>, TReturn> ();
			
			return delegate (
				T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7, T8 p8) {
				TReturn returnValue = default(TReturn);
				Structure<T1, T2, T3, T4, T5, T6, T7, T8> parameters =
					new Structure<T1, T2, T3, T4, T5, T6, T7, T8> (p1, p2, p3, p4, p5, p6, p7, p8);
				// A hit returns the stored value without calling the function, so any side effects
				// of the function happen only on the first call for each distinct argument set.
				if (cache.TryGetValue (parameters, out returnValue))
				{
					return returnValue;
				}
				returnValue = function (p1, p2, p3, p4, p5, p6, p7, p8);
				cache [parameters] = returnValue;
				return returnValue;
			};
		}
	}
}
