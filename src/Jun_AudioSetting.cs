/*
 * A clip and its one-shot volume scale, defaulting to full volume.
 */
using UnityEngine;

/// <summary>
/// 音效设置：音频和音量
/// </summary>
[System.Serializable]
public class Jun_AudioSetting
{
    public AudioClip clip;
    public float volume = 1;
}
