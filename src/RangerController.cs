/*
 * Animates the ranger's body while the ranger-playing state is active. The left arm holds a spray
 * pose, and the right arm throws when grenades are owned and one has been tossed. The body turns
 * to face the closest target the spray reports. Outside that state only Idle plays.
 */
using UnityEngine;

public class RangerController : MonoBehaviour
{
    public Transform upperBody;
    public Transform leftArm;
    public Transform rightArm;
    public Animation ani;
    public Ranger ranger;

    public void Start()
    {
        ani["Idle"].speed = 0.4f;
        ani["Throw"].speed = 1f;
        // Higher layers override lower ones, so Throw outranks SprayHold, which outranks Idle;
        // mixing transforms limit SprayHold to the left arm and Throw to the right arm.
        ani["Idle"].layer = 1;
        ani["SprayHold"].layer = 2;
        ani["Throw"].layer = 3;
        ani["SprayHold"].AddMixingTransform(leftArm);
        ani["Throw"].AddMixingTransform(rightArm);
        ani.Play("Idle");
        ranger = UnityF.GetComponentAbove<Ranger>(this);
    }

    public void Update()
    {
        if (Game.state == GameState.LevelPlayingRanger)
        {
            ani.Play("SprayHold");
            if (HasGrenades() && ranger.tossed)
            {
                ani.Play("Throw");
                Debug.Log("Tossed");
            }

            if (ranger)
            {

                Combustable target = ranger.spray.GetClosestTarget();

                if (target)
                {
                    Transform candidate = target.transform;
                    Vector3 dif = TransformF.DirectionTo(transform, candidate);
                    // Flattens the direction so the body turns only about the vertical axis.
                    dif.y = 0;
                    transform.forward = dif;
                }
                else
                {
                    transform.forward = transform.parent.forward;
                }
            }
        }
        else
        {
            ani.Play("Idle", PlayMode.StopAll);
        }
    }

    public bool HasGrenades()
    {
        return Player.upgrades["Anti-Fire-Spam"].level > 0;
    }
}
