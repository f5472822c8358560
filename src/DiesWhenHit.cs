/*
 * Ends a run the first time the plane's trigger touches an object carrying KillsThePlane. It
 * records death statistics, spawns effects, returns to level planning and, unless the level has
 * free fuel, cuts the hull. The static `dead` flag blocks repeat handling until Restart clears it,
 * and `obstacle` keeps the killer object's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiesWhenHit : MonoBehaviour {

    public Transform deadEffect;
    public Transform dummy;
    public ChangesPortraitOnExcitement portrait;
    
    public static bool dead = false;
    public static string obstacle = "null";
    public static Dictionary<string,string> obstacleNames = new Dictionary<string, string>();
    
	public void Start () {
	
	}
	
	public void Update () {
	
	}
    
    public void OnTriggerEnter(Collider c){
        KillsThePlane kp = c.GetComponent<KillsThePlane>();
        if(kp && !dead){
            obstacle=kp.gameObject.name;
            dead = true;
            Player.stats["deaths"]++;
            // The per-cause counter key is "deathsTo" plus the obstacle's message.
            Player.stats["deathsTo"+kp.message]++;
            Player.ReportScore("deaths");
            Achievables.Event("OnDied");
            Instantiate(deadEffect,transform.position,transform.rotation);
            // About an 80% chance of also spawning the dummy.
            if(Random.value < 0.8){
                Instantiate(dummy,transform.position,transform.rotation);
            }
            Game.PopReturn(GameState.LevelPlanning);
            portrait.excitement = -30f;
            if(!Game.activeLevel.freeFuel){
                // The factor is 0.5 minus up to 0.5, so it lies in 0 to 0.5. Example: Random.value
                // 0.4 leaves 30% of the hull.
                Player.stats["hull"]*=0.5f - Random.value*0.5f;
            }
        }
    }
    
    /// <summary>
    /// Must run before the next run can register a death.
    /// </summary>
    public void Restart(){
        dead = false;
    }
}
