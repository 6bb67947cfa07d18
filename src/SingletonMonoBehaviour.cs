using UnityEngine;

/// <summary>
/// Instance finds and caches the first active T on first use. If none exists, it logs an error,
/// returns null and searches again on the next call.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour 
	where T : MonoBehaviour
{
	static T instance;
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType (typeof(T));

				if (instance == null)
				{
					Debug.LogError (typeof(T) + "is nothing");
				}
			}

			return instance;
		}
	}
}
