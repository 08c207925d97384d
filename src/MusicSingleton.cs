/*
 * Keeps one instance across scene loads: the first Awake stores itself and survives loading, and
 * any later one destroys its own GameObject.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour {

        private static MusicSingleton instance = null;
        public	static MusicSingleton Instance
        {
		get{return instance;}
		
	}
	
	 void Awake() 
    {
        
            if (instance != null && instance != this)
            {
                    // Destroys the GameObject to ensures we have no duplicate audio
                    Destroy(gameObject);
                    // Returning here keeps a duplicate from replacing instance.
                    return;
            }
		
            instance = this;
            DontDestroyOnLoad(gameObject);
     }
	void Start () {
	
	}
	void Update () {
	
	}
}
