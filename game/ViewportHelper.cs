/*
 * Converts a normalised viewport position into pixels, so (0.5, 0.25) on 1920×1080 gives (960,
 * 270).
 */
using System;
using UnityEngine;

[Serializable]
public class ViewportHelper : MonoBehaviour
{
    public static Vector2 NormalViewPos(Vector2 pos)
    {
        return new Vector2(pos.x * Screen.width, pos.y * Screen.height);
    }

    public virtual void Main()
    {
    }
}
