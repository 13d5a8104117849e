/*
 * Maps two steering flags from PlayerPrefs onto integer parameters of this object's Animator each
 * frame.
 */
using UnityEngine;

public class steeringWhellAnims : MonoBehaviour {
	
	private Animator anim;
	// Use this for initialization
	void Start () {
	// Fetched once, so the Animator must be on this same object when the scene starts.
	anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Right only sets goRightDir, left only sets goLeftDir, and neither clears both. Both
		// flags at 1 match no block, so the parameters keep their last values.
		if(PlayerPrefs.GetInt("prefSteerRightSet")==1 && PlayerPrefs.GetInt("prefSteerLeftSet")==0)
		{
			anim.SetInteger("leftWhellgoRightDir",1);
			anim.SetInteger("leftWhellIdle",0);
			anim.SetInteger("leftWhellgoLeftDir",0);
		}
		
		if(PlayerPrefs.GetInt("prefSteerRightSet")==0 && PlayerPrefs.GetInt("prefSteerLeftSet")==1)
		{
			anim.SetInteger("leftWhellgoRightDir",0);
			anim.SetInteger("leftWhellIdle",0);
			anim.SetInteger("leftWhellgoLeftDir",1);
		}
		if(PlayerPrefs.GetInt("prefSteerRightSet")==0 && PlayerPrefs.GetInt("prefSteerLeftSet")==0)
		{
			anim.SetInteger("leftWhellgoRightDir",0);
			anim.SetInteger("leftWhellIdle",0);
			anim.SetInteger("leftWhellgoLeftDir",0);
		}
	}
}
