/*
 * Shows the current drift or jump on a stunt text and the vehicle's total score on a score text,
 * and mirrors both into player preferences each frame. Start caches the target's VehicleParent and
 * picks metric or yard units from ControlScript.metricUnits. ControlScript calls Start again
 * whenever it assigns a new target. Main must run before Update, because only Main fetches the two
 * TextMesh components that Update writes to.
 */
using System;
using UnityEngine;

[Serializable]
public class HUDScript : MonoBehaviour
{
    public Transform target;

    private VehicleParent targetScript;

    public Transform stuntScore;

    public Transform totalScore;

    private TextMesh stuntScoreText;

    private TextMesh totalScoreText;

    private string stuntIndicate;

    private bool stunting;

    private float stuntTimer;

    private float stuntPos;

    private float distUnit;

    private string distUnitName;

    private float speedUnit;

    public virtual void Start()
    {
        if ((bool)target)
        {
            targetScript = (VehicleParent)target.GetComponent(typeof(VehicleParent));
        }
        // 1.094 yards per metre; metric leaves distances unchanged.
        distUnit = ((!ControlScript.metricUnits) ? 1.094f : 1f);
        distUnitName = ((!ControlScript.metricUnits) ? " yds" : " m");
        speedUnit = ((!ControlScript.metricUnits) ? 2.237f : 3.599f);
    }

    public virtual void Update()
    {
        // Counts down from 100 at 0.01 per millisecond, reaching zero 10 seconds after the last
        // stunt frame.
        stuntTimer = Mathf.Max(0f, stuntTimer - 0.01f * ControlScript.delta);
        if (targetScript.drifting && Mathf.Round(targetScript.driftDist) > 0f)
        {
            // Going straight from a jump to a drift clears the label for one frame, so that frame
            // shows the air distance with no label; the next frame shows "Drift: ".
            if (stuntIndicate == "Jump: ")
            {
                stuntIndicate = string.Empty;
                stunting = false;
            }
            else
            {
                stuntIndicate = "Drift: ";
                stunting = true;
            }
            stunting = true;
            stuntTimer = 100f;
        }
        else if (!targetScript.oneGrounded && !targetScript.crashing)
        {
            // Likewise, a drift turning into an airborne frame clears the label and hides the
            // stunt text for that one frame.
            if (stuntIndicate == "Drift: ")
            {
                stuntIndicate = string.Empty;
                stunting = false;
            }
            else
            {
                stuntIndicate = "Jump: ";
                stunting = true;
            }
            stuntTimer = 100f;
        }
        else
        {
            stunting = false;
        }
        if (stunting)
        {
            PlayerPrefs.SetInt("currentDriftStatus", 1);
        }
        else
        {
            PlayerPrefs.SetInt("currentDriftStatus", 0);
        }
        if (stunting)
        {
            // Drifts show the drift distance, and jumps show the larger of air distance and air
            // height, both converted by distUnit. The "n0" format adds group separators.
            stuntScoreText.text = stuntIndicate + ((!(stuntIndicate == "Drift: ")) ? Mathf.Round(Mathf.Max(targetScript.airDistance, targetScript.airHeight) * distUnit).ToString("n0") + distUnitName : Mathf.Round(targetScript.driftDist * distUnit).ToString("n0") + distUnitName);
            // Drift points are twice the rounded distance, so 40 yards stores 80. This is written
            // while jumping too.
            PlayerPrefs.SetInt("currentDriftPoint_", (int)(Mathf.Round(targetScript.driftDist * distUnit) * 2f));
            PlayerPrefs.SetString("currentSDriftPoint_", Mathf.Round(targetScript.driftDist * distUnit).ToString("n0"));
        }
        totalScoreText.text = "Score: " + targetScript.score.ToString("n0");
        // The stored score is the score times 2, 4 or 8 for car ids 0, 1 and 2, so a score of 150
        // with car 1 stores 600.
        if (PlayerPrefs.GetInt("currentChosedCarID") == 0)
        {
            PlayerPrefs.SetInt("currentScore_", (int)(targetScript.score * 2f));
        }
        else if (PlayerPrefs.GetInt("currentChosedCarID") == 1)
        {
            PlayerPrefs.SetInt("currentScore_", (int)(targetScript.score * 4f));
        }
        else if (PlayerPrefs.GetInt("currentChosedCarID") == 2)
        {
            PlayerPrefs.SetInt("currentScore_", (int)(targetScript.score * 8f));
        }
    }

    public virtual void Main()
    {
        stuntScoreText = (TextMesh)stuntScore.GetComponent(typeof(TextMesh));
        totalScoreText = (TextMesh)totalScore.GetComponent(typeof(TextMesh));
    }
}
