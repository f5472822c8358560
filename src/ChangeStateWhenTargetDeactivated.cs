/*
 * At start, finds a behaviour on targetObject by its type name; on any frame that behaviour is
 * disabled, it calls Game.PopReturn with changeToState and, if alsoRestart is set, re-enables the
 * behaviour and sends Restart.
 */
using UnityEngine;

public class ChangeStateWhenTargetDeactivated : MonoBehaviour
{
    public Behaviour target;
    public Transform targetObject;
    public string targetScript;
    public GameState changeToState;
    public bool alsoRestart;

    public void Start()
    {
        target = targetObject.GetComponent(targetScript) as Behaviour;
    }

    public void Update()
    {
        if (target != null && !target.enabled)
        {
            Game.PopReturn(changeToState);
            if (alsoRestart)
            {
                target.enabled = true;
                targetObject.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
