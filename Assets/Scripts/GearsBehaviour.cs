/*
 * A puzzle gear that, when clicked, turns itself and every gear in otherGearsArray, then tells the
 * LevelScript to count one move. Each turn plays a clip chosen by the gear's quarter-turn state.
 * ChangeState then advances that state; on reaching 2 the gear becomes valid again and asks the
 * LevelScript to check for a win. With hints on, hovering tints this gear and its linked gears
 * green.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GearsBehaviour : MonoBehaviour
{
    public LevelScript sceneManager;

    public int gearStartRotation;

    public GearsBehaviour[] otherGearsArray;

    public int gearState;

    public bool isValid;

    private AudioSource a_Rotate;

    private AudioSource a_RotateDone;

    public bool freezGear;

    internal bool isHint;

    public virtual void Start()
    {
        transform.Rotate(0,gearStartRotation,0);
        // For example, a start rotation of 270 gives state 3.
        gearState = gearStartRotation / 90;
        isValid = true;
        Component[] audios = GetComponents(typeof(AudioSource));
        // The first two AudioSource components become the rotate and rotate-done sounds.
        a_Rotate = audios[0] as AudioSource;
        a_RotateDone = audios[1] as AudioSource;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            // A click is ignored while this gear's own animation plays or after Win has frozen it.
            // Linked gears are turned without checking their own animation.
            if ((transform.collider.Raycast(ray, out hit, 100f) && !transform.animation.isPlaying) && !freezGear)
            {
                RotateGear();
                foreach (GearsBehaviour gear in otherGearsArray)
                {
                    gear.RotateGear();
                }

                sceneManager.GearRotated();
            }
        }
    }

    public virtual void RotateGear()
    {
        // Cleared here so CheckWinCondition skips a gear that is still turning. Only ChangeState
        // sets it back, and only on reaching state 2.
        isValid = false;
        transform.animation.Play("c" + gearState);
        a_Rotate.Play();
    }

    public virtual void ChangeState()
    {
        gearState++;
        // States cycle 0, 1, 2, 3, with 4 wrapping back to 0. Only state 2 counts toward a win.
        if (gearState == 2)
        {
            isValid = true;
            sceneManager.CheckWinCondition();
            a_RotateDone.Play();
        }
        else if (gearState == 4)
        {
            gearState = 0;
        }
    }

    public virtual void OnMouseEnter()
    {
        if (isHint)
        {
            for (int i = 0; i < otherGearsArray.Length; i++)
            {
                otherGearsArray[i].renderer.material.color = new Color(0, 1f, 0.14f, 1f);
            }

            renderer.material.color = new Color(0, 1f, 0.14f, 1f);
        }
    }

    public virtual void OnMouseExit()
    {
        // Colours are reset to white whether or not hints are on.
        for (int i = 0; i < otherGearsArray.Length; i++)
        {
            otherGearsArray[i].renderer.material.color = new Color(1, 1, 1, 1);
        }

        renderer.material.color = new Color(1, 1, 1, 1);
    }

    public virtual void Main()
    {
    }
}
