// Stand-in for the maker's Java compatibility layer (java.util Calendar, TimeZone, Date): the
// fields of a moment in a time zone (MONTH counts from 0, as in Java).
using System;

namespace java.util
{
	public partial class JCalendar
	{
		public const int YEAR = 1;
		public const int MONTH = 2;
		public const int DAY_OF_MONTH = 5;
		public const int HOUR_OF_DAY = 11;
		public const int MINUTE = 12;
		public const int SECOND = 13;

		private TimeZoneInfo zone_ = TimeZoneInfo.Local;
		private long millis_ = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		public static JCalendar GetInstance() { return new JCalendar(); }
		public void SetTimeZone(JTimeZone zone) { zone_ = zone.zone_; }
		public void SetTime(JDate date) { millis_ = date.GetTime(); }

		public int Get(int field)
		{
			DateTime t = TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeMilliseconds(millis_), zone_).DateTime;
			switch (field)
			{
				case YEAR: return t.Year;
				case MONTH: return t.Month - 1;
				case DAY_OF_MONTH: return t.Day;
				case HOUR_OF_DAY: return t.Hour;
				case MINUTE: return t.Minute;
				case SECOND: return t.Second;
				// Only these six fields are read here; any other field throws, although Java's
				// Calendar supports many more.
				default: throw new ArgumentException("field " + field);
			}
		}
	}

	public partial class JTimeZone
	{
		internal TimeZoneInfo zone_ = TimeZoneInfo.Local;
		public static JTimeZone GetDefault() { return new JTimeZone(); }
	}

	public partial class JDate
	{
		private long millis_ = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		public void SetTime(long millis) { millis_ = millis; }
		public long GetTime() { return millis_; }
	}
}
