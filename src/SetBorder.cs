/*
 * Insets this RectTransform from its parent by border on every side, or only at the top when
 * setHeaderOnly is set.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class SetBorder : MonoBehaviour {

	RectTransform rt;
	public float border = 100;
	public bool setHeaderOnly;
	private bool triggerRefresh;
	
	// Use this for initialization
	void Awake () {
		
		rt = GetComponent<RectTransform>();
	}
	
	void OnRectTransformDimensionsChange()
	{
		QueueRefresh();	
	}
	
	void OnEnable()
	{
		QueueRefresh();	
	}
	
	public void SetNewBorder(float val)
	{
		border = val;
		QueueRefresh();
	}

	public void QueueRefresh()
	{
		// Refreshes are only flagged here and applied in the next Update. Several triggers in one
		// frame, such as size changes and SetNewBorder, therefore cause a single write.
		triggerRefresh = true;
	}
	
	void Update()
	{
		if (triggerRefresh)
		{
			triggerRefresh = false;
			
			if ( setHeaderOnly)
			{
				rt.offsetMax = new Vector2( 0f, -border);
				rt.offsetMin = new Vector2( 0f, 0f);
			}
			else
			{
				rt.offsetMax = new Vector2(-border, -border);
				rt.offsetMin = new Vector2(border, border);
			}
		}
	}
}
