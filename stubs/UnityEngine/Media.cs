// Stand-in for the engine's media and drawing types (UnityEngine: AudioSource, AudioClip, Animation,
// AnimationClip, Renderer, Material, Texture, MovieTexture, GUITexture, GUIText, TextMesh, Light,
// ParticleEmitter, Gizmos, RenderSettings): they keep their state and play for their length; nothing is
// decoded, drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float volume = 1, pitch = 1;
        bool playing, looping;
        float startedAt, playedLength, oneShotUntil;
        /// <summary>True for the played clip's length after Play, for ever while loop.</summary>
        bool ClipPlaying => playing && (looping || Time.realtimeSinceStartup - startedAt < playedLength);
        public bool isPlaying => ClipPlaying || Time.realtimeSinceStartup < oneShotUntil;
        /// <summary>A clip that has ended stays stopped when loop is set.</summary>
        public bool loop
        {
            get => looping;
            set { playing = ClipPlaying; looping = value; }
        }
        public void Play()
        {
            playing = clip != null;
            playedLength = playing ? clip.length : 0;
            startedAt = Time.realtimeSinceStartup;
        }
        public void Stop() { playing = false; oneShotUntil = 0; }
        public void PlayOneShot(AudioClip oneShot) => oneShotUntil = Time.realtimeSinceStartup + oneShot.length;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public sealed class AnimationClip : Object
    {
        public float length { get; }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playingClip;
        float startedAt;
        /// <summary>The default clip: the first one added.</summary>
        public AnimationClip clip;
        public bool isPlaying => playingClip != null && Time.time - startedAt < playingClip.length;
        public void AddClip(AnimationClip added, string newName)
        {
            clips[newName] = added;
            if (clip == null) clip = added;
        }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            if (animation == null || !clips.TryGetValue(animation, out AnimationClip found))
            {
                Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            playingClip = found;
            startedAt = Time.time;
            return true;
        }
        public AnimationClip GetClip(string name) => clips.TryGetValue(name, out AnimationClip c) ? c : null;
        public bool IsPlaying(string name) => isPlaying && clips.TryGetValue(name, out AnimationClip c) && c == playingClip;
        public void Stop() => playingClip = null;
    }

    public class Texture : Object { }

    public sealed class Texture2D : Texture
    {
        /// <summary>
        /// This stub ignores the width and height arguments and keeps no pixels. In Unity the
        /// constructor creates a texture of that size, which its width and height properties
        /// report.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public sealed class MovieTexture : Texture
    {
        public bool loop;
        public float duration { get; }
        bool playing;
        float position, startedAt;
        public MovieTexture(string name, float duration) { this.name = name; this.duration = duration; }
        float Elapsed => position + (playing ? Time.realtimeSinceStartup - startedAt : 0);
        /// <summary>True from Play for the movie's duration, for ever while loop.</summary>
        public bool isPlaying => playing && (loop || Elapsed < duration);
        public void Play()
        {
            if (isPlaying) return;
            if (Elapsed >= duration) position = 0;
            playing = true;
            startedAt = Time.realtimeSinceStartup;
        }
        public void Pause() { position = Elapsed; playing = false; }
        public void Stop() { playing = false; position = 0; }
    }

    public sealed class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material current;
        public bool enabled = true;
        public Material material { get => current ?? (current = new Material()); set => current = value; }
    }

    public sealed class SkinnedMeshRenderer : Renderer { }

    public class GUIElement : Behaviour
    {
        internal virtual Rect ScreenRect() => new Rect();
    }

    /// <summary>Drawn at transform.position (screen fractions) offset by pixelInset.</summary>
    public sealed class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        internal override Rect ScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    /// <summary>Anchored at its upper left corner at transform.position (screen fractions).</summary>
    public sealed class GUIText : GUIElement
    {
        public string text = string.Empty;
        public Material material = new Material();
        /// <summary>
        /// The text is measured as a fixed 8 pixels per character and 16 pixels high. For example,
        /// "Score" gives a 40 by 16 rect. Unity measures it with the font's real glyph sizes.
        /// </summary>
        internal override Rect ScreenRect() => new Rect(transform.position.x * Screen.width,
            transform.position.y * Screen.height - 16, (text ?? string.Empty).Length * 8, 16);
    }

    public sealed class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public sealed class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        /// <summary>
        /// The body is empty, so nothing is drawn. In Unity this draws a line in the scene view in
        /// Gizmos.color.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
