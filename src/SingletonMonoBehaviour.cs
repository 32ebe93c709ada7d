using UnityEngine;

/// <summary>
/// シングルトンのモノビヘイビア
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;
	
    public static T Instance
	{
		get
		{
			if (instance == null)
			{
                // If Awake has not run yet, the scene is searched instead; this returns null when
                // no object exists.
                instance = (T)FindObjectOfType(typeof(T));
			}
			
			return instance;
		}
	}

	protected virtual void Awake()
	{
		// A second copy, such as one in a reloaded scene, destroys its own GameObject so the first
		// survives scene loads. The instance that the getter found before this Awake is not a copy.
		if (instance != null && instance != this) 
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this as T;
		DontDestroyOnLoad(gameObject);
	}
}
