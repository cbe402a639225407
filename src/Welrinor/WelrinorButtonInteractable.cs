/*
 * Binds the Button's onClick to the overridable OnClick in Awake. FireClick invokes onClick, so a
 * click from code reaches OnClick and every other listener once Awake has run. The Button is
 * looked up once and cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Welrinor
{
	/// <summary>
	/// The Button's click runs OnClick; FireClick clicks it from code.
	/// </summary>
	[RequireComponent(typeof(Button))]
	public class WelrinorButtonInteractable : MonoBehaviour
	{
		private Button button;

		private Button Button
		{
			get
			{
				if (button == null)
					button = GetComponent<Button>();
				return button;
			}
		}

		public bool IsInteractable
		{
			get { return isActiveAndEnabled && Button.interactable; }
		}

		protected void Awake()
		{
			Button.onClick.AddListener(OnClick);
		}

		protected virtual void OnClick()
		{
		}

		public void FireClick()
		{
			Button.onClick.Invoke();
		}
	}
}
