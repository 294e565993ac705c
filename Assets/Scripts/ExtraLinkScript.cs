/*
 * Opens the address in url with Application.OpenURL when the left mouse button is released over
 * this object's collider, within 100 units of the main camera.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ExtraLinkScript : MonoBehaviour
{
    public string url;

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
                Application.OpenURL(url);
            }
        }
    }

    public virtual void Main()
    {
    }
}
