using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sorts renderers from farthest to nearest to Camera.current.
/// </summary>
public class OutlineGlowRendererSort : IComparer<OutlineGlowRenderer>
{
    public int Compare(OutlineGlowRenderer x, OutlineGlowRenderer y)
    {
        Vector3 cameraPos;
        // When no current camera is set, reading its transform throws, so every pair compares as
        // equal.
        try
        {
            cameraPos = Camera.current.transform.position;
        }
        catch
        {
            Debug.Log("Couldn't find current camera!");
            return 0;
        }
        float distanceX = (x.transform.position - cameraPos).magnitude;
        float distanceY = (y.transform.position - cameraPos).magnitude;
        // A farther x returns -1, so it sorts first.
        return (distanceX > distanceY) ? -1 : (distanceX < distanceY) ? 1 : 0;
    }
}
