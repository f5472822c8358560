/*
 * Slides the camera back and forth between its start point and a point 50 units to the right,
 * taking moveTime seconds each way, and restarts from the start whenever the tuning menu state is
 * entered.
 */
using UnityEngine;

public class HangarTuningCamera : MonoBehaviour
{
    public float timeout;
    public float moveTime = 30f;
    public Vector3 start;
    public Vector3 end;
    public GameState lastState;

    public void Start()
    {
        start = transform.position;
        end = transform.position + Vector3.right * 50;
    }

    public void Update()
    {
        if (Game.state == GameState.MenuUpgradesTuning && lastState != GameState.MenuUpgradesTuning)
        {
            timeout = 0;
        }

        timeout += Time.deltaTime;
        transform.position = Vector3.Lerp(start, end, Mathf.PingPong(timeout, moveTime) / moveTime);

        lastState = Game.state;
    }
}
