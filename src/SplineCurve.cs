using UnityEngine;
using System;

/// <summary>
/// A smooth (Catmull-Rom) route through its points; GetPoint looks a point up by the fraction of
/// the route's length, so equal steps of t are equal distances.
/// </summary>
[Serializable]
public class SplineCurve {
	public Vector3[] points = new Vector3[0];
	public int samplesPerSegment = 16;
	[NonSerialized]
	Vector3[] samples;
	[NonSerialized]
	float[] distances;

	public SplineCurve() {
	}

	public SplineCurve(Vector3[] points) {
		this.points = points;
	}

	/// <summary>
	/// Pulls each inner point halfway toward the middle of its neighbours.
	/// </summary>
	public void Smooth() {
		Vector3[] p = (Vector3[])points.Clone();
		for (int i = 1; i < p.Length - 1; i++) {
			p[i] = (points[i - 1] + points[i] * 2f + points[i + 1]) * 0.25f;
		}
		points = p;
		samples = null;
	}

	/// <summary>
	/// The number of pieces, each shaped by four points.
	/// </summary>
	public int Segments4() {
		return Mathf.Max(0, points.Length - 1);
	}

	public float Length() {
		Sample();
		return distances[distances.Length - 1];
	}

	public Vector3 GetPoint(float t) {
		Sample();
		if (samples.Length == 1) return samples[0];
		float d = Mathf.Clamp01(t) * Length();
		int i = 1;
		while (i < samples.Length - 1 && distances[i] < d) i++;
		float span = distances[i] - distances[i - 1];
		return Vector3.Lerp(samples[i - 1], samples[i], span > 0 ? (d - distances[i - 1]) / span : 0f);
	}

	void Sample() {
		if (samples != null) return;
		int n = Segments4() * samplesPerSegment + 1;
		samples = new Vector3[n];
		distances = new float[n];
		for (int k = 0; k < n; k++) {
			int seg = Mathf.Min(k / samplesPerSegment, Segments4() - 1);
			samples[k] = seg < 0 ? points[0] : Piece(seg, (k - seg * samplesPerSegment) / (float)samplesPerSegment);
			if (k > 0) distances[k] = distances[k - 1] + Vector3.Distance(samples[k - 1], samples[k]);
		}
	}

	Vector3 Piece(int i, float u) {
		Vector3 p0 = points[Mathf.Max(i - 1, 0)];
		Vector3 p1 = points[i];
		Vector3 p2 = points[i + 1];
		Vector3 p3 = points[Mathf.Min(i + 2, points.Length - 1)];
		return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
	}
}
