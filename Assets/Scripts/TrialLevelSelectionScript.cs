/*
 * Time-trial menu. When "isTrialUnlock" equals 10, which finishing level 45 sets, it shows the
 * easy, normal and hard trials with their best scores and loads the matching scene on click.
 * Otherwise Start changes nothing and clicks are ignored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class TrialLevelSelectionScript : MonoBehaviour
{
    public Transform easyTrial;

    public Transform normalTrial;

    public Transform hardTrial;

    public TextMesh easyScore;

    public TextMesh normalScore;

    public TextMesh hardScore;

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("isTrialUnlock") == 10)
        {
            easyTrial.renderer.enabled = true;
            // For each trial, the lock overlay is hidden and its score label is shown.
            easyTrial.FindChild("TrialEasy_Unlock").renderer.enabled = false;
            easyTrial.FindChild("E_ScoreLabel").renderer.enabled = true;
            // These best-score keys are the same ones that ExtraGearScript resets to 0. A missing
            // key reads as 0.
            int score = PlayerPrefs.GetInt("TimeTrial_Easy_BestScore");
            easyScore.text = ("" + score);
            normalTrial.renderer.enabled = true;
            normalTrial.FindChild("TrialNormal_Unlock").renderer.enabled = false;
            normalTrial.FindChild("N_ScoreLabel").renderer.enabled = true;
            score = PlayerPrefs.GetInt("TimeTrial_Normal_BestScore");
            normalScore.text = ("" + score);
            hardTrial.renderer.enabled = true;
            hardTrial.FindChild("TrialHard_Unlock").renderer.enabled = false;
            hardTrial.FindChild("H_ScoreLabel").renderer.enabled = true;
            score = PlayerPrefs.GetInt("TimeTrial_Hard_BestScore");
            hardScore.text = ("" + score);
        }
    }

    public virtual void Update()
    {
        // The unlock value is read again on every click, so the trials stay unclickable until it
        // is 10.
        if (Input.GetMouseButtonUp(0) && PlayerPrefs.GetInt("isTrialUnlock") == 10)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit trialHit = default(RaycastHit);
            // Only the first trial hit loads, tested in the order easy, normal, hard.
            if (easyTrial.collider.Raycast(ray, out trialHit, 100f))
            {
                AutoFade.LoadLevel("TimeTrial_Easy", 0.4f, 0.4f, Color.black);
            }
            else if (normalTrial.collider.Raycast(ray, out trialHit, 100f))
            {
                AutoFade.LoadLevel("TimeTrial_Normal", 0.4f, 0.4f, Color.black);
            }
            else if (hardTrial.collider.Raycast(ray, out trialHit, 100f))
            {
                AutoFade.LoadLevel("TimeTrial_Hard", 0.4f, 0.4f, Color.black);
            }
        }
    }

    public virtual void Main()
    {
    }
}
