using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// Converts a date to a Unix timestamp: seconds since 1970-01-01 UTC.
	/// </summary>
	public static class TimeUtil
	{
		private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static double dateTimeToTimestamp(DateTime dateTime)
		{
			return (dateTime.ToUniversalTime() - epoch).TotalSeconds;
		}
	}
}
