/*
 * Plays the title animation and its rotate sound the first time this object is clicked, and hides
 * the press-any-key label. ReachEnd then stops the rotate sound and plays the finishing one.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MainMenuScript : MonoBehaviour
{
    public GameObject pressAnyKeyLabel;

    private AudioSource a_Rotate;

    private AudioSource a_RotateDone;

    private AudioSource a_Music;

    private bool playedOnce;

    public virtual void Awake()
    {
        // Done in Awake so the sounds are cached before any Update. The first two AudioSource
        // components are used, so the object needs at least two.
        Component[] audios = GetComponents(typeof(AudioSource));
        a_Rotate = audios[0] as AudioSource;
        a_RotateDone = audios[1] as AudioSource;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            // playedOnce keeps later clicks from restarting the animation or the sound.
            if ((
                transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ) && !playedOnce)
            {
                transform.animation.Play();
                a_Rotate.Play();
                playedOnce = true;
                pressAnyKeyLabel.SetActive(false);
            }
        }
    }

    public virtual void ReachEnd()
    {
        a_Rotate.Stop();
        a_RotateDone.Play();
    }

    public virtual void Main()
    {
    }
}
