using System.Globalization;

namespace Welrinor
{
	public static class WelrinorStringLib
	{
		/// <summary>
		/// 1234567 gives "1,234,567" with separators and "1234567" without.
		/// </summary>
		public static string getNumberString(long value, bool useSeparators)
		{
			return value.ToString(useSeparators ? "N0" : "D", CultureInfo.InvariantCulture);
		}
	}
}
