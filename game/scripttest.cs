/*
 * Debug overlay whose OnGUI buttons switch named scene objects off and on again, plus one that
 * reloads the current scene. Each toggle looks the object up by name; if found, it caches and
 * deactivates it, otherwise it reactivates the cached reference.
 */
using UnityEngine;

public class scripttest : MonoBehaviour {

	/// <summary>
	/// Deactivated all at once by the "Hersey" button; no button here reactivates them.
	/// </summary>
	public GameObject[] envirolist;
	// What the buttons hid, since Find no longer finds an inactive object to show it again.
	GameObject mainCamera, hud, uiRoot, globalControl, axleRear, axleFront, car, carWheel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// GUI.Button returns true only for the click event, so each press runs its block once even
	/// though OnGUI runs several times per frame.
	/// </summary>
	void OnGUI(){
		if(GUI.Button(new Rect(200,10,100,40),"Main Camera")){
			// First press hides the object, and the next press shows it, since Find then returns
			// null. If the object was never found, the cache stays null and the press does
			// nothing.
			if(GameObject.Find("Main Camera")){
				mainCamera = GameObject.Find("Main Camera");
				mainCamera.SetActive(false);
			}else if(mainCamera){
				mainCamera.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,50,100,40),"HUD")){
			if(GameObject.Find("HUD")){
				hud = GameObject.Find("HUD");
				hud.SetActive(false);
			}else if(hud){
				hud.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,90,100,40),"UI ROOT")){
			if(GameObject.Find("UI ROOT")){
				uiRoot = GameObject.Find("UI ROOT");
				uiRoot.SetActive(false);
			}else if(uiRoot){
				uiRoot.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,130,100,40),"GlobalControl")){
			if(GameObject.Find("GlobalControl")){
				globalControl = GameObject.Find("GlobalControl");
				globalControl.SetActive(false);
			}else if(globalControl){
				globalControl.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,170,100,40),"Hersey")){
			for(int i = 0; i < envirolist.Length;i++){
				if(envirolist[i].gameObject){
					envirolist[i].gameObject.SetActive(false);
				}
			}
		}
		if(GUI.Button(new Rect(100,10,100,40),"arkaTekerler")){
			if(GameObject.Find("axlerear")){
				axleRear = GameObject.Find("axlerear");
				axleRear.SetActive(false);
			}else if(axleRear){
				axleRear.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(100,50,100,40),"onTekerler")){
			if(GameObject.Find("axlefront")){
				axleFront = GameObject.Find("axlefront");
				axleFront.SetActive(false);
			}else if(axleFront){
				axleFront.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(100,90,100,40),"aracKomple")){
			// Unity names an instance of a prefab called Car0 "Car0(Clone)".
			if(GameObject.Find("Car0(Clone)")){
				car = GameObject.Find("Car0(Clone)");
				car.SetActive(false);
			}else if(car){
				car.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(100,130,100,40),"refresh")){
			// Reloading rebuilds the scene, so every object hidden by these buttons comes back.
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(GUI.Button(new Rect(100,170,100,40),"carwheel")){
			if(GameObject.Find("carwheel")){
				carWheel = GameObject.Find("carwheel");
				carWheel.SetActive(false);
			}else if(carWheel){
				carWheel.SetActive(true);
			}
		}
	}
}
