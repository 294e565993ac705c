/*
 * Cycles this object's main texture through creditTex. It starts at index 0, moves to the next
 * index every five seconds and wraps back to 0 after index 3, so at least four textures are
 * expected.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class CREDITScript : MonoBehaviour
{
    internal int counter;

    public Texture[] creditTex;

    public float timer;

    public virtual void Start()
    {
        timer = 0;
        counter = 0;
        renderer.material.SetTexture("_MainTex", creditTex[0]);
    }

    public virtual void Update()
    {
        timer += Time.deltaTime;
        // The timer is set back to 0 rather than reduced by 5, so leftover frame time is dropped
        // at each switch.
        if (!(timer < 5))
        {
            counter++;
            if (counter > 3)
            {
                counter = 0;
            }

            renderer.material.SetTexture("_MainTex", creditTex[counter]);
            timer = 0;
        }
    }

    public virtual void Main()
    {
    }
}
