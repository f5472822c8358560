using UnityEngine;

/// <summary>
/// Component lookups.
/// </summary>
public static class UnityF {
	public static T Require<T>(GameObject obj) where T : Component {
		T c = obj.GetComponent<T>();
		return c != null ? c : obj.AddComponent<T>();
	}

	public static T Require<T>(Component c) where T : Component {
		return Require<T>(c.gameObject);
	}

	/// <summary>The component on c's object or its nearest ancestor that has one; null if none.</summary>
	public static T GetComponentAbove<T>(Component c) where T : Component {
		for(Transform t = c.transform; t != null; t = t.parent) {
			T found = t.GetComponent<T>();
			if(found != null) return found;
		}
		return null;
	}
}
