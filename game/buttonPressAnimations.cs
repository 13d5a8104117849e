/*
 * Gives the on-screen driving controls a pressed look. Each _Press method tweens its assigned
 * object to 95% scale and red over 0.15 seconds, and the matching _Relaese method tweens it back
 * to full scale and white. The methods are public and take no arguments, so UI events can call
 * them directly. No state is kept between calls, and each Begin call starts from the object's
 * current scale and color, so a release during a press tween continues smoothly from there.
 */
using UnityEngine;


public class buttonPressAnimations : MonoBehaviour {

	public GameObject gasPedal;
	public GameObject breakPedal;
	public GameObject EbreakPedal;
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject nitroButtonAccelo;
	public GameObject nitroButtonManual;
	/// <summary>
	/// A Color built from a Vector4 takes its parts as r, g, b, a. So red is opaque pure red, and
	/// white is opaque white, which restores the normal tint.
	/// </summary>
	Color red = new Vector4(1f,0,0,1);
	Color white = new Vector4(1,1,1,1);




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

public void gasPedal_Press()
{
	// A scale of 0.95 shrinks the pedal by 5 percent. The matching release tweens back to 1, 1, 1,
	// which assumes every control's resting scale is 1.
	TweenScale.Begin(gasPedal,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(gasPedal,0.15f,red);
}

public void gasPedal_Relaese()
{
	TweenScale.Begin(gasPedal,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(gasPedal,0.15f,white);
}


public void brakePedal_Press()
{
	TweenScale.Begin(breakPedal,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(breakPedal,0.15f,red);
}

public void brakePedal_Relaese()
{
	TweenScale.Begin(breakPedal,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(breakPedal,0.15f,white);
}

public void EbrakePedal_Press()
{
	TweenScale.Begin(EbreakPedal,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(EbreakPedal,0.15f,red);
}

public void EbrakePedal_Relaese()
{
	TweenScale.Begin(EbreakPedal,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(EbreakPedal,0.15f,white);
}

public void BoostPedalAccelo_Press()
{
	TweenScale.Begin(nitroButtonAccelo,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(nitroButtonAccelo,0.15f,red);
}

public void BoostPedalAccelo_Relaese()
{
	TweenScale.Begin(nitroButtonAccelo,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(nitroButtonAccelo,0.15f,white);
}

public void BoostPedalManual_Press()
{
	TweenScale.Begin(nitroButtonManual,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(nitroButtonManual,0.15f,red);
}

public void BoostPedalManual_Relaese()
{
	TweenScale.Begin(nitroButtonManual,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(nitroButtonManual,0.15f,white);
}




public void RightPedal_Press()
{
	TweenScale.Begin(rightButton,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(rightButton,0.15f,red);
}

public void RightPedal_Relaese()
{
	TweenScale.Begin(rightButton,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(rightButton,0.15f,white);
}

public void LeftPedal_Press()
{
	TweenScale.Begin(leftButton,0.15f,new Vector3(0.95f,0.95f,0.95f));
	TweenColor.Begin(leftButton,0.15f,red);
}

public void LeftPedal_Relaese()
{
	TweenScale.Begin(leftButton,0.15f,new Vector3(1f,1f,1f));
	TweenColor.Begin(leftButton,0.15f,white);
}

}
