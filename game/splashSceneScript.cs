/*
 * Waits two seconds on the splash scene, then loads build index 1.
 */
using UnityEngine;
using System.Collections;

public class splashSceneScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 StartCoroutine("goMenu");
	}
	IEnumerator goMenu(){
	
	yield return new WaitForSeconds(2.0f);
	Application.LoadLevel(1);
	}
}
