/*
 * UmengManager keeps itself across scene loads and forwards pause, resume and quit events to Umeng
 * analytics. Singleton<T> gives a component type a lazily found static Instance.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {

    void Awake () {
        DontDestroyOnLoad(this.gameObject);
    }
    void OnApplicationPause(bool isPause) {       
        if (isPause) {
            Umeng.Analytics.onPause ();
        } else {
            Umeng.Analytics.onResume ();
        }
    }
    void OnApplicationQuit () {
        Umeng.Analytics.onKillProcess ();
    }
}

public class Singleton<T>:MonoBehaviour where T : MonoBehaviour       
{
	public static T Instance
	{
		get 
		{
			if(_instance != null)
				return _instance;

			// FindObjectOfType searches the active objects and returns null when none exists; in
			// that case nothing is cached, and the next get searches again. A destroyed instance
			// compares equal to null under Unity's overloaded ==, so it is looked up afresh.
			_instance = (T)FindObjectOfType(typeof(T));
			return _instance;
		}
	}

	static T _instance;
}
