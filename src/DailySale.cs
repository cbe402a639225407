/*
 * Keeps a list of sales and picks, for one type, the active sale with the highest percent. A sale
 * is active from start up to, but not including, end, in UTC.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The known sales and the largest one running of a kind.
/// </summary>
public static class DailySale
{
	public class SaleInfo
	{
		public enum Type
		{
			IN_APP_BONUS
		}

		public Type type;
		public int percent;
		public DateTime start;
		public DateTime end;

		public bool IsActive()
		{
			DateTime now = DateTime.UtcNow;
			return start <= now && now < end;
		}

		public TimeSpan TimeRemaining()
		{
			return end - DateTime.UtcNow;
		}
	}

	public static List<SaleInfo> sales = new List<SaleInfo>();

	public static SaleInfo GetLargestSale(SaleInfo.Type type)
	{
		SaleInfo largest = null;
		foreach (SaleInfo sale in sales)
		{
			// The test is strict >, so on equal percents the sale listed first wins.
			if (sale.type == type && sale.IsActive() && (largest == null || sale.percent > largest.percent))
				largest = sale;
		}
		return largest;
	}
}
