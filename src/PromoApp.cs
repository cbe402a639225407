using System;

/// <summary>
/// One of the studio's games that the cross-promotion shows.
/// </summary>
[Serializable]
public class PromoApp
{
	public string name;
	public string description;
	public string package;
	public string[] interstitialUrls;
}
