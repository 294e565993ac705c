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
        int levelNumber = 1;
        LevelSelectionScript levelScript = null;
        for (int i = 1; i <= 5; i++)
        {
            for (; levelNumber <= 9 * i; levelNumber++)
            {
                if (levelNumber > PlayerPrefs.GetInt("Player Score") && levelNumber != 1)
                {
                    (((transform.FindChild("LevelPack_" + i) as Transform).FindChild("Level" + levelNumber) as Transform).renderer.material as Material).SetTexture("_MainTex", lockObject.renderer.material.mainTexture);
                    ((((transform.FindChild("LevelPack_" + i) as Transform).FindChild("Level" + levelNumber) as Transform).FindChild("LevelNameLabel") as Transform).renderer as Renderer).enabled = false;
                }
                else
                {
                    levelScript = ((((transform.FindChild("LevelPack_" + i) as Transform).FindChild("Level" + levelNumber) as Transform).GetComponent<LevelSelectionScript>() as LevelSelectionScript));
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
                levelScript = (((transform.FindChild("LevelPack_" + i) as Transform).FindChild("Level" + levelNumber) as Transform).GetComponent<LevelSelectionScript>() as LevelSelectionScript);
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
                levelScript = (((transform.FindChild("LevelPack_" + i) as Transform).FindChild("Level" + levelNumber) as Transform).GetComponent<LevelSelectionScript>() as LevelSelectionScript);
                levelScript.isFreez = false;
            }
        }
    }

    public virtual void Scroll_Left()
    {
        (gameObject.animation as Animation).Play("LevelScroll(" + scrollState + "-" + (scrollState - 1) + ")");
        scrollState--;
    }

    public virtual void Scroll_Right()
    {
        (gameObject.animation as Animation).Play("LevelScroll(" + scrollState + "-" + (scrollState + 1) + ")");
        scrollState++;
    }

    public virtual void Main()
    {
    }
}
