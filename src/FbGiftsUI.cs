using UnityEngine;

/// <summary>
/// The Facebook gifts panel, made from its prefab by FbGiftButton.
/// </summary>
public class FbGiftsUI : MonoBehaviour
{
	public Animation giftButtonAnimator;
}
