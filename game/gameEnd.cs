using UnityEngine;

/// <summary>
/// Hides this object once a round has ended. It comes back only if the flag is still set when the
/// object runs in the "Menu" scene.
/// </summary>
public class gameEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt("gameEndFlag")==1){
			gameObject.SetActive(false);
			}


		// This check runs second so it overrides the hide in the same frame when in "Menu".
		if(PlayerPrefs.GetInt("gameEndFlag")==1 && Application.loadedLevelName=="Menu"){
			gameObject.SetActive(true);
			}

	}
}
