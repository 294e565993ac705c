using UnityEngine;

[System.Serializable]
public class Music : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        // 0 means music is not yet playing; 2000 marks it started so later Awakes skip playback.
        if (PlayerPrefs.GetInt("isMusic") == 0)
        {
            transform.audio.Play();
            PlayerPrefs.SetInt("isMusic", 2000);
        }
    }

    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void Main()
    {

    }
}
