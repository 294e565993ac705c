/*
 * Drives the level selection pages: five packs of nine levels, 45 in all, with scrollState holding
 * the current page from 1 to 5. Start locks every level above the saved "Player Score". FreezStart
 * and FreezEnd block and restore clicks on all levels, and the arrow scripts call Scroll_Left and
 * Scroll_Right.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class LevelScroll : MonoBehaviour
{
    internal int scrollState;

    public GameObject lockObject;

    public virtual void Start()
    {
        scrollState = 1;
        // levelNumber is not reset for each pack, so pack i holds levels 9(i-1)+1 to 9i; for
        // example, pack 2 holds Level10 to Level18.
        int levelNumber = 1;
        LevelSelectionScript levelScript = null;
        for (int i = 1; i <= 5; i++)
        {
            for (; levelNumber <= 9 * i; levelNumber++)
            {
                // With Player Score 13, levels 1 to 13 are unlocked, and levels 14 to 45 get the
                // lock texture and lose their name label. Level 1 stays unlocked even at the
                // default score of 0.
                if (levelNumber > PlayerPrefs.GetInt("Player Score") && levelNumber != 1)
                {
                    transform.FindChild("LevelPack_" + i).FindChild("Level" + levelNumber).renderer.material.SetTexture("_MainTex", lockObject.renderer.material.mainTexture);
                    transform.FindChild("LevelPack_" + i).FindChild("Level" + levelNumber).FindChild("LevelNameLabel").renderer.enabled = false;
                }
                else
                {
                    levelScript = transform.FindChild("LevelPack_" + i).FindChild("Level" + levelNumber).GetComponent<LevelSelectionScript>();
                    levelScript.isUnlocked = true;
                }
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void FreezStart()
    {
        int levelNumber = 1;
        LevelSelectionScript levelScript = null;
        for (int i = 1; i <= 5; i++)
        {
            for (; levelNumber <= 9 * i; levelNumber++)
            {
                levelScript = transform.FindChild("LevelPack_" + i).FindChild("Level" + levelNumber).GetComponent<LevelSelectionScript>();
                levelScript.isFreez = true;
            }
        }
    }

    public virtual void FreezEnd()
    {
        int levelNumber = 1;
        LevelSelectionScript levelScript = null;
        for (int i = 1; i <= 5; i++)
        {
            for (; levelNumber <= 9 * i; levelNumber++)
            {
                levelScript = transform.FindChild("LevelPack_" + i).FindChild("Level" + levelNumber).GetComponent<LevelSelectionScript>();
                levelScript.isFreez = false;
            }
        }
    }

    public virtual void Scroll_Left()
    {
        // On page 3, for example, this plays "LevelScroll(3-2)" and then moves to page 2. The
        // arrows hide themselves at pages 1 and 5.
        gameObject.animation.Play("LevelScroll(" + scrollState + "-" + (scrollState - 1) + ")");
        scrollState--;
    }

    public virtual void Scroll_Right()
    {
        gameObject.animation.Play("LevelScroll(" + scrollState + "-" + (scrollState + 1) + ")");
        scrollState++;
    }

    public virtual void Main()
    {
    }
}
