using System;

namespace LORVITRA
{
	/// <summary>
	/// Small arithmetic helpers
	/// </summary>
	public static class MathEx
	{
		/// <summary>
		/// Returns value limited to the range min..max
		/// </summary>
		public static Int32 Clip(Int32 min, Int32 value, Int32 max)
		{
			return Math.Max(min, Math.Min(value, max));
		}

		/// <summary>
		/// Returns value limited to the range min..max
		/// </summary>
		public static Single Clip(Single min, Single value, Single max)
		{
			return Math.Max(min, Math.Min(value, max));
		}

		/// <summary>
		/// Returns the value that lies the given fraction of the way from start to end, rounded
		/// </summary>
		public static Int32 Interpolate(Int32 start, Int32 end, Double fraction)
		{
			return Convert.ToInt32(Interpolate((Double)start, (Double)end, fraction));
		}

		/// <summary>
		/// Returns the value that lies the given fraction of the way from start to end
		/// </summary>
		public static Double Interpolate(Double start, Double end, Double fraction)
		{
			return start + (end - start) * fraction;
		}
	}
}
