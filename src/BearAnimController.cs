/*
 * Slows the Run clip on this object's Animation and starts playing it on wake.
 */
using UnityEngine;

public class BearAnimController : MonoBehaviour
{
    public void Awake()
    {
        Animation anim = GetComponent<Animation>();
        anim["Run"].speed = 0.31f;
        anim.Play("Run");
    }
    
    public void Update()
    {

    }

}
