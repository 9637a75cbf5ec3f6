using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>{

	private static T instance;
	private static bool isInitialized = false;

	protected MonoSingleton(){
	}

	public static T Instance{
		get{
			//if there isn't already an instance of our singleton and it is not initialized yet - find it in the scene:
			//This may be the case if we have something in the editor that directly references our singleton and thus instantiates it
			if (!isInitialized && instance == null) {
				instance = FindObjectOfType (typeof(T)) as T;
				//if that failed also because the object isn't in the scene, create it instead
				if (instance == null) {
					instance = new GameObject ("Temp Instance of " + typeof(T).ToString (), typeof(T)).GetComponent<T> ();
				}
				if (!isInitialized) {
					instance.DoInitializeSteps ();
				}
			}
			//otherwise just return the instance right away
			return instance;
		}
	}

	void Awake(){
		if (instance == null) {
			instance = this as T;
		} else if (instance != this) {
			// Removes only this component, not its GameObject, so the duplicate's other components
			// stay in the scene.
			DestroyImmediate (this);
			return;
		} 
		if (!isInitialized) {
			DoInitializeSteps ();
		}
	}

	void DoInitializeSteps(){
		// Called through instance, so a temp instance created by the Instance getter is also kept
		// across scene loads.
		DontDestroyOnLoad (instance.gameObject);
		instance.Initialize ();
		// Set last so Initialize runs at most once per run; Awake and the getter both check this
		// flag.
		isInitialized = true;
	}

	//this is to setup a class as a singleton without worrying that a new instance is created at some point the second we access it:
	//All code that should just run once goes here instead of awake or start
	public virtual void Initialize(){

	}

	//this is to make sure an instance of this singleton is destroyed when the Application quits
	//Only destroy it and set the isInitialized boolean false if the application is exiting, otherwise this would set it false even after a new instance has already been initialized (since OnDestroy is executed after initialization)
	void OnApplicationQuit(){
		// Cleared only on quit so a later OnDestroy of a duplicate cannot reset state of the live
		// instance.
		instance = null; isInitialized = false;
	}
}
