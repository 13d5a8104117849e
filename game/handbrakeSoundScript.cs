/*
 * Plays the handbrake clip once whenever the PlayerPrefs key ehandbrakeSound is 1, then clears the
 * key. The volume is 0.09 when musicStatus_ is 0 and 0.03 when it is 1. Any other musicStatus_
 * value plays nothing and leaves the key set.
 */
using UnityEngine;

public class handbrakesoundscript : MonoBehaviour {

	public AudioClip handbrake;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetInt("ehandbrakeSound")==1&& PlayerPrefs.GetInt("musicStatus_")==0  ){
			gameObject.GetComponent<AudioSource>().volume =0.09f;
			gameObject.GetComponent<AudioSource>().audio.PlayOneShot(handbrake);
			PlayerPrefs.SetInt("ehandbrakeSound",0);
			}
		else if(PlayerPrefs.GetInt("ehandbrakeSound")==1&& PlayerPrefs.GetInt("musicStatus_")==1 ){
			gameObject.GetComponent<AudioSource>().volume =0.03f;
			gameObject.GetComponent<AudioSource>().audio.PlayOneShot(handbrake);
			PlayerPrefs.SetInt("ehandbrakeSound",0);
			}
	}
}
