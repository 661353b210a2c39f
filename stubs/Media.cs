// Stand-in for the Unity engine's animation, audio and rendering components and for Unity UI's Text,
// written from this project's calls; it is not Unity's code. Nothing is drawn or heard: each keeps what
// the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public struct AnimatorClipInfo
    {
        public float weight;
    }

    public class AnimationEvent
    {
        public AnimatorClipInfo animatorClipInfo;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }

        /// <summary>
        /// Ignores its clip and plays nothing, where Unity plays the clip once through this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material instance;

        public Material material => instance ??= new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetWidth(float start, float end)
        {
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class Material
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(int nameID)
        {
            return floats.GetValueOrDefault(nameID);
        }
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            // IDs here count up from 0 in order of first request; Unity assigns its own ID to each
            // name.
            return ids.TryGetValue(name, out int id) ? id : ids[name] = ids.Count;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Color color;
    }
}
