/*
 * Builds a level's scene contents when the scene starts. It always creates a root "Level" object
 * and places the active level's setup prefab under it if one exists. For levels that use
 * procedural generation, it copies the active AreaSetup's lists into the generator. It then
 * scatters weighted random objects, fire, obstacles and sometimes water at random points inside
 * the area bounds.
 */
using UnityEngine;
using System;

[Serializable]
public class AreaSetup {
	public string name = "New Area";
	public Transform[] objects;
	public float[] weights;
	public Texture2D texture;
	public Texture2D[] altTextures;
	public Transform[] obsticles;
	public int minObjects;
	public int maxObjects;
}

public class LevelProcGenerator : MonoBehaviour {
	public Transform[] objects;
	public float[] weights;
	public Bounds area;
	public Transform[] obsticles;
	public int minObjects = 10;
	public int maxObjects = 10;
	public GameObject level;
	public Transform water;
	
	public void Awake () {
	}
	
	public void Start () {
		level = new GameObject("Level");
		level.transform.position = Vector3.zero;
		
		if (Game.activeLevel.setup) {
			Transform setup = Instantiate(Game.activeLevel.setup, Vector3.zero, Quaternion.identity);
			setup.parent = level.transform;
		}
		
		// Levels that don't use procedural generation keep only the setup prefab, and this
		// generator deactivates itself.
		if (!Game.activeLevel.useProcGen) {
			gameObject.SetActive(false);
			return;
		}
		
		ApplyArea(Game.activeArea);
		Generate();
	}
	
	public void Update () {
	}
	
	public void ApplyArea (AreaSetup a) {
		objects = a.objects;
		obsticles = a.obsticles;
		weights = a.weights;
		minObjects = a.minObjects;
		maxObjects = a.maxObjects;
	}
	
	/// <summary>
	/// The weights index into objects, so both arrays need the same length. For example, min = max
	/// = 10, difficulty 10 and a random value of 0.5 give 10 + floor(2 + 1.67) = 13 objects. The
	/// number of burning objects never exceeds the object count.
	/// </summary>
	public void Generate () {
		int difficulty = Game.activeLevel.difficulty;
		int numObjects = UnityEngine.Random.Range(minObjects, maxObjects + 1);
		numObjects += Mathf.FloorToInt(difficulty * 0.2f + difficulty * UnityEngine.Random.value * 0.3333f);
		int type = RandomF.WeightedChoose(weights);
		
		for (int i = 0; i < numObjects; i++) {
			type = RandomF.WeightedChoose(weights);
			Transform newObject = Instantiate(objects[type], BoundsF.RandomInside(area), Quaternion.identity);
			newObject.gameObject.AddComponent<Pushable>();
			newObject.parent = level.transform;
		}
		
		level.AddComponent<ChildrenBurstIntoFlames>().numThingsOnFire = Mathf.FloorToInt(Mathf.Min(numObjects, 2 + difficulty * 0.5f * UnityEngine.Random.value + difficulty * 0.333f));
		level.AddComponent<PlayFireSound>();
		
		int numObsticles = 0;
		// Each of `difficulty` rounds has a 10% chance of adding an obstacle, stopping once the
		// count exceeds 1 + 0.075·difficulty. For example, difficulty 20 allows at most 3
		// obstacles.
		for (int i = 0; i < difficulty; i++) {
			
			if (numObsticles > 1 + difficulty * 0.075f) {
				Debug.Log("too many, exiting");
				break;
			}
			
			if (UnityEngine.Random.value < 0.10f) {
				CreateObsticle();
				numObsticles++;
			}
		}
		
		// Water is placed with a 65% chance.
		if (UnityEngine.Random.value > 0.35f) {
			Transform newObject = Instantiate(water, BoundsF.RandomInside(area), Quaternion.identity);
			newObject.parent = level.transform;
		}
	}
	
	public void CreateObsticle () {
		Transform newObject = Instantiate(DataF.Choose(obsticles), BoundsF.RandomInside(area), Quaternion.identity);
		newObject.parent = level.transform;
	}
}
