using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	// The first one, placed in a scene or added by GetInstance, is the instance and outlives scene loads.
	protected void Awake()
	{
		if (instance == null) {
			instance = this as T;
			DontDestroyOnLoad (gameObject);
		}
	}

	public static T GetInstance()
	{
		if (instance == null) {
			new GameObject (typeof(T).Name).AddComponent<T> ();
		}
		return instance;
	}
}
