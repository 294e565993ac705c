/*
 * Runs one fade-out, level load and fade-in on a temporary object that survives the load.
 * LoadLevel calls StartFade, which creates the single AutoFade and stores the timings and colour,
 * then sets the level name or index on it. Update raises m_Alpha to 1 over the fade-out time and
 * loads the level. It then lowers m_Alpha to 0 over the fade-in time and destroys the object.
 * OnGUI tints the whole screen at m_Alpha on every GUI pass.
 */
using UnityEngine;

// Fades the screen to a colour, loads a level, and fades back in; kept across the load, drawn in OnGUI.
[System.Serializable]
public class AutoFade : MonoBehaviour
{
    /// <summary>
    /// Set from StartFade until the fade-in ends, and while it is set, further LoadLevel calls do
    /// nothing.
    /// </summary>
    private static AutoFade m_Instance;
    private string m_LevelName;
    private int m_LevelIndex;
    private float m_FadeOutTime;
    private float m_FadeInTime;
    private Color m_Color;
    private float m_Alpha;
    private bool m_Loaded;

    public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
    {
        AutoFade fade = StartFade(aFadeOutTime, aFadeInTime, aColor);
        if (fade != null)
        {
            fade.m_LevelName = aLevelName;
        }
    }

    public static void LoadLevel(int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor)
    {
        AutoFade fade = StartFade(aFadeOutTime, aFadeInTime, aColor);
        if (fade != null)
        {
            fade.m_LevelIndex = aLevelIndex;
        }
    }

    // A call while a fade runs is ignored.
    private static AutoFade StartFade(float aFadeOutTime, float aFadeInTime, Color aColor)
    {
        if (m_Instance != null)
        {
            return null;
        }
        GameObject fadeObject = new GameObject("AutoFade");
        DontDestroyOnLoad(fadeObject);
        m_Instance = fadeObject.AddComponent<AutoFade>();
        m_Instance.m_FadeOutTime = aFadeOutTime;
        m_Instance.m_FadeInTime = aFadeInTime;
        m_Instance.m_Color = aColor;
        return m_Instance;
    }

    public void Update()
    {
        if (!m_Loaded)
        {
            // With a fade-out of 0.5 s and 0.1 s frames, alpha rises by 0.2 per frame and reaches
            // 1 after about five frames.
            m_Alpha += Time.deltaTime / m_FadeOutTime;
            if (m_Alpha >= 1)
            {
                m_Alpha = 1;
                // Switching to the fade-in branch here means the level loads only once.
                m_Loaded = true;
                // The index overload leaves m_LevelName null, so a given name takes priority over
                // the index.
                if (m_LevelName != null)
                {
                    Application.LoadLevel(m_LevelName);
                }
                else
                {
                    Application.LoadLevel(m_LevelIndex);
                }
            }
        }
        else
        {
            m_Alpha -= Time.deltaTime / m_FadeInTime;
            if (m_Alpha <= 0)
            {
                // Clearing the instance before destroying the object lets the next LoadLevel start
                // a new fade.
                m_Instance = null;
                Destroy(gameObject);
            }
        }
    }

    public void OnGUI()
    {
        // The white texture takes on this colour, so m_Alpha alone sets how opaque the cover is.
        GUI.color = new Color(m_Color.r, m_Color.g, m_Color.b, m_Alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
