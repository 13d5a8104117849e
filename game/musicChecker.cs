using UnityEngine;

public class musicChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked each frame so a toggle applies at once; 0 means on.
		if(PlayerPrefs.GetInt("musicStatus_")==0){
			gameObject.GetComponent<AudioSource>().volume = 0.1f;
		}else{
		gameObject.GetComponent<AudioSource>().volume = 0;
		}
	}
}
