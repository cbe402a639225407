/*
 * Deprecated Facebook gift button: it animates while there are pending app requests and, when
 * clicked, opens the gifts panel, creating it from Resources on first use.
 */
using System;
using Welrinor;
using SA.Common.Pattern;
using UnityEngine;

[Obsolete("fb gifts are deprecated")]
public class FbGiftButton : WelrinorButtonInteractable
{
    public Transform parent;

    private string resourceName = "FbGiftsUI";

    private FbGiftsUI fbGiftUI;

    private void Start()
    {
        GetComponent<Animation>().enabled = Singleton<SPFacebook>.Instance.AppRequests.Count > 0;
    }

    protected override void OnClick()
    {
        base.OnClick();
        if (fbGiftUI == null)
        {
            GameObject obj = UnityEngine.Object.Instantiate(Resources.Load(resourceName)) as GameObject;
            obj.transform.SetParent(parent, worldPositionStays: false);
            obj.name = resourceName;
            // Held inactive until giftButtonAnimator is set, so the activation below happens with
            // that reference in place.
            obj.SetActive(false);
            fbGiftUI = obj.GetComponent<FbGiftsUI>();
            fbGiftUI.giftButtonAnimator = GetComponent<Animation>();
        }
        fbGiftUI.gameObject.SetActive(true);
    }
}
