/*
 * In edit mode, on enable, replaces the UI Images of this object's map children with world-space
 * SpriteRenderers under parent. It clears parent's old children, copies each Image's sprite and
 * position into a new WorldSprite object, then disables itself; with CLEAN it also destroys the
 * Images and itself.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class EditorSpawnSprites : MonoBehaviour
{
	public Transform parent;

	public bool CLEAN;

	private string GetName(string name)
	{
		string digits = string.Empty;
		foreach (char c in name)
		{
			if (char.IsNumber(c))
			{
				digits += c;
			}
		}
		// Single digits get a leading zero, e.g. Stage7 becomes WorldSprite07.
		if (digits.Length == 1)
		{
			digits = "0" + digits;
		}
		return "WorldSprite" + digits;
	}

	private void Do()
	{
		Debug.Log("--- MAP SPRITING -----");
		foreach (Transform oldSprite in parent.GetComponentsInChildren<Transform>())
		{
			// GetComponentsInChildren includes parent itself, which must survive.
			if (oldSprite != parent)
			{
				Object.DestroyImmediate(oldSprite.gameObject);
			}
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i).GetChild(0).GetChild(0);
			GameObject worldSprite = new GameObject();
			worldSprite.name = GetName(child.name);
			worldSprite.AddComponent<SpriteRenderer>().sprite = child.GetComponent<Image>().sprite;
			worldSprite.transform.SetParent(parent);
			worldSprite.transform.position = child.position;
			worldSprite.GetComponent<SpriteRenderer>().sortingOrder = -2;
			worldSprite.transform.localScale = 1.23f * Vector3.one;
			child.GetComponent<Image>().enabled = false;
			if (CLEAN)
			{
				Object.DestroyImmediate(child.GetComponent<Image>());
			}
		}
		enabled = false;
		if (CLEAN)
		{
			Object.DestroyImmediate(this);
		}
	}

	private void OnEnable()
	{
		if (!Application.isPlaying)
		{
			Do();
		}
	}
}
