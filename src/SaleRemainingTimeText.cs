/*
 * Each frame shows the time left on the largest in-app bonus sale, which is picked at enable. The
 * parent Image shows only while that sale is active; otherwise the text is cleared and the Image
 * hidden.
 */
using Welrinor;
using UnityEngine;
using UnityEngine.UI;

public class SaleRemainingTimeText : WelrinorText
{
	private DailySale.SaleInfo topSale;
	private Image parentImage;

	private void OnEnable ()
	{
		topSale = DailySale.GetLargestSale(DailySale.SaleInfo.Type.IN_APP_BONUS);
		parentImage = GetComponentInParent<Image>();
	}
	
	private void Update () {
		if (topSale != null && topSale.IsActive())
		{
			Set( topSale.TimeRemaining().ToWelrinorStringDual() );
			parentImage.enabled = true;
		}
		else
		{
			Set(string.Empty);
			parentImage.enabled = false;
		}

	}
}
