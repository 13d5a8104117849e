/*
 * Runs the in-round GUI for a timed drift session. Start sets up the shared PlayerPrefs keys and
 * launches gameTimerRoutine, which ends the round after 125.2 seconds by pausing time, banking the
 * score and showing the end widget. FixedUpdate counts down the on-screen clock, and Update shows
 * drift points and rank from values other scripts write to PlayerPrefs. The pause, continue,
 * restart and quit methods are public for the menu buttons.
 */
using UnityEngine;
using System.Collections;

public class driftGUIScript : MonoBehaviour {
	public GameObject adsObj;
	public GameObject disKamera;
	public GameObject driftGUIWidget;
	public GameObject driftCounter;
	public GameObject scoreLabel;
	public GameObject timerWidget;
	public GameObject menuWidget;
	public Vector3 currentWidgetPosition;
	public GameObject totalDriftPoints;
	public GameObject gameEndStatusWidget;

	/// <summary>
	/// Starts at 125.2, the same total as the two waits in gameTimerRoutine (3 + 122.2), so the
	/// shown clock and the real end of the round match.
	/// </summary>
	private float game_Timer=125.2f;
	private bool gameFlag=true;
	public bool balanceSteer;
	public GameObject driftStatusLabel;

// Use this for initialization
	void Start () {
		disKamera=GameObject.FindWithTag("MainCamera").gameObject;
		PlayerPrefs.SetFloat("arabatork",36);
		Application.targetFrameRate=60;
		balanceSteer=false;
		PlayerPrefs.SetInt("canSteerStill_",1);
		PlayerPrefs.SetInt("gameEndFlag",0);
		StartCoroutine("gameTimerRoutine");
		currentWidgetPosition = driftGUIWidget.gameObject.transform.position;
		gameFlag=true;
	}




	/// <summary>
	/// Both waits use scaled time, so while the pause menu holds Time.timeScale at 0 the round does
	/// not end. The score is added to currentCash_ only here, once per round.
	/// </summary>
	IEnumerator gameTimerRoutine(){
		yield return new WaitForSeconds(3);
		yield return new WaitForSeconds(122.2f);


		disKamera.GetComponent<Admobadsscript2>().showInters();
		Time.timeScale=0;
		TweenScale.Begin(menuWidget,0.15f,new Vector3(0f,0f,0f));
		TweenAlpha.Begin (menuWidget,0.15f,0);
		PlayerPrefs.SetInt("gameEndFlag",1);
		totalDriftPoints.gameObject.GetComponent<UILabel>().text="DRIFT POINTS: "+PlayerPrefs.GetInt("currentScore_").ToString();
		PlayerPrefs.SetInt("currentCash_",PlayerPrefs.GetInt("currentCash_")+PlayerPrefs.GetInt("currentScore_"));
		TweenScale.Begin(gameEndStatusWidget,0.25f,new Vector3(1.5f,1.5f,1.5f));
		TweenAlpha.Begin (gameEndStatusWidget,0.25f,1);
		gameFlag=false;

	}

	void FixedUpdate () {

		if(game_Timer<=10){
			timerWidget.gameObject.GetComponent<UILabel>().color= new Vector4(1f, 0.0f,0.0f, 1f);
		}

	// Counting stops once the value reaches 1 or below, so it never goes negative. FixedUpdate is
	// not called at timeScale 0, which freezes this clock during pause.
	if(game_Timer>1){game_Timer-=Time.deltaTime;}

		// For example, 125.2 gives 2 minutes and floor(125.2 - 120) = 5 seconds, shown as 2:05.
		int gameMinutes =  Mathf.FloorToInt(game_Timer/ 60);
		int gameSeconds = Mathf.FloorToInt(game_Timer - gameMinutes * 60);
		string strGame =  string.Format("{0:0}:{1:00}",  gameMinutes, gameSeconds);
	
		timerWidget.gameObject.GetComponent<UILabel>().text="TIME: "+strGame;




	}


	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Escape)){
			inGamePauseButton();
		}

		scoreLabel.gameObject.GetComponent<UILabel>().text="TOTAL SCORE: "+PlayerPrefs.GetInt("currentScore_").ToString()+" PTS.";



		if(PlayerPrefs.GetInt("currentDriftStatus")==1){
			TweenScale.Begin(driftGUIWidget,0.12f,new Vector3(1f,1f,1f));
			TweenAlpha.Begin (driftGUIWidget,0.12f,1);
			driftCounter.gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetInt("currentDriftPoint_").ToString()+" PTS.";

			// Picks a rank by point band; for example, 200 shows AWESOME!. A value of 1 or less,
			// or exactly 50, 150, 250, 400, 600 or 800, matches no band and leaves the previous
			// text showing.
			if(PlayerPrefs.GetInt("currentDriftPoint_")>1 && PlayerPrefs.GetInt("currentDriftPoint_")<50){driftStatusLabel.gameObject.GetComponent<UILabel>().text="DRIFT";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=51 && PlayerPrefs.GetInt("currentDriftPoint_")<150){driftStatusLabel.gameObject.GetComponent<UILabel>().text="GREAT DRIFT!";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=151 && PlayerPrefs.GetInt("currentDriftPoint_")<250){driftStatusLabel.gameObject.GetComponent<UILabel>().text="AWESOME!";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=251 && PlayerPrefs.GetInt("currentDriftPoint_")<400){driftStatusLabel.gameObject.GetComponent<UILabel>().text="INCREDIBLE!!";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=401 && PlayerPrefs.GetInt("currentDriftPoint_")<600){driftStatusLabel.gameObject.GetComponent<UILabel>().text="INSAE DRIFT!!";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=601 && PlayerPrefs.GetInt("currentDriftPoint_")<800){driftStatusLabel.gameObject.GetComponent<UILabel>().text="DRIFT LEGEND!!!";}
			else if(PlayerPrefs.GetInt("currentDriftPoint_")>=801){driftStatusLabel.gameObject.GetComponent<UILabel>().text="! DRIFT KING !";}
			} 





		if(PlayerPrefs.GetInt("currentDriftStatus")==0){
			TweenScale.Begin(driftGUIWidget,0.12f,new Vector3(0f,0f,0f));
			TweenAlpha.Begin (driftGUIWidget,0.12f,0);
			driftStatusLabel.gameObject.GetComponent<UILabel>().text=string.Empty;
			} 






		// gameFlagPref mirrors gameFlag, so the pause and continue buttons have no effect after
		// the round ends.
		if(gameFlag==true){PlayerPrefs.SetInt("gameFlagPref",1);}
		else{PlayerPrefs.SetInt("gameFlagPref",0);}

		// This runs after the drift-status checks, so once the round ends its zero-scale tween
		// replaces any show tween started earlier in the same frame.
		if(PlayerPrefs.GetInt("gameEndFlag")==1){
			TweenScale.Begin(driftGUIWidget,0.12f,new Vector3(0f,0f,0f));
			TweenAlpha.Begin (driftGUIWidget,0.12f,0);
		}
	} 




	IEnumerator steerBalanceforDrift(){
		PlayerPrefs.SetInt("canSteerStill_",0);
		balanceSteer=true;
		yield return new WaitForSeconds(1f);
		balanceSteer=false;
		PlayerPrefs.SetInt("canSteerStill_",1);



	}




	public void inGamePauseButton(){
		if(PlayerPrefs.GetInt("gameFlagPref")==1){
			Time.timeScale=0;
			TweenScale.Begin(menuWidget,0.15f,new Vector3(1.35f,1.35f,1.35f));
			TweenAlpha.Begin (menuWidget,0.15f,1);
			}
	}

	public void inGameContiuneButton(){
		if(PlayerPrefs.GetInt("gameFlagPref")==1){
			Time.timeScale=1;
			TweenScale.Begin(menuWidget,0.15f,new Vector3(0f,0f,0f));
			TweenAlpha.Begin (menuWidget,0.15f,0);
			}
	}

	public void inGameRestartButton(){
		// Time.timeScale is global and is not reset by a scene load, so it must be set to 1 first
		// or a restart from the pause menu would start frozen.
		Time.timeScale=1;
		adsObj.gameObject.GetComponent<AudioListener>().enabled=false;
		disKamera.GetComponent<Admobadsscript2>().showInters();
		Application.LoadLevel(Application.loadedLevel);
	}

	public void inGameQuitToMenuButton(){
		disKamera.GetComponent<Admobadsscript2>().showInters();
		Time.timeScale=1;
		Application.LoadLevel("Menu");
	}






}
