/*
 * Sets target's active flag only on frames where the global game state changes, so other code can
 * toggle it freely in between; entering activeState also sends target a Restart message.
 */
using UnityEngine;

public class ActivatesTargetOnGameStateEnter : MonoBehaviour
{
    public GameObject target;
    public GameState activeState;

    private GameState lastState;

    public void Awake()
    {
        lastState = Game.state;
    }

    public void Update()
    {
        if (lastState != Game.state)
        {
            target.SetActive(Game.state == activeState);
        }
        if (EnteredState())
        {
            target.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
        }
        lastState = Game.state;
    }

    public bool EnteredState()
    {
        return lastState != Game.state && Game.state == activeState;
    }
}
