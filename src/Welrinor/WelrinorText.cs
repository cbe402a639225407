using TMPro;
using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// Sets the text of the TextMeshProUGUI on its object.
	/// </summary>
	public class WelrinorText : MonoBehaviour
	{
		private TextMeshProUGUI textPro;

		protected void Awake()
		{
			textPro = GetComponent<TextMeshProUGUI>();
		}

		public void Set(string value)
		{
			if (textPro == null)
				Awake();
			if (textPro != null)
				textPro.text = value;
		}
	}
}
