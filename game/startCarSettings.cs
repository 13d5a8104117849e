/*
 * Moves the car 0.19 units down its local Y axis 0.2 seconds after start when the chosen car ID is
 * 0 through 4; any other ID leaves it in place.
 */
using UnityEngine;
using System.Collections;

public class startCarSettings : MonoBehaviour {
GameObject shadobj;

	// Use this for initialization
	void Start () {
	StartCoroutine("caseSettings");
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator caseSettings(){
	yield return new WaitForSeconds(0.2f);
	// A missing key reads as 0, so the default car is also moved.
	if(PlayerPrefs.GetInt("currentChosedCarID")==0){
		transform.Translate(0,-0.19f,0);
	}else if(PlayerPrefs.GetInt("currentChosedCarID")==1){
		transform.Translate(0,-0.19f,0);
	}else if(PlayerPrefs.GetInt("currentChosedCarID")==2){
		transform.Translate(0,-0.19f,0);
	}else if(PlayerPrefs.GetInt("currentChosedCarID")==3){
		transform.Translate(0,-0.19f,0);
	}else if(PlayerPrefs.GetInt("currentChosedCarID")==4){
		transform.Translate(0,-0.19f,0);
	}
	}
}
