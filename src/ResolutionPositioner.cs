/*
 * On enable, in edit mode too, sets the anchored position by interpolating from ipadPos to
 * iphonePos. A resolution factor of 0 gives ipadPos and 1 gives iphonePos.
 */
using UnityEngine;
using Welrinor;

[ExecuteInEditMode]
public class ResolutionPositioner : MonoBehaviour
{
    [SerializeField]
    private Vector2 iphonePos;
    [SerializeField]
    private Vector2 ipadPos;

    private RectTransform element;

    void Awake()
    {
        if (element == null)
        {
           element = GetComponent<RectTransform>();
        }
    }

    void OnEnable ()
    {		
			Check();
    }

    void Check()
    {
		element.anchoredPosition = Vector2.Lerp(ipadPos, iphonePos, WelrinorUILib.GetMyLerpResolution(false));
    }
}
