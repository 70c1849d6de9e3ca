// Stand-in for the Unity engine: renderers, materials, textures, plain colliders and rigidbodies, the camera,
// sound and particles. Nothing is drawn or heard; what the scripts set is kept and can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public int renderQueue = 2000;
		public Material() { }
		public Material(Material source) { name = source.name; renderQueue = source.renderQueue; foreach (var p in source.props) props[p.Key] = p.Value; }
		T Get<T>(string key, T fallback) => props.TryGetValue(key, out var v) ? (T)v : fallback;
		public Texture GetTexture(string key) => Get<Texture>(key, null);
		public void SetTexture(string key, Texture t) => props[key] = t;
		public Color GetColor(string key) => Get(key, Color.white);
		public void SetColor(string key, Color c) => props[key] = c;
		public float GetFloat(string key) => Get(key, 0f);
		public void SetFloat(string key, float f) => props[key] = f;
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureScale { get => Get("_MainTex_Scale", Vector2.one); set => props["_MainTex_Scale"] = value; }
		public Vector2 mainTextureOffset { get => Get("_MainTex_Offset", Vector2.zero); set => props["_MainTex_Offset"] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		/// <summary>
		/// With none assigned, a fresh empty Material is made here; Unity's getter instead returns
		/// a per-renderer copy of the shared material.
		/// </summary>
		public Material material { get => _material ??= new Material(); set => _material = value; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		/// <summary>
		/// format, mipmap and linear are ignored in this stub, unlike Unity, which uses them for
		/// the texture's storage.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { }
		/// <summary>
		/// Coordinates outside the texture give Color.clear in this stub; Unity clamps or repeats
		/// them according to the wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) => x < 0 || y < 0 || x >= width || y >= height ? Color.clear : pixels[y * width + x];
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() => (Color[])pixels.Clone();
		/// <summary>
		/// miplevel is ignored here and the full-size pixels come back, as no mip levels are kept;
		/// Unity returns the requested level.
		/// </summary>
		public Color[] GetPixels(int miplevel) => GetPixels();
		public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
		public void SetPixels(Color[] colors, int miplevel) => SetPixels(colors);
		/// <summary>
		/// Apply does nothing in this stub; Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		// A real PNG: 8-bit RGBA, rows from the top, as the engine writes it.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					var c = pixels[y * width + x];
					foreach (var f in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255));
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BE(ihdr, 0, (uint)width); BE(ihdr, 4, (uint)height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BE(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			BE(b, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BE(b, 8 + data.Length, ~crc);
			s.Write(b);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// A plain Collider gets zero-size bounds at its position here, so a ray hits it only
		/// through that exact point; Unity uses the collider's real shape.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			if (!bounds.IntersectRay(ray, out var d) || d > distance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this };
			return true;
		}
	}

	// Boxes stay aligned to the world's axes: the centre moves with the transform, the size scales by lossyScale.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				var s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static RaycastHit Cast(Ray ray, float distance)
		{
			RaycastHit best = default;
			best.distance = float.PositiveInfinity;
			foreach (var c in Host.Colliders())
				if (c.gameObject.layer != 2 && c.Raycast(ray, out var h, distance) && h.distance < best.distance) best = h;
			return best;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => Cast(new Ray(origin, direction), distance).collider;
		public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = Cast(ray, distance); return hit.collider; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		/// <summary>
		/// Force and Acceleration assume a fixed 0.02-second step here; Unity scales by
		/// Time.fixedDeltaTime, which is 0.02 only by default.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) =>
			velocity += mode == ForceMode.Force ? force / mass * 0.02f : mode == ForceMode.Impulse ? force / mass : mode == ForceMode.Acceleration ? force * 0.02f : force;
		public void AddRelativeTorque(Vector3 torque) => angularVelocity += transform.rotation * torque / mass * 0.02f;
		internal void Move(float dt)
		{
			if (isKinematic || dt <= 0) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= 1 / (1 + drag * dt);
			angularVelocity *= 1 / (1 + angularDrag * dt);
			transform.position += velocity * dt;
			if (angularVelocity.magnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	// A camera looking straight down (-y): screen x maps to world x, screen y to world z, around its position.
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public static Camera main => Host.Live.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
		/// <summary>
		/// The ray is always orthographic and straight down, whatever orthographic or the rotation
		/// hold; Unity casts through a perspective frustum when orthographic is false.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var o = transform.position;
			return new Ray(new Vector3(o.x + (p.x - Screen.width / 2f) * unit, o.y, o.z + (p.y - Screen.height / 2f) * unit), Vector3.down);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var o = transform.position;
			return new Vector3((w.x - o.x) / unit + Screen.width / 2f, (w.z - o.z) / unit + Screen.height / 2f, o.y - w.y);
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Nothing is heard: a clip "plays" for its length and what starts is recorded in Host.Events.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pan, pitch = 1, time;
		public bool loop, mute, playOnAwake = true;
		bool playing, paused;
		public bool isPlaying => playing && !paused && clip && (loop || time < clip.length);
		// As the engine, a play-on-awake source with a clip plays when it becomes enabled.
		public override bool enabled
		{
			get => base.enabled;
			set { bool was = base.enabled; base.enabled = value; if (value && !was && playOnAwake && clip) Play(); }
		}
		public void Play()
		{
			if (!enabled || !gameObject.live) return;
			time = 0; playing = true; paused = false;
			if (clip) Host.Events.Add($"sound {name} {clip.name}");
		}
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (enabled && c && gameObject.live) Host.Events.Add($"sound {name} {c.name}");
		}
		public void Stop() { playing = false; paused = false; time = 0; }
		public void Pause() => paused = true;
		public void UnPause() => paused = false;
		internal void Advance(float dt)
		{
			if (!playing || paused || !clip) return;
			time += dt;
			if (loop && clip.length > 0) time %= clip.length;
			else if (time >= clip.length) playing = false;
		}
	}

	// Particles are only counted.
	public class ParticleSystem : Component
	{
		public bool enableEmission = true, loop = true, isPlaying, playOnAwake = true;
		public float startSpeed = 5, startLifetime = 5, startSize = 1, simulated;
		public int emitted, plays;
		public void Emit(int count) => emitted += count;
		public void Play() { isPlaying = true; plays++; }
		public void Stop() => isPlaying = false;
		public void Simulate(float t) => simulated += t;
		public void Simulate(float t, bool withChildren) => Simulate(t);
		public void Clear() => emitted = 0;
	}
}
