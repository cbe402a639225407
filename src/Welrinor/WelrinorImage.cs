using UnityEngine;
using UnityEngine.UI;

namespace Welrinor
{
	/// <summary>
	/// Sets the sprite of the Image on its object.
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class WelrinorImage : MonoBehaviour
	{
		public void Set(Sprite sprite)
		{
			GetComponent<Image>().sprite = sprite;
		}
	}
}
