// Stand-ins for the ad service and two bought add-ons, which are not rebuilt. No ad is shown and
// nothing is drawn: each records what the game asked of it.
using UnityEngine;

/// <summary>
/// The ad service's component; it counts the interstitial ads asked for.
/// </summary>
public class Admobadsscript2 : MonoBehaviour
{
    public int intersRequests;

    public void showInters()
    {
        intersRequests++;
    }
}

/// <summary>
/// The FPS graph add-on, which draws on screen; it records that the breakdown was asked for.
/// </summary>
public class FPSGraphC : MonoBehaviour
{
    public bool performanceShown;

    public void showPerformance()
    {
        performanceShown = true;
    }
}

/// <summary>
/// The outline glow add-on's renderer marker; it has no members of its own.
/// </summary>
public class OutlineGlowRenderer : MonoBehaviour
{
}
