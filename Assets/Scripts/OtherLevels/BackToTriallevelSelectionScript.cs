/*
 * Opens the "TimeTrialLevelSelection" scene through AutoFade when the left mouse button is
 * released over this object's collider, within 100 units of the main camera.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class BackToTriallevelSelectionScript : MonoBehaviour
{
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
                AutoFade.LoadLevel("TimeTrialLevelSelection", 0.4f, 0.4f, Color.black);
            }
        }
    }

    public virtual void Main()
    {
    }
}
