/*
 * A clickable gear whose second completed quarter-state wipes saved progress and then returns to
 * the main menu. It resets the unlocked level count, the best scores of levels 1 to 45, the
 * time-trial unlock and the three trial best scores. A click plays a rotation clip chosen by the
 * current state, and ChangeState advances that state.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ExtraGearScript : MonoBehaviour
{
    public int gearStartRotation;

    public int gearState;

    public bool isValid;

    private AudioSource a_Rotate;

    private AudioSource a_RotateDone;

    public bool freezGear;

    public virtual void Start()
    {
        transform.Rotate(0,gearStartRotation,0);
        // The start state is counted in quarter turns. For example, a start rotation of 180 gives
        // state 2.
        gearState = gearStartRotation / 90;
        isValid = true;
        // The first two AudioSource components become the rotate and rotate-done sounds, so the
        // object needs at least two.
        Component[] audios = GetComponents(typeof(AudioSource));
        a_Rotate = audios[0] as AudioSource;
        a_RotateDone = audios[1] as AudioSource;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            if ((transform.collider.Raycast(ray, out hit, 100f) && !transform.animation.isPlaying) && !freezGear)
            {
                RotateGear();
            }
        }
    }

    public virtual void RotateGear()
    {
        isValid = false;
        // The clip name is "c" plus the state, e.g. "c1" for state 1.
        transform.animation.Play("c" + gearState);
        a_Rotate.Play();
    }

    public virtual void ChangeState()
    {
        gearState++;
        // States run 0 to 3. Reaching 2 triggers the reset, and 4 wraps back to 0.
        if (gearState == 2)
        {
            isValid = true;
            a_RotateDone.Play();
            // A value of 1 leaves only level 1 unlocked in the selection screen.
            PlayerPrefs.SetInt("Player Score", 1);
            for (int i = 1; i <= 45; i++)
            {
                PlayerPrefs.SetInt(("Level" + i) + "BestScore", 0 );
            }

            PlayerPrefs.SetInt("isTrialUnlock", 0 );
            PlayerPrefs.SetInt("TimeTrial_Easy_BestScore", 0 );
            PlayerPrefs.SetInt("TimeTrial_Normal_BestScore", 0 );
            PlayerPrefs.SetInt("TimeTrial_Hard_BestScore", 0 );
            AutoFade.LoadLevel("MainMenu", 0.4f, 0.4f, Color.black);
        }
        else if (gearState == 4)
        {
            gearState = 0;
        }       
    }

    public virtual void GoToNextLevel()
    {
    }

    public virtual void Main()
    {
    }
}
