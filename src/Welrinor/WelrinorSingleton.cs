using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// The scene's own object of this type; null while the scene has none.
	/// </summary>
	public class WelrinorSingletonScene<T> : MonoBehaviour where T : MonoBehaviour
	{
		protected static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
				}
				return instance;
			}
		}
	}

	/// <summary>
	/// Scene singleton whose Instance is always there: the one in the scene, or a new one.
	/// </summary>
	public class WelrinorSingletonSafe<T> : WelrinorSingletonScene<T> where T : MonoBehaviour
	{
		public static new T Instance
		{
			get
			{
				if (WelrinorSingletonScene<T>.Instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}

		protected void Awake()
		{
			if (instance == null)
			{
				instance = this as T;
			}
		}
	}

	/// <summary>
	/// Persistent singleton: the first instance that wakes is kept across scenes, later ones remove
	/// themselves. Instance makes one on demand.
	/// </summary>
	public class WelrinorSingleton<T> : WelrinorSingletonSafe<T> where T : MonoBehaviour
	{
		public static bool HasInstance
		{
			get { return instance != null; }
		}

		public bool IsMe()
		{
			return instance == this;
		}

		protected new void Awake()
		{
			base.Awake();
			if (IsMe())
			{
				DontDestroyOnLoad(gameObject);
			}
			else
			{
				WelrinorLog.Warn("Duplicate " + typeof(T).Name + " removed from " + gameObject.name);
				Destroy(this);
			}
		}
	}
}
