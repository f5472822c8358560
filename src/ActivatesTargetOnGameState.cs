/*
 * Keeps target active only while the global game state equals activeState, checking every frame,
 * and sends it a Restart message on the frame that state is entered.
 */
using UnityEngine;

public class ActivatesTargetOnGameState : MonoBehaviour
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
        target.SetActive(Game.state == activeState);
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
