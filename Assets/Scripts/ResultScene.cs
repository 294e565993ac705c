/*
 * Shows the score saved under "tempKey" and the best score for the mode named by the "LevelType"
 * string. The menu button returns to the time-trial selection, and the restart button replays that
 * mode.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ResultScene : MonoBehaviour
{
    public TextMesh scoreLabel;

    public TextMesh bestScoreLabel;

    public GameObject restartButton;

    public GameObject menuButton;

    public virtual void Start()
    {
        scoreLabel.text = ("Score : " + PlayerPrefs.GetInt("tempKey"));
        // For example, LevelType "TimeTrial_Easy" reads "TimeTrial_Easy_BestScore". A missing key
        // reads as 0.
        int bestScore = PlayerPrefs.GetInt(PlayerPrefs.GetString("LevelType") + "_BestScore");
        bestScoreLabel.text = "Best Score : " + bestScore;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            // The menu button is tested first, so restart acts only when the menu button is not
            // hit.
            if ((
                menuButton.transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ))
            {
                AutoFade.LoadLevel("TimeTrialLevelSelection", 0.4f, 0.4f, Color.black);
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
                // Restart loads the scene whose name is the LevelType string itself.
                AutoFade.LoadLevel(PlayerPrefs.GetString("LevelType"), 0.4f, 0.4f, Color.black);
            }
        }
    }

    public virtual void Main()
    {
    }
}
