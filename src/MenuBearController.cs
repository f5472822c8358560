/*
 * Plays the Idle clip, slowed down, on this object's Animation at start.
 */
using UnityEngine;

public class MenuBearController : MonoBehaviour
{
    public void Start()
    {
        GetComponent<Animation>()["Idle"].speed = 0.05f;
        GetComponent<Animation>().Play("Idle");
    }

    public void Update()
    {

    }
}
