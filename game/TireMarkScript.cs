/*
 * Fades a tire-mark mesh out through its vertex colour alpha and destroys it once it is invisible.
 * Main sets the timer from ControlScript.tireMarkTime. After done is set, the timer counts down in
 * milliseconds, and once it reaches zero every vertex loses alpha each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TireMarkScript : MonoBehaviour
{
    [NonSerialized]
    public bool done;

    private float timer;

    private float alph;

    private Color[] col;

    private float delta;

    public bool isSmooth;

    public Texture2D smoothTexture;

    public Material rimMaterial;

    private MeshFilter meshFil;

    public virtual void Start()
    {
        meshFil = (MeshFilter)GetComponent(typeof(MeshFilter));
        if (isSmooth)
        {
            renderer.material.mainTexture = smoothTexture;
        }
    }

    public virtual void Update()
    {
        delta = ControlScript.delta;
        if (done)
        {
            timer -= delta;
        }
        if (timer <= 0f)
        {
            alph = 0f;
            col = meshFil.mesh.colors;
            for (int i = 0; i < col.Length; i++)
            {
                // At 16.7 ms a frame, alpha drops by 0.0167, so a fully opaque mark fades in about
                // a second. The 0.002 floor keeps very short frames fading.
                col[i].a = col[i].a - Mathf.Max(0.002f, 0.001f * delta);
                if (col[i].a > alph)
                {
                    alph = col[i].a;
                }
            }
            meshFil.mesh.colors = col;
        }
        // alph holds the largest remaining alpha, so the object is destroyed only when every
        // vertex has faded.
        if (alph <= 0f && done)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
        timer = ControlScript.tireMarkTime;
        alph = 1f;
    }
}
