using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class EditorSpawnSprites : MonoBehaviour
{
	public Transform parent;

	public bool CLEAN;

	/// <summary>
	/// Keeps only digits and pads a single digit. "Map 7" gives "WorldSprite07", and a name with no
	/// digits gives "WorldSprite".
	/// </summary>
	private string GetName(string name)
	{
		string text = string.Empty;
		char[] array = name.ToCharArray();
		foreach (char c in array)
		{
			if (char.IsNumber(c))
			{
				text += c;
			}
		}
		if (text.Length == 1)
		{
			text = "0" + text;
		}
		return "WorldSprite" + text;
	}

	private void Do()
	{
		Debug.Log("--- MAP SPRITING -----");
		// The results include parent itself, hence the check. Previous output is cleared before
		// rebuilding.
		Transform[] componentsInChildren = parent.transform.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform != parent)
			{
				Object.DestroyImmediate(transform.gameObject);
			}
		}
		for (int j = 0; j < base.transform.childCount; j++)
		{
			// Each child must have a grandchild at (0,0) carrying an Image.
			Transform child = base.transform.GetChild(j).GetChild(0).GetChild(0);
			GameObject gameObject = new GameObject();
			gameObject.name = GetName(child.name);
			gameObject.AddComponent<SpriteRenderer>().sprite = child.GetComponent<Image>().sprite;
			gameObject.transform.SetParent(parent);
			gameObject.transform.position = child.position;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = -2;
			gameObject.transform.localScale = 1.23f * Vector3.one;
			child.GetComponent<Image>().enabled = false;
			if (CLEAN)
			{
				Object.DestroyImmediate(child.GetComponent<Image>());
			}
		}
		// Runs once per enable. With CLEAN it also removes the source Images and this component.
		base.enabled = false;
		if (CLEAN)
		{
			Object.DestroyImmediate(this);
		}
	}

	private void OnEnable()
	{
		// Only in edit mode, never at play time.
		if (!Application.isPlaying)
		{
			Do();
		}
	}
}
