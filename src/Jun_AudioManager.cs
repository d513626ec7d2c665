/*
 * Plays one-shot sounds through a single AudioSource on a GameObject that inter creates on first
 * use and keeps across scene loads. Play skips a null setting or clip and uses the setting's
 * volume as the one-shot scale.
 */
using UnityEngine;

/// <summary>
/// 音效管理，跨场景保留
/// </summary>
public class Jun_AudioManager : MonoBehaviour
{
    private static Jun_AudioManager m_inter;

    public static Jun_AudioManager inter
    {
        get
        {
            if (m_inter == null)
            {
                GameObject go = new GameObject("Jun_AudioManager");
                go.AddComponent<AudioSource>();
                m_inter = go.AddComponent<Jun_AudioManager>();
                DontDestroyOnLoad(go);
            }
            return m_inter;
        }
    }

    /// <summary>
    /// 播放一次
    /// </summary>
    public void Play(Jun_AudioSetting setting)
    {
        if (setting == null || setting.clip == null)
        {
            return;
        }
        GetComponent<AudioSource>().PlayOneShot(setting.clip, setting.volume);
    }
}
