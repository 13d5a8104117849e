using UnityEngine;

public class whellSlipScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Smoke emits while the drift flag is 1. Any value besides 0 or 1 leaves the emitter as it
		// was.
		if(PlayerPrefs.GetInt("currentDriftStatus")==1){
			gameObject.GetComponent<ParticleEmitter>().emit = true;
		}else if(PlayerPrefs.GetInt("currentDriftStatus")==0){
			gameObject.GetComponent<ParticleEmitter>().emit = false;
		}
	}
}
