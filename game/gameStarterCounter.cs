/*
 * Runs the start-of-round sequence. After 1.25 seconds it turns on the camera's audio listener,
 * fades out the loading widget and enables music only when musicStatus_ is 0. It then plays a
 * countdown through the CounterLabels array.
 */
using UnityEngine;
using System.Collections;

public class gameStarterCounter : MonoBehaviour {
	public GameObject loadingWidget;
	public GameObject cam;
	public GameObject[] CounterLabels;

	// Use this for initialization
	void Start () {
		StartCoroutine("widgetHider");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	IEnumerator widgetHider(){
		yield return new WaitForSeconds(1.25f);
		cam.gameObject.GetComponent<AudioListener>().enabled=true;
		TweenAlpha.Begin (loadingWidget,0.25f,0);
		if(PlayerPrefs.GetInt("musicStatus_")==0){cam.gameObject.GetComponent<AudioSource>().enabled=true;}
		else{cam.gameObject.GetComponent<AudioSource>().enabled=false;}


		yield return new WaitForSeconds(0.3f);
		// Labels are shown in the order 2, 1, 0 and then 3, about one second each, so the array
		// needs at least four entries.
		TweenAlpha.Begin (CounterLabels[2].gameObject,0.1f,1);
		yield return new WaitForSeconds(1f);
		TweenAlpha.Begin (CounterLabels[2].gameObject,0.1f,0);
		TweenAlpha.Begin (CounterLabels[1].gameObject,0.1f,1);
		yield return new WaitForSeconds(1f);
		TweenAlpha.Begin (CounterLabels[1].gameObject,0.1f,0);
		TweenAlpha.Begin (CounterLabels[0].gameObject,0.1f,1);
		yield return new WaitForSeconds(1f);
		TweenAlpha.Begin (CounterLabels[0].gameObject,0.1f,0);
		TweenAlpha.Begin (CounterLabels[3].gameObject,0.1f,1);
		yield return new WaitForSeconds(0.5f);
		// Fading the parent of label 0 hides the whole counter group at once.
		TweenAlpha.Begin (CounterLabels[0].gameObject.transform.parent.gameObject,0.1f,0);
		yield return new WaitForSeconds(0.75f);
		TweenAlpha.Begin (CounterLabels[3].gameObject,0.1f,0);


	}



}
