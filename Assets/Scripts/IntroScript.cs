using UnityEngine;

[System.Serializable]
public class IntroScript : MonoBehaviour
{
    public void Awake()
    {
        // Reset on each launch so Music starts playback once this run.
        PlayerPrefs.SetInt("isMusic", 0);
    }

    // Use this for initialization
    public void Start()
    {
        AutoFade.LoadLevel("MainMenu", 0.4f, 0.4f, Color.black);
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void Main()
    {

    }
}
