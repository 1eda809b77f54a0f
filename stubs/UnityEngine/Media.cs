// Stand-in for Unity's sound, animation, particle and mesh components. Nothing is heard or drawn:
// each keeps the state that the game reads (what plays, for how long, what is enabled).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;
        float end;

        /// <summary>
        /// With no clip, Play leaves isPlaying true until Stop; Unity plays nothing and reports
        /// false.
        /// </summary>
        public bool isPlaying { get { return playing && (loop || clip == null || Time.time < end); } }
        public void Play() { playing = true; end = Time.time + (clip != null ? clip.length : 0f); }
        public void Stop() { playing = false; }
        /// <summary>
        /// Pause acts as Stop here, with no UnPause; Unity keeps the position so playback can
        /// resume.
        /// </summary>
        public void Pause() { playing = false; }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float start;

        public void AddClip(AnimationClip animationClip, string newName)
        {
            animationClip.name = newName;
            clips[newName] = animationClip;
            if (clip == null) clip = animationClip;
        }

        public string playingName { get { return isPlaying ? playing.name : null; } }
        public bool isPlaying { get { return playing != null && Time.time - start < playing.length; } }

        public bool Play() { return clip != null && Play(clip.name); }

        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out AnimationClip c))
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            playing = c;
            start = Time.time;
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop; a non-looping Unity system stops on its own.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    // Editor drawing: nothing is drawn here.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
