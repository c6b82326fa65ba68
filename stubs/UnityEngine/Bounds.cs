// Stand-in for the Unity engine (UnityEngine): an axis-aligned box (center and extents) with a ray test.
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 m_center;
		Vector3 m_extents;

		internal Bounds(Vector3 center, Vector3 size)
		{
			m_center = center;
			m_extents = size * 0.5f;
		}

		public Vector3 center { get { return m_center; } }
		public Vector3 extents { get { return m_extents; } }
		Vector3 min { get { return m_center - m_extents; } }
		Vector3 max { get { return m_center + m_extents; } }

		// slab test: the ray (t >= 0) enters every axis' slab before it leaves any
		public bool IntersectRay(Ray ray)
		{
			float tMin = 0f;
			float tMax = float.PositiveInfinity;
			Vector3 lo = min;
			Vector3 hi = max;
			if (!Slab(ray.origin.x, ray.direction.x, lo.x, hi.x, ref tMin, ref tMax)) return false;
			if (!Slab(ray.origin.y, ray.direction.y, lo.y, hi.y, ref tMin, ref tMax)) return false;
			if (!Slab(ray.origin.z, ray.direction.z, lo.z, hi.z, ref tMin, ref tMax)) return false;
			return true;
		}

		static bool Slab(float origin, float dir, float lo, float hi, ref float tMin, ref float tMax)
		{
			if (Math.Abs(dir) < 1e-8f)
				return origin >= lo && origin <= hi;
			float t1 = (lo - origin) / dir;
			float t2 = (hi - origin) / dir;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > tMin) tMin = t1;
			if (t2 < tMax) tMax = t2;
			return tMin <= tMax;
		}
	}
}
