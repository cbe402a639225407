/*
 * Keeps the coin count in PlayerPrefs under one key and raises NumCoinsChanged after each Add.
 * CoinManager holds the one shared instance.
 */
using System;
using UnityEngine;

/// <summary>
/// The wallet: its coin count is kept in PlayerPrefs.
/// </summary>
public class BaseCoinManager
{
	private const string PP_KEY = "Coins";

	public event Action NumCoinsChanged;

	public int GetCoins()
	{
		return PlayerPrefs.GetInt(PP_KEY, 0);
	}

	public void Add(int value)
	{
		// Reads, adds and saves at once. A negative value lowers the count, and no floor at zero
		// is applied.
		PlayerPrefs.SetInt(PP_KEY, GetCoins() + value);
		PlayerPrefs.Save();
		if (NumCoinsChanged != null)
			NumCoinsChanged();
	}
}

public class CoinManager : BaseCoinManager
{
	private static readonly CoinManager instance = new CoinManager();

	public static BaseCoinManager Instance
	{
		get { return instance; }
	}
}
