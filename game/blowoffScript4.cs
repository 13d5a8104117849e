/*
 * Plays a short flash animation with a sound each time another script sets the PlayerPrefs key
 * blowoffTrigger4 to 1. Update polls the key every frame, starts the blowoff coroutine and clears
 * the key. Each write of 1 therefore gives exactly one run.
 */
using UnityEngine;
using System.Collections;

public class blowoffScript4 : MonoBehaviour {
    public Texture2D blowoff1;
    public Texture2D blowoff2;
    public Texture2D blowoff3;
    public Texture2D blowoff4;
    public Texture2D blowoff5;
    public Texture2D empty;
    bool flag;
    public AudioClip pitpit;
    public AudioClip pitpit2;
    public AudioClip pitpit3;

    void Start () {
          Time.timeScale = 1;
          // Resetting the key at start keeps a value saved earlier from firing the effect as soon
          // as the scene opens.
          PlayerPrefs.SetInt("blowoffTrigger4",0);
    } 
          IEnumerator blowoff() {
              // Integer Random.Range excludes its maximum, so soundChoice is 0 or 1 and pitpit or
              // pitpit2 plays.
              int soundChoice = Random.Range(0,2);
              if(soundChoice==0){this.audio.PlayOneShot(pitpit);}
              else{this.audio.PlayOneShot(pitpit2);}
              // The frames rise 1 to 4 and fall back to 1 before empty hides the effect. The whole
              // run lasts 0.227 seconds of scaled time.
              gameObject.renderer.material.mainTexture = blowoff1;
              yield return new WaitForSeconds(0.025f);
              gameObject.renderer.material.mainTexture = blowoff2;
              yield return new WaitForSeconds(0.025f);
              gameObject.renderer.material.mainTexture = blowoff3;
              yield return new WaitForSeconds(0.025f);
              gameObject.renderer.material.mainTexture = blowoff4;
              yield return new WaitForSeconds(0.035f);
              gameObject.renderer.material.mainTexture = blowoff3;
              yield return new WaitForSeconds(0.042f);
              gameObject.renderer.material.mainTexture = blowoff2;
              yield return new WaitForSeconds(0.025f);
              gameObject.renderer.material.mainTexture = blowoff1;
              yield return new WaitForSeconds(0.025f);
              gameObject.renderer.material.mainTexture = empty;
              yield return new WaitForSeconds(0.025f);


          }

        void Update () {
            if(PlayerPrefs.GetInt("blowoffTrigger4")==1)
            {
                flag=true;
                StartCoroutine("blowoff");
                PlayerPrefs.SetInt("blowoffTrigger4",0);
            }
        
    }
}
