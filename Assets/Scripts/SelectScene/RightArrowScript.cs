/*
 * Scrolls the level selection one page right when clicked. On page 5 the arrow hides itself and
 * disables its collider so it cannot scroll past the last page.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class RightArrowScript : MonoBehaviour
{
    public LevelScroll LevelScroll;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            if ((
                transform.collider  as Collider).Raycast(
                    ray
                    ,
                    out hit
                    ,
                    100f
                ))
            {
                LevelScroll.Scroll_Right();
            }
        }

        // Checked every frame after any click, so the arrow disappears in the same frame that the
        // page reaches 5.
        if (LevelScroll.scrollState == 5)
        {
            gameObject.renderer.enabled = false;
            gameObject.collider.enabled = false;
        }
        else
        {
            gameObject.renderer.enabled = true;
            gameObject.collider.enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
