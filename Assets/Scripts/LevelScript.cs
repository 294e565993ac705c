/*
 * Runs one puzzle level. It spaces the gears evenly, handles the back, restart, hint and next
 * buttons, and counts moves in scoreLabel. On a win it freezes the gears, unlocks the next level
 * and stores the best move count. The scene name is read as five characters followed by the level
 * number, such as "Level12", and the label as "Move:" followed by the count; both are parsed from
 * character 5 on.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class LevelScript : MonoBehaviour
{
    public float gridSize;

    public GameObject backButton;

    public GameObject restartButton;

    public GameObject NextLevelButton;

    public TextMesh scoreLabel;

    public TextMesh bestScoreLabel;

    public GearsBehaviour[] gearsArray;

    internal bool isHintEnable;

    public TextMesh hintLabel;

    private int stateCounter;

    private bool isWin;

    public virtual void Start()
    {
        int i = 1;
        foreach (GearsBehaviour gear in gearsArray)
        {
            // Spreads the gears along x across gridSize. For example, gridSize 20 with 3 gears
            // gives x = 5*i + 10 - 10, so 5, 10 and 15.
            gear.transform.position = new Vector3((gridSize / (gearsArray.Length + 1)) *i+10-gridSize/2, 3, 0);
            i++;
        }

        NextLevelButton.renderer.enabled = false;
        NextLevelButton.collider.enabled = false;
        // The key is the scene name plus "BestScore", e.g. "Level12BestScore". A missing key reads
        // as 0.
        bestScoreLabel.text = ("Best:" + PlayerPrefs.GetInt(Application.loadedLevelName + "BestScore"));
    }

    /// <summary>
    /// Counts the gears that are in state 2 and not mid-turn, and calls Win when the count equals
    /// the number of gears. The counter is cleared afterwards so each check starts from zero.
    /// </summary>
    public virtual void CheckWinCondition()
    {
        foreach (GearsBehaviour gear in gearsArray)
        {
            if (gear.gearState == 2 && gear.isValid)
            {
                stateCounter++;
                if (stateCounter == gearsArray.Length)
                {
                    isWin = true;
                    Win();
                }
            }
        }

        stateCounter = 0;
    }

    public virtual void Win()
    {
        foreach (GearsBehaviour gear in gearsArray)
        {
            gear.freezGear = true;
            gear.transform.animation.Play("FullRotate");
            transform.audio.Play();
        }

        NextLevelButton.renderer.enabled = true;
        NextLevelButton.collider.enabled = true;
        int len = Application.loadedLevelName.Length;
        // Finishing level 12 while "Player Score" is 12 or lower sets it to 13. Replaying an
        // earlier level leaves it unchanged.
        if (UnityBuiltins.parseInt(Application.loadedLevelName.Substring(5, len - 5))>=PlayerPrefs.GetInt("Player Score"))
        {
            PlayerPrefs.SetInt("Player Score", UnityBuiltins.parseInt(Application.loadedLevelName.Substring(5, len - 5))+1 );
        }
        
        // A stored best of 0 counts as none, so any move count replaces it. Otherwise only a lower
        // count is kept.
        if (UnityBuiltins.parseInt(scoreLabel.text.Substring(5, scoreLabel.text.Length - 5))<PlayerPrefs.GetInt(Application.loadedLevelName + "BestScore")||
            PlayerPrefs.GetInt(Application.loadedLevelName + "BestScore") == 0 )
        {
            PlayerPrefs.SetInt(Application.loadedLevelName + "BestScore", UnityBuiltins.parseInt(scoreLabel.text.Substring(5, scoreLabel.text.Length - 5)) );
        }
    }

    public virtual void Update()
    {
        // The buttons are tested in the order back, restart, hint, next, and only the first hit
        // acts.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            if ((
                backButton.transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ))
            {
                AutoFade.LoadLevel("LevelSelection", 0.4f, 0.4f, Color.black);
            }
            else if ((
                restartButton.transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ))
            {
                AutoFade.LoadLevel(Application.loadedLevel, 0.4f, 0.4f, Color.black);
            }
            else if ((
                hintLabel.transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ))
            {
                // Pushes the toggled flag to every gear so that OnMouseEnter knows whether to
                // highlight.
                isHintEnable = !isHintEnable;
                if (isHintEnable)
                {
                    hintLabel.text = "Noob Mode : On";
                }
                else
                {
                    hintLabel.text = "Noob Mode : Off";
                }

                for (int i = 0; i < gearsArray.Length; i++)
                {
                    gearsArray[i].isHint = isHintEnable;
                }
            }
            else if ((
                NextLevelButton.transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ) && isWin)
            {
                int len = Application.loadedLevelName.Length;
                // Level 45 leads to "CongratScene" and sets "isTrialUnlock" to 10, the value the
                // time-trial menu checks. Any other level loads the next one, e.g. "Level12" loads
                // "Level13".
                if (UnityBuiltins.parseInt(Application.loadedLevelName.Substring(5, len - 5))==45)
                {
                    AutoFade.LoadLevel("CongratScene", 0.4f, 0.4f, Color.black);
                    PlayerPrefs.SetInt("isTrialUnlock",10);
                }
                else
                {
                    AutoFade.LoadLevel(Application.loadedLevelName.Substring(0, 5) + (UnityBuiltins.parseInt(Application.loadedLevelName.Substring(5, len - 5)) + 1), 0.4f, 0.4f, Color.black);
                }
            }
        }
    }

    public virtual void GearRotated()
    {
        // Adds one move, e.g. "Move:7" becomes "Move:8".
        scoreLabel.text = ("Move:" + (UnityBuiltins.parseInt(scoreLabel.text.Substring(5, scoreLabel.text.Length - 5)) + 1));
    }

    public virtual void Main()
    {
    }
}
