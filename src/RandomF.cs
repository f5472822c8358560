using UnityEngine;

/// <summary>
/// Random choices.
/// </summary>
public static class RandomF {
	/// <summary>An index picked with chance proportional to its weight.</summary>
	public static int WeightedChoose(float[] weights) {
		float total = 0;
		foreach(float w in weights) total += w;
		float pick = Random.value * total;
		for(int i = 0; i < weights.Length - 1; i++) {
			pick -= weights[i];
			if(pick < 0) return i;
		}
		return weights.Length - 1;
	}
}
