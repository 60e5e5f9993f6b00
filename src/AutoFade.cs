using UnityEngine;
using UnityEngine.SceneManagement;

//Covers the screen with a colour, loads the level, then uncovers it again
public class AutoFade : MonoBehaviour
{
    private static AutoFade m_Instance = null;
    public Color color;
    private string m_LevelName;
    private float m_FadeOutTime;
    private float m_FadeInTime;
    private bool m_Loaded;

    // Starts one fade; a call while a fade runs does nothing
    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        if (m_Instance != null)
        {
            return;
        }
        GameObject fader = new GameObject("AutoFade");
        DontDestroyOnLoad(fader);
        m_Instance = fader.AddComponent<AutoFade>();
        m_Instance.m_LevelName = level;
        m_Instance.m_FadeOutTime = fadeOutTime;
        m_Instance.m_FadeInTime = fadeInTime;
        m_Instance.color = color;
        m_Instance.color.a = 0;
    }

    // The alpha rises to 1 over the fade-out time, the level loads, then it falls back to 0
    void Update()
    {
        if (!m_Loaded)
        {
            color.a += Time.deltaTime / m_FadeOutTime;
            if (color.a >= 1)
            {
                color.a = 1;
                m_Loaded = true;
                SceneManager.LoadScene(m_LevelName);
            }
        }
        else
        {
            color.a -= Time.deltaTime / m_FadeInTime;
            if (color.a <= 0)
            {
                color.a = 0;
                Destroy(gameObject);
            }
        }
    }
}
