using UnityEngine;

/*	Pattern: Singleton
 * 
 * 	Description: Ensures that there only exists a single instance 
 * of a class. Generally used for systems that require to be initialized
 * once per game.
 */

public class Singleton<Instance> : MonoBehaviour where Instance : Singleton<Instance>
{
	public static Instance instance;
	public bool isPersistant;

	public virtual void Awake ()
	{
		if (isPersistant)
		{
			if (!instance)
			{
				instance = this as Instance;
			}
			else
			{
				// A later persistent copy destroys itself and keeps the first.
				DestroyObject (gameObject);
			}
			// This also runs for a duplicate being destroyed.
			DontDestroyOnLoad (gameObject);
		}
		else
		{
			// A non-persistent instance replaces the reference every time one awakes.
			instance = this as Instance;
		}
	}
}

public class SoundAndMusic : Singleton<SoundAndMusic>
{
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
}
