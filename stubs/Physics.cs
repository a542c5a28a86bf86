// Stand-in for Unity's physics and audio components (Rigidbody, WheelCollider, Collider, Physics,
// RaycastHit, Collision, AudioSource, AudioClip, AudioListener): not Unity's code, only the members
// that the game's scripts call. Nothing is simulated and nothing sounds: the host sets what a
// simulation would (velocity, rpm) and raises collisions with SendMessage.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
	}

	public class WheelCollider : Component
	{
		public float motorTorque, brakeTorque, rpm;
	}

	// A box of the given size around its object.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public static class Physics
	{
		// The nearest box along the ray, skipping one that holds the origin; distance 0 when none.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			bool hit = false;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (GameObject g in PlayerLoop.scene)
			{
				Collider c = g.active ? g.GetComponent<Collider>() : null;
				if (c == null)
					continue;
				Vector3 p = g.transform.position;
				float[] centre = { p.x, p.y, p.z }, size = { c.size.x, c.size.y, c.size.z };
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float lo = centre[i] - size[i] / 2, hi = centre[i] + size[i] / 2;
					inside &= o[i] >= lo && o[i] <= hi;
					if (d[i] == 0)
					{
						if (o[i] < lo || o[i] > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && (!hit || near < hitInfo.distance))
				{
					hit = true;
					hitInfo.distance = near;
				}
			}
			return hit;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }
}
