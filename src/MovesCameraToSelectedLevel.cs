/*
 * Moves the level-select camera to level nodes through a LerpsToTarget component, with a single
 * instance kept in main. Start snaps to the current level while planning, and to the next level
 * otherwise. During the level transition it follows the plane, lets the lerp run for timeToLerp
 * seconds or until a tap, then ends the transition; outside the transition the lerp speed is
 * zeroed so the camera stays put.
 */
using UnityEngine;

public class MovesCameraToSelectedLevel : MonoBehaviour
{
    public static MovesCameraToSelectedLevel main;
    public float time;
    public float timeToLerp = 3f;
    public LerpsToTarget lerper;
    public Transform plane;
    public float moveSpeed;

    public void Awake()
    {
        if (main != null)
        {
            Destroy(this);
            return;
        }
        main = this;
        // Keeps the configured speed so it can be restored after being zeroed outside transitions.
        moveSpeed = lerper.moveSpeed;
    }

    public void Start()
    {
        int index = 0;
        if (Game.state == GameState.LevelPlanning)
        {
            index = Game.levelIndex;
        }
        else
        {
            index = Game.levelIndex + 1;
        }
        LerpTo(TapToSelectLevel.GetPoint(index));
        lerper.Finish();
    }

    public void Update()
    {
        if (Game.showLevelTransition)
        {
            if (plane && plane.gameObject.activeSelf)
            {
                LerpTo(plane);
            }
            if (lerper)
            {
                time += Time.deltaTime;

                if (Input.touches.Length > 0 || Input.GetMouseButtonDown(0))
                {
                    // A tap or click skips past the timer, ending the transition this frame.
                    time += timeToLerp;
                }
                if (time > timeToLerp)
                {
                    lerper.enabled = false;
                    Game.showLevelTransition = false;
                }
            }
            lerper.moveSpeed = moveSpeed;
        }
        else
        {
            lerper.moveSpeed = 0;
        }
    }

    public void LerpTo(Transform t)
    {
        lerper = UnityF.Require<LerpsToTarget>(transform);
        time = 0;
        lerper.lerpToPosition = true;
        lerper.lerpToRotation = false;
        lerper.enabled = true;
        lerper.target = t;
    }

    public void Finish()
    {
        lerper.Finish();
    }
}
