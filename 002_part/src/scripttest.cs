using UnityEngine;

public class scripttest : MonoBehaviour {

	public GameObject[] envirolist;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Debug buttons in screen pixels from top-left: two columns at x 100 and 200, rows 40 pixels
	/// apart. GUI.Button returns true only on the click event, though OnGUI runs several times per
	/// frame.
	/// </summary>
	void OnGUI(){
		if(GUI.Button(new Rect(200,10,100,40),"Main Camera")){
			if(GameObject.Find("Main Camera").gameObject){
				GameObject.Find("Main Camera").gameObject.SetActive(false);
			}else{
				GameObject.Find("Main Camera").gameObject.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,50,100,40),"HUD")){
			if(GameObject.Find("HUD").gameObject){
				GameObject.Find("HUD").gameObject.SetActive(false);
			}else{
				GameObject.Find("HUD").gameObject.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,90,100,40),"UI ROOT")){
			if(GameObject.Find("UI ROOT").gameObject){
				GameObject.Find("UI ROOT").gameObject.SetActive(false);
			}else{
				GameObject.Find("UI ROOT").gameObject.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(200,130,100,40),"GlobalControl")){
			if(GameObject.Find("GlobalControl").gameObject){
				GameObject.Find("GlobalControl").gameObject.SetActive(false);
			}else{
				GameObject.Find("GlobalControl").gameObject.SetActive(true);
			}
		}
		// Deactivates every envirolist entry. No button here turns them back on.
		if(GUI.Button(new Rect(200,170,100,40),"Hersey")){
			for(int i = 0; i < envirolist.Length;i++){
				if(envirolist[i].gameObject){
					envirolist[i].gameObject.SetActive(false);
				}
			}
		}
		if(GUI.Button(new Rect(100,10,100,40),"arkaTekerler")){
			if(GameObject.Find("axlerear").gameObject){
				GameObject.Find("axlerear").gameObject.SetActive(false);
			}else{
				GameObject.Find("axlerear").gameObject.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(100,50,100,40),"onTekerler")){
			if(GameObject.Find("axlefront").gameObject){
				GameObject.Find("axlefront").gameObject.SetActive(false);
			}else{
				GameObject.Find("axlefront").gameObject.SetActive(true);
			}
		}
		if(GUI.Button(new Rect(100,90,100,40),"aracKomple")){
			// Matches only the instance named "Car0(Clone)", i.e. a spawned copy of a prefab named
			// Car0.
			if(GameObject.Find("Car0(Clone)").gameObject){
				GameObject.Find("Car0(Clone)").gameObject.SetActive(false);
			}else{
				GameObject.Find("Car0(Clone)").gameObject.SetActive(true);
			}
		}
		// Reloads the current scene by name, resetting its state.
		if(GUI.Button(new Rect(100,130,100,40),"refresh")){
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(GUI.Button(new Rect(100,170,100,40),"carwheel")){
			if(GameObject.Find("carwheel").gameObject){
				GameObject.Find("carwheel").gameObject.SetActive(false);
			}else{
				GameObject.Find("carwheel").gameObject.SetActive(true);
			}
		}
	}
}
