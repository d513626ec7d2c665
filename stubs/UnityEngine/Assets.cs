// A stand-in for the Unity engine: assets (Sprite, Material, AudioClip) and the Camera and AudioSource components.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Camera : Behaviour
    {
        [SerializeField] Rect m_Rect = new Rect(0, 0, 1, 1);

        public Rect rect
        {
            get => m_Rect;
            set => m_Rect = value;
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);

        /// <summary>
        /// Only logs the clip name and ignores volumeScale; Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else
                Engine.log.WriteLine("Audio: plays " + clip.name);
        }
    }
}
