/*
 * Quits the application when the left mouse button is released over this object. The ray from the
 * main camera is tested only against this object's collider.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ExitButtonScript : MonoBehaviour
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
                Application.Quit();
            }
        }
    }

    public virtual void Main()
    {
    }
}
