// Stand-in for Unity's renderer, camera, animation, audio, physics and mesh components: they hold the state the game sets and do nothing more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		[NonSerialized] Material m_instance;
		public bool enabled = true;
		/// <summary>
		/// Unity sets isVisible only while some camera renders this renderer; here it is true
		/// whenever the renderer is enabled and its object active.
		/// </summary>
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		public Material material { get => m_instance ??= new Material(m_shared ??= new Material((Shader)null)); set => m_instance = value; }
		public Material sharedMaterial { get => m_instance ?? (m_shared ??= new Material((Shader)null)); set { m_shared = value; m_instance = null; } }
		/// <summary>
		/// Unity gives one entry per material slot; here the array always holds the single
		/// material, and a set keeps only the first element, or null for an empty array.
		/// </summary>
		public Material[] materials { get => new[] { material }; set => material = value.Length > 0 ? value[0] : null; }
		public Material[] sharedMaterials { get => materials; set => materials = value; }
		/// <summary>
		/// Unity's bounds enclose the mesh in world space; here they are a box centred on the
		/// transform, sized by its lossy scale, whatever the mesh.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(transform.lossyScale, Vector3.one));
		public int sortingLayerID, sortingOrder;
		public string sortingLayerName = "Default";
		public bool castShadows, receiveShadows;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform[] bones = new Transform[0]; public Transform rootBone; }
	public class LineRenderer : Renderer { public void SetPosition(int i, Vector3 p) { } public void SetVertexCount(int c) { } }
	public class TrailRenderer : Renderer { public float time; }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	/// <summary>
	/// Unity's mesh getter makes and keeps a copy of the shared mesh for this filter; here mesh and
	/// sharedMesh are the same object, created empty on first read.
	/// </summary>
	public class MeshFilter : Component { Mesh m_mesh; public Mesh mesh { get => m_mesh ??= new Mesh(); set => m_mesh = value; } public Mesh sharedMesh { get => mesh; set => mesh = value; } }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void MarkDynamic() { }
		/// <summary>
		/// Unity's Clear empties all vertex data; here normals, uv and colors keep their arrays.
		/// </summary>
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
		public void RecalculateBounds() { if (vertices.Length == 0) { bounds = default; return; } var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b; }
		public void RecalculateNormals() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Unity returns null for a shader it cannot find; here every name gives a new Shader.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
		public static int PropertyToID(string name) => name.GetHashCode();
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => Get("_MainTex_ST_off", Vector2.zero); set => m_props["_MainTex_ST_off"] = value; }
		public Vector2 mainTextureScale { get => Get("_MainTex_ST_scale", Vector2.one); set => m_props["_MainTex_ST_scale"] = value; }
		T Get<T>(string n, T d) => m_props.TryGetValue(n, out var v) && v is T t ? t : d;
		/// <summary>
		/// Unity answers from the shader's properties; here every name counts as present.
		/// </summary>
		public bool HasProperty(string n) => true;
		public void SetColor(string n, Color c) => m_props[n] = c;
		public Color GetColor(string n) => Get(n, Color.white);
		public void SetFloat(string n, float v) => m_props[n] = v;
		public float GetFloat(string n) => Get(n, 0f);
		public void SetInt(string n, int v) => m_props[n] = v;
		public int GetInt(string n) => Get(n, 0);
		public void SetVector(string n, Vector4 v) => m_props[n] = v;
		public Vector4 GetVector(string n) => Get(n, Vector4.zero);
		public void SetTexture(string n, Texture t) => m_props[n] = t;
		public Texture GetTexture(string n) => Get<Texture>(n, null);
		public void SetTextureOffset(string n, Vector2 v) => m_props[n + "_off"] = v;
		public void SetTextureScale(string n, Vector2 v) => m_props[n + "_scale"] = v;
		public void EnableKeyword(string k) { }
		public void DisableKeyword(string k) { }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		static Camera s_main;
		public static Camera main { get { if (s_main != null && s_main.isActiveAndEnabled) return s_main; s_main = null; foreach (var c in Object.FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera") && c.enabled) return s_main = c; return null; } }
		public static Camera current => main;
		public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();
		public bool orthographic;
		/// <summary>
		/// aspect is read from Screen once, when the camera is built; Unity recomputes it from the
		/// screen size until it is set.
		/// </summary>
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, aspect = (float)Screen.width / Screen.height;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public bool useOcclusionCulling = true;
		public float pixelWidth => Screen.width * rect.width;
		public float pixelHeight => Screen.height * rect.height;
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight);

		float HalfHeight(float dist) => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * dist;
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float dist = orthographic ? 1f : l.z;
			if (Mathf.Abs(dist) < 1e-6f) dist = 1e-6f;
			float hh = HalfHeight(orthographic ? 1f : dist), hw = hh * aspect;
			return new Vector3(l.x / hw * 0.5f + 0.5f, l.y / hh * 0.5f + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float dist = v.z, hh = HalfHeight(orthographic ? 1f : dist), hw = hh * aspect;
			var l = new Vector3((v.x - 0.5f) * 2f * hw, (v.y - 0.5f) * 2f * hh, dist);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
		public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		public Ray ViewportPointToRay(Vector3 v)
		{
			if (orthographic) { var o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)); return new Ray(o, transform.forward); }
			var p = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
			return new Ray(transform.position, p - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
		public void Render() { }
	}

	public class RenderTexture : Texture { public RenderTexture(int w, int h, int d) { width = w; height = h; } public void Create() { } public void Release() { } }

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f, range = 10f; }

	public struct AnimatorStateInfo
	{
		internal int m_hash; internal float m_time;
		public int nameHash => m_hash;
		public int shortNameHash => m_hash;
		public int fullPathHash => m_hash;
		public float normalizedTime => m_time;
		/// <summary>
		/// Unity reports the state's real length and loop flag; here length is always 1 and loop
		/// false, even where stateLength differs.
		/// </summary>
		public float length => 1f;
		public bool loop => false;
		public bool IsName(string name) => Animator.StringToHash(name) == m_hash;
		public bool IsTag(string tag) => false;
	}
	public class RuntimeAnimatorController : Object { }
	public class Avatar : Object { }

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	// No clips play here: a trigger is taken at the animator's next update and enters the state of that name, which
	// lasts stateLength seconds before the default state (hash 0) comes back; Play enters a state the same way.
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
		readonly Dictionary<int, float> m_layerWeights = new Dictionary<int, float>();
		readonly Dictionary<int, int> m_state = new Dictionary<int, int>();
		readonly List<int> m_triggers = new List<int>();
		float m_time;
		public float speed = 1f, stateLength = 1f;
		public bool logWarnings = true, applyRootMotion, fireEvents = true;
		public RuntimeAnimatorController runtimeAnimatorController;
		public Avatar avatar;
		public AnimatorCullingMode cullingMode;
		public AnimatorUpdateMode updateMode;
		public int layerCount => 1;
		public static int StringToHash(string name) { unchecked { int h = 17; foreach (var c in name) h = h * 31 + c; return h; } }
		T Get<T>(int id) => m_params.TryGetValue(id, out var v) && v is T t ? t : default;
		public void SetTrigger(string name) => SetTrigger(StringToHash(name));
		public void SetTrigger(int id) { m_params[id] = true; if (!m_triggers.Contains(id)) m_triggers.Add(id); }
		public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));
		public void ResetTrigger(int id) { m_params[id] = false; m_triggers.Remove(id); }
		public void SetBool(string name, bool v) => SetBool(StringToHash(name), v);
		public void SetBool(int id, bool v) { m_params[id] = v; if (!v) m_triggers.Remove(id); }
		public bool GetBool(string name) => Get<bool>(StringToHash(name));
		public bool GetBool(int id) => Get<bool>(id);
		public void SetFloat(string name, float v) => m_params[StringToHash(name)] = v;
		public void SetFloat(int id, float v) => m_params[id] = v;
		public void SetFloat(string name, float v, float dampTime, float deltaTime) => SetFloat(name, v);
		public float GetFloat(string name) => Get<float>(StringToHash(name));
		public float GetFloat(int id) => Get<float>(id);
		public void SetInteger(string name, int v) => m_params[StringToHash(name)] = v;
		public void SetInteger(int id, int v) => m_params[id] = v;
		public int GetInteger(string name) => Get<int>(StringToHash(name));
		public int GetInteger(int id) => Get<int>(id);
		public bool IsParameterControlledByCurve(string name) => false;
		public bool IsParameterControlledByCurve(int id) => false;
		public void SetLayerWeight(int layer, float w) => m_layerWeights[layer] = w;
		public float GetLayerWeight(int layer) => m_layerWeights.TryGetValue(layer, out var w) ? w : (layer == 0 ? 1f : 0f);
		public int GetLayerIndex(string name) => -1;
		public string GetLayerName(int layer) => "Base Layer";
		public void Play(string state, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(state), layer, normalizedTime);
		public void Play(int hash, int layer = -1, float normalizedTime = float.NegativeInfinity) { m_state[Math.Max(layer, 0)] = hash; m_time = float.IsInfinity(normalizedTime) ? 0f : normalizedTime * stateLength; }
		public void CrossFade(string state, float t, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(state, layer, normalizedTime);
		public void CrossFade(int hash, float t, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(hash, layer, normalizedTime);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { m_hash = m_state.TryGetValue(layer, out var h) ? h : 0, m_time = stateLength > 0f ? m_time / stateLength : 1f };
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => default;
		public bool IsInTransition(int layer) => false;
		public void Update(float deltaTime)
		{
			m_time += deltaTime * speed;
			if (m_triggers.Count > 0) { int id = m_triggers[0]; m_triggers.RemoveAt(0); m_params[id] = false; Play(id, 0, 0f); }
			else if (m_state.TryGetValue(0, out var s) && s != 0 && m_time >= stateLength) Play(0, 0, 0f);
		}
		internal void Tick() { if (enabled && gameObject.activeInHierarchy) Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime); }
		public void Rebind() { m_params.Clear(); m_state.Clear(); m_triggers.Clear(); m_time = 0f; }
	}
	public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers, CullUpdateTransforms = 1, CullCompletely }

	public class AnimationState { public string name; public float speed = 1f, time, normalizedTime, length = 1f, weight; public bool enabled; public WrapMode wrapMode; }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Unity gives null for a name with no clip; here any name creates and keeps a new
		/// AnimationState, so Play with any name returns true.
		/// </summary>
		public AnimationState this[string name] => m_states.TryGetValue(name, out var s) ? s : m_states[name] = new AnimationState { name = name };
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string name) { isPlaying = true; this[name].enabled = true; return true; }
		public void CrossFade(string name, float fade = 0.3f) => Play(name);
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Unity stops only the named animation; here the name is ignored and all playing stops.
		/// </summary>
		public void Stop(string name) { isPlaying = false; }
		public bool IsPlaying(string name) => isPlaying && m_states.TryGetValue(name, out var s) && s.enabled;
		public void Sample() { }
	}

	public class AudioClip : Object
	{
		public float length;
		public int samples, channels = 1, frequency = 44100;
		public bool isReadyToPlay => true;
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true, bypassEffects, ignoreListenerVolume, ignoreListenerPause, spatialize;
		public float volume = 1f, pitch = 1f, panLevel = 1f, pan, spatialBlend, minDistance = 1f, maxDistance = 500f, dopplerLevel = 1f, time;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true only with a clip set and stays true until Stop or Pause, unlike
		/// Unity, where a clip that does not loop clears it when it ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) => Play();
		public void PlayDelayed(float delay) => Play();
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { }
	}
	public class AudioListener : Behaviour { public static float volume = 1f; public static bool pause; }

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f, startDelay, startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, playbackSpeed = 1f, duration = 5f, time, gravityModifier;
		public Color startColor = Color.white;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public int maxParticles = 1000;
		public int particleCount => 0;
		public bool isPlaying { get; private set; }
		public bool isStopped => !isPlaying;
		public bool isPaused { get; private set; }
		public bool IsAlive() => isPlaying;
		public bool IsAlive(bool withChildren) => isPlaying;
		public void Play() { isPlaying = true; isPaused = false; }
		public void Play(bool withChildren) => Play();
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) => Stop();
		public void Pause() { isPaused = true; }
		public void Pause(bool withChildren) => Pause();
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }
		public void Emit(int count) { }
	}
	public class ParticleEmitter : Component { public bool emit; public float minEmission, maxEmission; public void ClearParticles() { } }
	public class ParticleRenderer : Renderer { }
}
