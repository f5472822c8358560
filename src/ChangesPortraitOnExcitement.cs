/*
 * Sets the pilot's portrait pose from an excitement level that gains one per particle hit from a
 * Combustable and decays toward zero.
 */
using UnityEngine;

public class ChangesPortraitOnExcitement : MonoBehaviour
{
    public float excitement;
    public Character target;
    public float dampening = 0.3f;
    public string[] poses;
    public float[] thresholds;

    public void Start()
    {
        target = Game.pilot;
    }

    public void Update()
    {
        excitement = Mathf.Lerp(excitement, 0, Time.deltaTime * dampening);
        // The last threshold exceeded wins, so poses must have at least as many entries as
        // thresholds.
        for(int i=0;i<thresholds.Length;i++)
        {
            if(excitement > thresholds[i])
            {
                target.pose = poses[i];
            }
        }
    }

    public void OnParticleCollision(GameObject obj)
    {
        if (obj.GetComponent<Combustable>() != null)
        {
            excitement++;
        }
    }
}
