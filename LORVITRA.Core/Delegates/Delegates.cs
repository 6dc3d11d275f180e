namespace LORVITRA.Delegates
{
	/// <summary>
	/// Procedures return nothing and take no, one or three arguments.
	/// </summary>
	public delegate void Procedure();
	public delegate void Procedure<T>(T value);
	public delegate void Procedure<T1, T2, T3>(T1 value1, T2 value2, T3 value3);

	/// <summary>
	/// Takes two values of the same type; ToEqualityComparer uses it as the Equals test.
	/// </summary>
	public delegate bool BinaryPredicate<T>(T value1, T value2);

	/// <summary>
	/// Functions returning TReturn; the return type comes first.
	/// </summary>
	public delegate TReturn Function<TReturn>();
	public delegate TReturn Function<TReturn, T1>(T1 p1);
	public delegate TReturn Function<TReturn, T1, T2>(T1 p1, T2 p2);
	public delegate TReturn Function<TReturn, T1, T2, T3>(T1 p1, T2 p2, T3 p3);
	public delegate TReturn Function<TReturn, T1, T2, T3, T4>(T1 p1, T2 p2, T3 p3, T4 p4);
	public delegate TReturn Function<TReturn, T1, T2, T3, T4, T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
	public delegate TReturn Function<TReturn, T1, T2, T3, T4, T5, T6>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6);
	public delegate TReturn Function<TReturn, T1, T2, T3, T4, T5, T6, T7>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7);
	/// <summary>
	/// Eight arguments is the widest form, matching the largest Memoize overload.
	/// </summary>
	public delegate TReturn Function<TReturn, T1, T2, T3, T4, T5, T6, T7, T8>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7, T8 p8);
}
