/*
 * Runs a car-select and map-select menu whose state lives in PlayerPrefs: the chosen car index,
 * the cash total, per-car and airport unlock flags, and the music flag. Update re-reads these
 * every frame and rebuilds the shown car, its stats panel, lock overlay, arrow buttons and start
 * button, so the button handlers only write PlayerPrefs and the next frame shows the change.
 * goDrift sets showMap, which stops that per-frame rebuild and swaps the car selection for the map
 * chooser. Map buttons fade in a cover and load a scene after a short delay through levelyukle,
 * while purchases subtract fixed prices from the stored cash and play a success or failure clip.
 */
using UnityEngine;
using System.Collections;

public class menuScript : MonoBehaviour {

	/// <summary>
	/// Indexed by car ID 0 to 2; Update and goDrift touch indexes 0, 1 and 2, so the array needs at
	/// least three entries.
	/// </summary>
	public GameObject[] cars;
	public GameObject[] statsWidgets;
	/// <summary>
	/// Index 0 is the lock overlay for car 1 and index 1 for car 2; car 0 has no overlay.
	/// </summary>
	public GameObject[] lockWidgets;
	public GameObject whichXComboLabel;
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject totalCashLabel;
	public GameObject startGameButton;
	public GameObject mapChooseWidget;
	public GameObject airportlock;
	public GameObject airportplaySymbol;
	/// <summary>
	/// Set only by goDrift and reset only by Start; while true, Update leaves the car widgets
	/// alone.
	/// </summary>
	private bool showMap = false;
	private bool airportlocked = true;
	public GameObject adsource;
	/// <summary>
	/// Played when a purchase fails for lack of cash; succ is played when it succeeds.
	/// </summary>
	public AudioClip zort;
	public AudioClip succ;
	/// <summary>
	/// Null entries are skipped by Update.
	/// </summary>
	public GameObject[] turnobj;
	public GameObject turntable;
	public GameObject ac1;
	public GameObject kapa1;
	
	// Use this for initialization
	void Start () {
	// A missing key reads as 0, so a first run shows a cash total of 0.
	totalCashLabel.gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentCash_").ToString();
	showMap = false;
	airportlocked = true;
		// Value 0, which is also the default when the key was never set, means music on.
		if(PlayerPrefs.GetInt("musicStatus_")==0){
			GameObject.Find("musicstatus").gameObject.GetComponent<UILabel>().text = "music: on";
		}else{
			GameObject.Find("musicstatus").gameObject.GetComponent<UILabel>().text = "music: off";
		}
	}
	public void quitGameSure(){
		Application.Quit();
	}
	public void quitGameBack(){
		// GameObject.Find only finds active objects, so the quit panel must stay active and is
		// hidden by fading its alpha.
		TweenAlpha.Begin(GameObject.Find("quitPanel"),0.1f,0);
	}
	
	// Update is called once per frame
	void Update () {
	// Rotation is scaled by deltaTime, giving 20 degrees per second at any frame rate; at 60 fps
	// that is about 0.33 degrees per frame.
	for(int i = 0; i < turnobj.Length;i++){
		if(turnobj[i]){
		turnobj[i].gameObject.transform.Rotate(0,20*Time.deltaTime,0);
		}
	}
	turntable.gameObject.transform.Rotate(0,0,20*Time.deltaTime);
		// GetKey is true on every frame the key is held, so the fade-in restarts each of those
		// frames.
		if(Input.GetKey(KeyCode.Escape)){
			TweenAlpha.Begin(GameObject.Find("quitPanel"),0.1f,1);
		}
	
		// Checked every frame; airportLock 0, including the unset default, counts as locked, and
		// any other value hides the lock icon and shows the play symbol.
		if(PlayerPrefs.GetInt("airportLock")==0){
		airportlocked = true;
		}else{
		airportlock.gameObject.SetActive(false);
		airportplaySymbol.gameObject.SetActive(true);
		airportlocked = false;
		}
		
		// The three ID blocks exclude one another, and IDs outside 0 to 2 match none, leaving the
		// widgets as they were. Car 0 is the leftmost, so the left arrow is dimmed to 0.2 alpha
		// with its collider off, and with no purchase check the start button is always enabled.
		if(PlayerPrefs.GetInt("currentChosedCarID")==0&&!showMap){
		whichXComboLabel.gameObject.GetComponent<UILabel>().text = "1X";
		TweenAlpha.Begin(leftButton,0.01f,0.2f);
		leftButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		statsWidgets[0].gameObject.SetActive(true);
		statsWidgets[1].gameObject.SetActive(false);
		statsWidgets[2].gameObject.SetActive(false);
		
		cars[0].gameObject.SetActive(true);
		cars[1].gameObject.SetActive(false);
		cars[2].gameObject.SetActive(false);
		
		lockWidgets[0].gameObject.SetActive(false);
		lockWidgets[1].gameObject.SetActive(false);
		startGameButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		TweenAlpha.Begin(startGameButton,0.01f,1);
		}
		// Middle car, so both arrows are enabled.
		if(PlayerPrefs.GetInt("currentChosedCarID")==1&&!showMap){
		whichXComboLabel.gameObject.GetComponent<UILabel>().text = "2X";
		TweenAlpha.Begin(leftButton,0.01f,1);
		leftButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		TweenAlpha.Begin(rightButton,0.01f,1);
		rightButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		statsWidgets[1].gameObject.SetActive(true);
		statsWidgets[0].gameObject.SetActive(false);
		statsWidgets[2].gameObject.SetActive(false);
		
		cars[1].gameObject.SetActive(true);
		cars[0].gameObject.SetActive(false);
		cars[2].gameObject.SetActive(false);
		
		// 0 means not bought: the overlay shows and the start button is dimmed and unclickable.
		// Once checkBuyMuscle1 stores 1, the next frame takes the else branch.
		if(PlayerPrefs.GetInt("muscleCar1LockStatus")==0){
		lockWidgets[0].gameObject.SetActive(true);
		lockWidgets[1].gameObject.SetActive(false);
		startGameButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		TweenAlpha.Begin(startGameButton,0.01f,0.2f);
		}else{
		startGameButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		TweenAlpha.Begin(startGameButton,0.01f,1);
		lockWidgets[0].gameObject.SetActive(false);
		lockWidgets[1].gameObject.SetActive(false);
		}
		}
		// Rightmost car, so the right arrow is dimmed and disabled.
		if(PlayerPrefs.GetInt("currentChosedCarID")==2&&!showMap){
		whichXComboLabel.gameObject.GetComponent<UILabel>().text = "4X";
		TweenAlpha.Begin(rightButton,0.01f,0.2f);
		rightButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		statsWidgets[2].gameObject.SetActive(true);
		statsWidgets[1].gameObject.SetActive(false);
		statsWidgets[0].gameObject.SetActive(false);
		
		cars[2].gameObject.SetActive(true);
		cars[1].gameObject.SetActive(false);
		cars[0].gameObject.SetActive(false);
		
		if(PlayerPrefs.GetInt("muscleCar2LockStatus")==0){
		lockWidgets[1].gameObject.SetActive(true);
		lockWidgets[0].gameObject.SetActive(false);
		startGameButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		TweenAlpha.Begin(startGameButton,0.01f,0.2f);
		}else{
		startGameButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		TweenAlpha.Begin(startGameButton,0.01f,1);
		lockWidgets[0].gameObject.SetActive(false);
		lockWidgets[1].gameObject.SetActive(false);
		}
		}
	}
	/// <summary>
	/// Steps 0 to 1 to 2 and stops at 2; left_Button steps back and stops at 0. Any other stored
	/// value is left unchanged.
	/// </summary>
	public void right_Button(){
		if(PlayerPrefs.GetInt("currentChosedCarID")==0){
		PlayerPrefs.SetInt("currentChosedCarID",1);
		}else if(PlayerPrefs.GetInt("currentChosedCarID")==1){
		PlayerPrefs.SetInt("currentChosedCarID",2);
		}
	}
	public void left_Button(){
		if(PlayerPrefs.GetInt("currentChosedCarID")==2){
		PlayerPrefs.SetInt("currentChosedCarID",1);
		}else if(PlayerPrefs.GetInt("currentChosedCarID")==1){
		PlayerPrefs.SetInt("currentChosedCarID",0);
		}
	}
	/// <summary>
	/// Price is 100000: with 250000 cash the car unlocks and 150000 remains. The label is rewritten
	/// here because Update never refreshes the cash text.
	/// </summary>
	public void checkBuyMuscle1(){
		if(PlayerPrefs.GetInt("currentCash_")>=100000){
		PlayerPrefs.SetInt("muscleCar1LockStatus",1);
		
		PlayerPrefs.SetInt("currentCash_",PlayerPrefs.GetInt("currentCash_")-100000);
		totalCashLabel.gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentCash_").ToString();
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(succ);
		}else{
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(zort);
		}
		
	}
	/// <summary>
	/// Same flow as checkBuyMuscle1 with a price of 300000.
	/// </summary>
	public void checkBuyMuscle2(){
		if(PlayerPrefs.GetInt("currentCash_")>=300000){
		PlayerPrefs.SetInt("muscleCar2LockStatus",1);
		
		PlayerPrefs.SetInt("currentCash_",PlayerPrefs.GetInt("currentCash_")-300000);
		totalCashLabel.gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentCash_").ToString();
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(succ);
		}else{
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(zort);
		}
	}
	
	/// <summary>
	/// Once showMap is true, Update stops re-enabling the car widgets. The arrows are deactivated
	/// rather than dimmed, and the start button fades to 0 with its collider off.
	/// </summary>
	public void goDrift(){
	showMap = true;
	TweenAlpha.Begin(mapChooseWidget,0.15f,1);
	statsWidgets[0].gameObject.SetActive(false);
	statsWidgets[1].gameObject.SetActive(false);
	statsWidgets[2].gameObject.SetActive(false);
	
	cars[0].gameObject.SetActive(false);
	cars[1].gameObject.SetActive(false);
	cars[2].gameObject.SetActive(false);
	
	rightButton.gameObject.SetActive(false);
	leftButton.gameObject.SetActive(false);
	
	startGameButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	TweenAlpha.Begin(startGameButton,0.01f,0);
	}
	public void dockMapButton(){
	kapa1.gameObject.SetActive(false);
	TweenAlpha.Begin(ac1.gameObject,0.5f,1);
	// The 0.5 s fade of ac1 finishes within the coroutine's 0.8 s wait.
	StartCoroutine(levelyukle("Dock_Daylight"));
	}
	/// <summary>
	/// The wait lets the cover fade in before Application.LoadLevel swaps scenes by name.
	/// </summary>
	IEnumerator levelyukle(string levelName){
	yield return new WaitForSeconds(0.8f);
	Application.LoadLevel(levelName);
	}
	public void freeRideMapButton(){
	kapa1.gameObject.SetActive(false);
	TweenAlpha.Begin(ac1.gameObject,0.1f,1);
	StartCoroutine(levelyukle("Free_Ride"));
	}
	/// <summary>
	/// While locked, a press only tries the 150000 purchase and loads nothing; after unlocking, a
	/// later press loads Airport_Daylight.
	/// </summary>
	public void aiportMapButton(){
	if(PlayerPrefs.GetInt("airportLock")==0){
		if(PlayerPrefs.GetInt("currentCash_")>=150000){
		PlayerPrefs.SetInt("airportLock",1);
		
		PlayerPrefs.SetInt("currentCash_",PlayerPrefs.GetInt("currentCash_")-150000);
		totalCashLabel.gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentCash_").ToString();
		airportlocked = false;
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(succ);
		}else{
		adsource.gameObject.GetComponent<AudioSource>().PlayOneShot(zort);
		}
	}else{
	kapa1.gameObject.SetActive(false);
	TweenAlpha.Begin(ac1.gameObject,0.1f,1);
	StartCoroutine(levelyukle("Airport_Daylight"));
	}
	}
	IEnumerator goGame(){
	yield return new WaitForSeconds(2.0f);
	}
	/// <summary>
	/// Press fades the named panel in over 0.15 s and release fades it out; the same pattern is
	/// used for the cash and settings panels.
	/// </summary>
	public void ranksPress(){
		TweenAlpha.Begin(GameObject.Find("ranksPanel"),0.15f,1);
	}
	public void ranksRelease(){
		TweenAlpha.Begin(GameObject.Find("ranksPanel"),0.15f,0);
	}
	public void cashPress(){
		TweenAlpha.Begin(GameObject.Find("cashPanel"),0.15f,1);
	}
	public void cashRelease(){
		TweenAlpha.Begin(GameObject.Find("cashPanel"),0.15f,0);
	}
	public void settingsPress(){
		TweenAlpha.Begin(GameObject.Find("settingsPanel"),0.15f,1);
	}
	public void settingsRelease(){
		TweenAlpha.Begin(GameObject.Find("settingsPanel"),0.15f,0);
	}
	public void controlType(){
	
	}
	/// <summary>
	/// Toggles between 0 (on) and 1 (off) and ignores any other value; musicChecker reads the same
	/// key each frame to set its volume.
	/// </summary>
	public void musicStatus(){
		if(PlayerPrefs.GetInt("musicStatus_")==0){
			GameObject.Find("musicstatus").gameObject.GetComponent<UILabel>().text = "music: off";
			PlayerPrefs.SetInt("musicStatus_",1);
		}else if(PlayerPrefs.GetInt("musicStatus_")==1){
		GameObject.Find("musicstatus").gameObject.GetComponent<UILabel>().text = "music: on";
		PlayerPrefs.SetInt("musicStatus_",0);
		}
	}
}
