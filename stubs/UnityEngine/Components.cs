// Plain stand-in for the Unity engine, not the engine: transforms and vectors, colliders and ray
// casts, animation and the camera, with only the members that this project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// Setting a parent keeps the local position here, so the world position moves with the
			// parent, unlike Unity, which keeps the world position; a null parent throws here,
			// where Unity detaches the object.
			set
			{
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		// Moves along the object's own facing.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			float yaw = (float)Math.Atan2(to.x, to.z);
			float pitch = -(float)Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z));
			rotation = new Quaternion(0, (float)Math.Sin(yaw / 2), 0, (float)Math.Cos(yaw / 2))
				* new Quaternion((float)Math.Sin(pitch / 2), 0, 0, (float)Math.Cos(pitch / 2));
		}

		/// <summary>
		/// Only direct children are matched here, by exact name; Unity's lookup also accepts a path
		/// with slashes.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest collider that is not a trigger along the ray; one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			direction = direction * (1 / direction.magnitude);
			foreach (SphereCollider sphere in Host.Colliders())
			{
				Vector3 toCenter = sphere.transform.position - origin;
				float along = Vector3.Dot(toCenter, direction);
				float miss = Vector3.Dot(toCenter, toCenter) - along * along;
				// Triggers are skipped here, whereas a ray under Unity's default settings can hit
				// them; only sphere colliders are tested, with no distance limit.
				if (sphere.isTrigger || toCenter.magnitude <= sphere.radius || along < 0 || miss > sphere.radius * sphere.radius)
					continue;
				float distance = along - (float)Math.Sqrt(sphere.radius * sphere.radius - miss);
				if (distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = sphere;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animation : Component
	{
		// The clip now playing, which the example shows.
		public string current;
		Dictionary<string, AnimationState> states;

		public AnimationState this[string name]
		{
			get
			{
				if (states == null)
					states = new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void CrossFade(string animation)
		{
			current = animation;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			current = animation;
		}

		// Clips take no time here, so a queued clip starts at once.
		public void CrossFadeQueued(string animation, float fadeLength)
		{
			current = animation;
		}

		public void Play(string animation)
		{
			current = animation;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public enum WrapMode
	{
		Default,
		Once
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}
}
