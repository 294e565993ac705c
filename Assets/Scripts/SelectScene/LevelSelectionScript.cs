/*
 * A level tile that loads the scene named after its own game object, e.g. "Level7", when clicked.
 * It does so only if LevelScroll has marked it unlocked and it is not frozen.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class LevelSelectionScript : MonoBehaviour
{
    public bool isFreez;

    public bool isUnlocked;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            if (((
                transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ) && !isFreez) && isUnlocked)
            {
                AutoFade.LoadLevel(gameObject.name, 0.4f, 0.4f, Color.black);
            }
        }
    }

    public virtual void Main()
    {
    }
}
