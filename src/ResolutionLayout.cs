/*
 * On enable, in edit mode too, sets a layout group's spacing and anchored position. Both are
 * interpolated between min and max values using WelrinorUILib's resolution factor.
 */
using UnityEngine;
using UnityEngine.UI;
using Welrinor;

[ExecuteInEditMode]
public class ResolutionLayout : MonoBehaviour
{
	[SerializeField]
	private bool isGridLayout;
	[SerializeField]
	private Vector3 minPosition;
	[SerializeField]
	private Vector3 maxPosition;
	[SerializeField]
	private Vector2 minSpacing;
	[SerializeField]
	private Vector2 maxSpacing;
	[SerializeField]
	private LayoutGroup layoutGroup;
	[SerializeField]
	private float threshold = 0.74f;

	void OnEnable () {
		Check();
	}
	
	void Check()
	{
		// isGridLayout must match the group's real type, because the cast throws otherwise.
		// Non-grid groups use only the x of minSpacing and maxSpacing.
		if (isGridLayout)
		{
			((GridLayoutGroup)layoutGroup).spacing = Vector2.Lerp(minSpacing, maxSpacing, WelrinorUILib.GetMyLerpResolution(false));
		}
		else
		{
			((HorizontalOrVerticalLayoutGroup)layoutGroup).spacing = Mathf.Lerp(minSpacing.x, maxSpacing.x, WelrinorUILib.GetMyLerpResolution(false));
		}
		
		// The z values of minPosition and maxPosition are dropped by the Vector2 lerp.
		layoutGroup.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp( minPosition, maxPosition, WelrinorUILib.GetMyLerpResolution(false));
	}
}
