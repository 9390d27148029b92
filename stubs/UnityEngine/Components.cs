// Stand-in of Unity 4's engine (UnityEngine), not the engine: the components that the scripts use. Bodies move by
// their velocity; colliders are spheres; the camera is a pinhole; renderers, lights, particles and audio keep what
// they are told so that it can be shown, and draw or play nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05F;
		public bool isKinematic;

		//a force acts over one physics step of 0.02 s
		public void AddForce(Vector3 force) { if (!isKinematic) velocity = velocity + force * (0.02F / mass); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity = angularVelocity + torque * (0.02F / mass); }
		public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque); }
		public override string ToString() { return "Rigidbody velocity=" + velocity + " kinematic=" + isKinematic + " drag=" + Engine.show(drag) + " angularDrag=" + Engine.show(angularDrag); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual float worldRadius { get { return 0.5F * maxScale(); } }
		internal float maxScale() { Vector3 s = transform.lossyScale; return Mathf.Max(Mathf.Max(System.Math.Abs(s.x), System.Math.Abs(s.y)), System.Math.Abs(s.z)); }
		public override string ToString() { return GetType().Name + " enabled=" + enabled + " trigger=" + isTrigger + " radius=" + Engine.show(worldRadius); }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5F;
		internal override float worldRadius { get { return radius * maxScale(); } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Collision(GameObject other, Vector3 point) { gameObject = other; contacts = new[] { new ContactPoint { point = point } }; }
	}

	public struct RaycastHit { public Collider collider; public Vector3 point; public float distance; }

	public static class Physics
	{
		static IEnumerable<Collider> colliders() { return Engine.objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (Collider c in colliders())
			{
				//the ray meets the sphere where |origin + t dir - centre| = radius; a ray from inside it does not hit it
				Vector3 offset = ray.origin - c.transform.position;
				float b = Vector3.Dot(offset, ray.direction), q = Vector3.Dot(offset, offset) - c.worldRadius * c.worldRadius;
				if (b * b - q < 0) continue;
				float t = -b - (float)System.Math.Sqrt(b * b - q);
				if (t >= 0 && t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.worldRadius).ToArray();
		}
	}

	//a pinhole camera with a vertical field of view over the screen
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }

		float unitsPerPixel { get { return (float)System.Math.Tan(fieldOfView / 2 / Mathf.Rad2Deg) / (Screen.height / 2F); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x - Screen.width / 2F) * unitsPerPixel, (position.y - Screen.height / 2F) * unitsPerPixel, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2F + local.x / local.z / unitsPerPixel, Screen.height / 2F + local.y / local.z / unitsPerPixel, local.z);
		}
	}

	public class Material
	{
		public Color color = Color.white;
		internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 o) ? o : new Vector2(0, 0); }
		public override string ToString()
		{
			return "color=" + color + string.Concat(textures.Select(t => " " + t.Key + "=" + Engine.show(t.Value))) + string.Concat(offsets.Select(o => " " + o.Key + "Offset=" + o.Value));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void cloned()
		{
			Material copy = new Material { color = material.color };
			foreach (var t in material.textures) copy.textures[t.Key] = t.Value;
			material = copy;
		}
		public override string ToString() { return "Renderer enabled=" + enabled + " " + material; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1, range = 10;
		public override string ToString() { return base.ToString() + " intensity=" + Engine.show(intensity) + " range=" + Engine.show(range); }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public override string ToString() { return "ParticleSystem emission=" + enableEmission + " playing=" + isPlaying; }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float pitch = 1;
		public readonly List<string> oneShots = new List<string>();
		/// <summary>
		/// isPlaying stays true until Pause or Stop, where Unity clears it when a clip that does
		/// not loop reaches its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Only the clip's name is recorded, once per call; volumeScale is ignored, where Unity
		/// plays the clip at that volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(Engine.show(clip)); }
		internal override void cloned() { isPlaying = false; }
		public override string ToString() { return base.ToString() + " playing=" + isPlaying + " pitch=" + Engine.show(pitch) + " oneShots=[" + string.Join(", ", oneShots) + "]"; }
	}

	public class GUIElement : Behaviour
	{
		//where the element stands on the screen, in pixels
		public virtual Rect screenRect { get { return new Rect(); } }
		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
		public override string ToString() { return base.ToString() + " rect=" + screenRect; }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5F, 0.5F, 0.5F, 0.5F);
		public Rect pixelInset;

		public override Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public override string ToString() { return base.ToString() + " texture=" + Engine.show(texture) + " color=" + color; }
	}

	public class GUIText : GUIElement
	{
		public string text = "";

		//10 px a character by 20 px, from its position to the right and down
		public override Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height - 20, 10 * (text ?? "").Length, 20); }
		}

		public override string ToString() { return base.ToString() + " text=\"" + text + "\""; }
	}
}
