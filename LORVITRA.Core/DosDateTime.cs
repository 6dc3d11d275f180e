using System;

namespace LORVITRA
{
	/// <summary>
	/// A point in time as the two 16 bit words MS-DOS uses: Date holds the year since 1980, the
	/// month and the day, Time holds the hours, minutes and seconds divided by two.
	/// </summary>
	public struct DosDateTime
	{
		private UInt16 _Date;
		private UInt16 _Time;

		public DosDateTime(DateTime dateTime)
		{
			_Date = (UInt16)(((dateTime.Year - 1980) << 9) | (dateTime.Month << 5) | dateTime.Day);
			_Time = (UInt16)((dateTime.Hour << 11) | (dateTime.Minute << 5) | (dateTime.Second / 2));
		}

		public UInt16 Date
		{
			get
			{
				return _Date;
			}
		}

		public UInt16 Time
		{
			get
			{
				return _Time;
			}
		}
	}
}
