using Welrinor;
using TMPro;
using UnityEngine;

/// <summary>
/// The flying coin counter: shows "+N".
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class CoinsUI : MonoBehaviour
{
	public TextMeshProUGUI text;

	public void Set(int value)
	{
		text.text = "+" + WelrinorStringLib.getNumberString(value, true);
	}
}
