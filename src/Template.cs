/*
 * An empty state with a static instance and no-op Enter, Exit, Update and OnGUI overrides.
 */
using UnityEngine;

public class Template : State<Daemon> {

    public static State<Daemon> instance = new Template();

    public override void Enter(){
	}
    
    public override void Exit(){
		
	}
    
    public override void Update(){
        
    }
    
    public override void OnGUI(){
    
    }
}
