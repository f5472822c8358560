/*
 * Smooths its assigned spline once on Awake and records its segment count.
 */
using UnityEngine;

public class SplineCurveTest : MonoBehaviour {
	public SplineCurve spline;
	public float testPos;
	public int segments;
	public int dotLineNum = 100;

	public void Awake(){
		spline.Smooth();
		segments = spline.Segments4();
	}

	public void Update(){
	}
}
