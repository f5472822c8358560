/*
 * Places numbered route markers between fixed start and end points and turns them into a spline
 * each frame. Awake spawns one marker per navpoints stat, Start gathers markers and endpoints for
 * showing and hiding, and LateUpdate hands the rebuilt SplineCurve to the linked SplineCurveTest.
 */
using UnityEngine;

public class SplineCurveBuilder : MonoBehaviour {
	public Transform pointObject;
	public int maxPoints = 2;
	public Transform[] objects;
	public Transform start;
	public Transform end;
	public Transform anchor;
	public SplineCurveTest curve;

	public Transform[] children;

	public void Awake(){
		// Reads Player.stats, so Player must already be initialized.
		maxPoints = Mathf.FloorToInt(Player.stats["navpoints"]);
		objects = new Transform[maxPoints];
		Vector3 pos;

		Vector3 p0 = Vector3.Lerp(start.position,end.position,0.2f);
		Vector3 p3 = Vector3.Lerp(start.position,end.position,0.8f);

		for(int i = 0; i < maxPoints; i++)
		{
			// Markers sit between the 20% and 80% points; with 2 markers they land at fractions
			// 0.125 and 0.625 of that span.
			pos = Vector3.Lerp(p0,p3,(0.25f+i)/maxPoints);
			objects[i] = Instantiate(pointObject, pos, Quaternion.identity);
			objects[i].gameObject.name = "Point"+i;
			objects[i].GetComponentInChildren<TextMesh>().text = string.Empty+(i+1);
			objects[i].parent = anchor;
		}
	}

	public void Start(){
		children = new Transform[objects.Length+2];
		for(int i = 0; i < objects.Length; i++){
			children[i] = objects[i];
		}
		children[children.Length-2] = start;
		children[children.Length-1] = end;

		HideChildren();
		ShowChildren();
	}

	public void LateUpdate(){
		BuildCurve();
	}

	public void BuildCurve(){
		Vector3[] newPoints = new Vector3[maxPoints+2];
		newPoints[0] = start.position;
		for(int i = 0; i < maxPoints; i++){
			newPoints[i+1] = objects[i].position;
		}
		newPoints[newPoints.Length-1] = end.position;
		curve.spline = new SplineCurve(newPoints);
	}

	public void HideChildren(){
		for(int i = 0; i < children.Length; i++){
			children[i].gameObject.SetActive(false);
		}
	}

	public void ShowChildren(){
		for(int i = 0; i < children.Length; i++){
			// Only the markers, the first maxPoints entries, and the two endpoints are activated.
			if(i < maxPoints) children[i].gameObject.SetActive(true);
		}
		children[children.Length-1].gameObject.SetActive(true);
		children[children.Length-2].gameObject.SetActive(true);
	}
}
