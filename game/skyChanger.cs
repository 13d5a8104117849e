using UnityEngine;

public class skyChanger : MonoBehaviour {
	public Texture clodly;
	// Use this for initialization
	void Start () {
		// Only Free_Ride gets the cloudy texture. Other scenes keep the material's own.
		if(Application.loadedLevelName=="Free_Ride"){
		gameObject.renderer.material.mainTexture = clodly;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
