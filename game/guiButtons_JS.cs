/*
 * On-screen driving buttons store their pressed state as PlayerPrefs integers for other code to
 * read. Press handlers write 1, except brake, which writes −1 to the shared accelerator key, and
 * release handlers write 0. The e-brake becomes a one-shot pulse gated by canBrakeWork.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class guiButtons_JS : MonoBehaviour
{
	public GameObject gas_Button;
	public GameObject brake_Button;
	public GameObject Ebrake_Button;
	public GameObject boost_Button_Accelo;
	public GameObject boost_Button_Manual;
	public GameObject rightAxis_Button;
	public GameObject leftAxis_Button;
	public bool canBrakeWork;

	public void Start()
	{
		// The control type is set to 1 just before it is read, so the branch that also shows the
		// steering buttons is the one that runs.
		PlayerPrefs.SetInt("controlType_", 1);
		if (PlayerPrefs.GetInt("controlType_") == 0)
		{
			gas_Button.gameObject.SetActive(true);
			brake_Button.gameObject.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("controlType_") == 1)
		{
			gas_Button.gameObject.SetActive(true);
			brake_Button.gameObject.SetActive(true);
			rightAxis_Button.gameObject.SetActive(true);
			leftAxis_Button.gameObject.SetActive(true);
		}
		canBrakeWork = true;
	}

	public void Update()
	{
	}

	public void gasPedal_Press()
	{
		PlayerPrefs.SetInt("prefaccelSet", 1);
	}

	public void gasPedal_Relaese()
	{
		// Releasing gas or brake zeroes the shared key even if the other pedal is still held.
		PlayerPrefs.SetInt("prefaccelSet", 0);
		PlayerPrefs.SetInt("cuffSound", 1);
	}

	public void brakePedal_Press()
	{
		PlayerPrefs.SetInt("prefaccelSet", -1);
	}

	public void brakePedal_Relaese()
	{
		PlayerPrefs.SetInt("prefaccelSet", 0);
	}

	public void EbrakePedal_Press()
	{
		PlayerPrefs.SetInt("ehandbrakeSound", 1);
		StartCoroutine_Auto(ebrakeFakeSet());
	}

	public void EbrakePedal_Relaese()
	{
		PlayerPrefs.SetInt("prefEbrakeSet", 0);
		canBrakeWork = true;
	}

	public IEnumerator ebrakeFakeSet()
	{
		if (canBrakeWork)
		{
			PlayerPrefs.SetInt("prefEbrakeSet", 1);
			// Control resumes only on a later frame, so the 1 stays set across a frame boundary.
			// Clearing canBrakeWork afterwards stops repeat presses from pulsing again until
			// release.
			yield return new WaitForSeconds(0.001f);
			canBrakeWork = false;
		}
		PlayerPrefs.SetInt("prefEbrakeSet", 0);
	}

	public void BoostPedal_Press()
	{
		PlayerPrefs.SetInt("prefBoostSet", 1);
	}

	public void BoostPedal_Relaese()
	{
		PlayerPrefs.SetInt("prefBoostSet", 0);
	}

	public void RightPedal_Press()
	{
		PlayerPrefs.SetInt("prefSteerRightSet", 1);
	}

	public void RightPedal_Relaese()
	{
		PlayerPrefs.SetInt("prefSteerRightSet", 0);
	}

	public void LeftPedal_Press()
	{
		PlayerPrefs.SetInt("prefSteerLeftSet", 1);
	}

	public void LeftPedal_Relaese()
	{
		PlayerPrefs.SetInt("prefSteerLeftSet", 0);
	}

	public void CameraChangeButton()
	{
		PlayerPrefs.SetInt("yavdegistir", 1);
	}

	public void Main()
	{
	}

}
