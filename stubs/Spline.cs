// Stand-in for the Spline path library that CustomPath calls (built with src, since it takes the
// project's EasingType): the path runs straight between its points.
using UnityEngine;

public static class Spline {
	public class Path {
		internal Vector3[] points;
		public static explicit operator Path (Vector3[] points) { return new Path { points = points }; }
	}

	// Moves the distance t along the path by speed units a second of frame time and returns the
	// point there; at the end it stops, or starts again when loop is set. Only linear easing.
	public static Vector3 MoveOnPath (Path path, Vector3 position, ref float t, float speed, int resolution, EasingType easing, bool loop, bool reverse) {
		float length = 0;
		for (int i = 1; i < path.points.Length; i++) {
			length += Vector3.Distance (path.points [i - 1], path.points [i]);
		}
		t += speed * Time.deltaTime;
		t = loop && length > 0 ? t % length : Mathf.Clamp (t, 0, length);
		float left = t;
		for (int i = 1; i < path.points.Length; i++) {
			float segment = Vector3.Distance (path.points [i - 1], path.points [i]);
			if (left <= segment && segment > 0) {
				return Vector3.Lerp (path.points [i - 1], path.points [i], left / segment);
			}
			left -= segment;
		}
		return path.points.Length > 0 ? path.points [path.points.Length - 1] : position;
	}
}
