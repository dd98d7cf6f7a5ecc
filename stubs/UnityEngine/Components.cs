// Stand-in for the Unity engine's components and assets (renderers, materials, colliders, audio,
// animations, particles, GUI textures and texts, cameras). Nothing is drawn or played: each keeps
// the state that the game's scripts set and read. Art is missing, so assets are blank.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = Vector2.one, mainTextureOffset;
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
        }
        // The shaders' main colour property is the only one the scripts set.
        public void SetColor(string property, Color value) { if (property == "_Color") color = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        bool ownMaterial;
        internal bool visible;
        // As in Unity, reading material gives the renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
        internal override Component CloneFor(GameObject owner)
        {
            Renderer r = (Renderer)base.CloneFor(owner);
            r.ownMaterial = false;
            r.visible = false;
            return r;
        }
    }
    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }

    public class AudioSource : Behaviour
    {
        float level = 1;
        // As in Unity, the volume stays between 0 and 1.
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public float time;
        public bool isPlaying;
        public void Play() { isPlaying = true; time = 0; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.camera;
            }
        }
        // An orthographic view along the camera's forward axis.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * aspect;
            Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = orthographicSize, w = h * aspect;
            return new Vector3((local.x / w + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
        }
    }

    public enum WrapMode { Once = 1, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0 }

    public class AnimationState
    {
        public string name;
        public float time, speed = 1, length = 1;
        public int layer;
        public WrapMode wrapMode;
        public bool enabled;
        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    // Clips are art and missing: each named clip is a state one second long. A playing state's
    // time moves with the frame, and the clip stops at its end (or at 0 when played backwards).
    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool isPlaying
        {
            get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; }
        }
        public bool IsPlaying(string name) { return this[name].enabled; }
        // The object's default clip.
        public bool Play() { return Play("default"); }
        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            foreach (AnimationState o in states.Values)
                if (o != s && o.layer == s.layer) o.enabled = false;
            if (!s.enabled && (s.speed >= 0 ? s.time >= s.length : s.time <= 0)) s.time = s.speed >= 0 ? 0 : s.length;
            s.enabled = true;
            return true;
        }
        public void Stop() { foreach (AnimationState s in states.Values) Stop(s.name); }
        public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }
        public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                if (s.speed > 0 ? s.time >= s.length : s.speed < 0 && s.time <= 0) { s.time = Mathf.Clamp(s.time, 0, s.length); s.enabled = false; }
            }
        }
        internal override Component CloneFor(GameObject owner)
        {
            Animation a = (Animation)base.CloneFor(owner);
            a.states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> p in states)
                a.states[p.Key] = p.Value.Copy();
            return a;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float startRotation;
        // Emitted particles are counted; nothing is drawn, so none of them dies.
        public int particleCount;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { particleCount += count; }
    }

    // Each emitted particle is a hit-scan along the emitter's up axis: the first collider that it
    // meets is sent OnParticleCollision with the emitter's object.
    public class ParticleEmitter : Component
    {
        public bool emit;
        public float minSize, maxSize, minEmission, maxEmission;
        public Vector3 localVelocity;
        public void Emit(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RaycastHit hit;
                if (Physics.Raycast(new Ray(transform.position, transform.up), out hit, 1000, gameObject))
                    hit.collider.gameObject.SendMessage("OnParticleCollision", gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class GUIStyle { }
    public class GUISkin : Object { }
}
