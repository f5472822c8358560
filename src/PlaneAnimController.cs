/*
 * Banks the plane model into its turn toward target. Each LateUpdate it keeps only the plane's yaw
 * and sets its roll from a smoothed, clamped bank angle.
 */
using UnityEngine;

public class PlaneAnimController : MonoBehaviour
{
    public Transform target;
    public Seeker seeker;
    public float banking = 10f;
    public float maxBanking = 35f;
    public float bank;

    public void Start()
    {
        seeker = GetComponent<Seeker>();
    }

    public void LateUpdate()
    {
        CalcBanking();
        transform.rotation = Quaternion.Euler(
            new Vector3(
                0, transform.rotation.eulerAngles.y,
                Mathf.Clamp(bank, -maxBanking, maxBanking)
            )
        );
    }

    public void CalcBanking()
    {
        Quaternion q = transform.rotation;
        // Aims at the target for a moment to measure how far the heading would swing this frame,
        // then restores the original rotation.
        transform.LookAt(target);
        transform.rotation = Quaternion.Lerp(q, transform.rotation, Time.deltaTime);
        float dif = Mathf.DeltaAngle(transform.rotation.eulerAngles.y, q.eulerAngles.y);
        // For example, a 2 degree heading gap times a banking of 10 gives 20, which is within the
        // 35 degree limit.
        float targetBank = Mathf.Clamp(dif * banking, -maxBanking, maxBanking);
        bank = Mathf.Lerp(bank, targetBank, Time.deltaTime);
        transform.rotation = q;
    }

    public void ReadyUp()
    {
        Debug.Log("enabling seeker");
        seeker.enabled = true;
    }
}
