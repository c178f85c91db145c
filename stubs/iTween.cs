// Stand-in for the iTween path tweening library: PointOnPath and DrawPath only.
using UnityEngine;

public class iTween
{
	/// <summary>The point at fraction t (0 first point, 1 last) of a Catmull-Rom curve through the
	/// path's points, its end points repeated.</summary>
	public static Vector3 PointOnPath(Transform[] path, float t)
	{
		int sections = path.Length - 1;
		if (sections < 1)
			return path[0].position;
		int i = Mathf.Clamp(Mathf.FloorToInt(t * sections), 0, sections - 1);
		float u = t * sections - i;
		Vector3 a = path[Mathf.Clamp(i - 1, 0, sections)].position, b = path[i].position;
		Vector3 c = path[i + 1].position, d = path[Mathf.Clamp(i + 2, 0, sections)].position;
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (c - a) * u + 2f * b);
	}

	/// <summary>Editor drawing of the path as straight lines.</summary>
	public static void DrawPath(Transform[] path)
	{
		for (int i = 0; i + 1 < path.Length; i++)
			Gizmos.DrawLine(path[i].position, path[i + 1].position);
	}
}
