/*
 * Plays a spinning, growing newspaper animation on about one in three Animate calls, then waits
 * for a tap or Select before dismissing it. playing and visible are static so other scripts can
 * check them. While playing, PlayUpdate spins the paper down to rest over spinTime seconds and
 * scales it from startScale to endScale, and a tap skips to the final frame. Dismiss hides every
 * child renderer, stops the audio and triggers the springs.
 */
using UnityEngine;

public class Newspaper : MonoBehaviour
{
    public static bool playing = false;
    public static bool visible;
    public GUISkin blank;
    public float time;
    public float spinTime = 20;
    public float speed = 100;
    public float startScale = 0.1f;
    public float endScale = 10f;

    public void Start()
    {
        transform.localScale = Vector3.one * startScale;
    }

    public void Update()
    {
        if (playing)
        {
            PlayUpdate();
        }
        else
        {
            FinishRotationUpdate();
        }
    }

    public void OnGUI()
    {
        if (!visible)
        {
            return;
        }

        GUI.skin = GUISkins.blank;

        if (!playing)
        {
            GUISkinF.FontSize(GUI.skin, 30);
            if (Game.onOuya)
            {
                GUIF.Box(RectF.BottomLeft(Game.screen, 1f, 0.1f), "PRESS O TO CONTINUE");
            }
            else
            {
                GUIF.Box(RectF.BottomLeft(Game.screen, 1f, 0.1f), "TAP TO CONTINUE");
            }

            if (GUIF.Button(Game.fullscreen, string.Empty) ||
                 InputWrapper.GUIGetButtonDown("Select"))
            {
                Dismiss();
            }
        }
        else
        {
            if (GUIF.Button(Game.fullscreen, string.Empty))
            {
                // Skips the animation by jumping time to the end and applying the final frame at
                // once.
                playing = false;
                time = spinTime;
                PlayUpdate();
            }
        }
    }

    public void PlayUpdate()
    {
        time += Time.deltaTime;
        if (time >= spinTime)
        {
            playing = false;
            time = spinTime;
        }

        // The remaining time sets the spin: with spinTime 20 and speed 100, the z angle starts at
        // 180 + 2000 and settles at exactly 180.
        float amt = spinTime - time;
        transform.rotation = Quaternion.Euler(new Vector3(
            transform.rotation.eulerAngles.x,
            transform.rotation.eulerAngles.y,
            180f + amt * speed
        ));

        // Scale grows linearly on x and y only; halfway through, it is the midpoint of startScale
        // and endScale.
        transform.localScale = new Vector3(Mathf.Lerp(startScale, endScale, time / spinTime), Mathf.Lerp(startScale, endScale, time / spinTime), transform.localScale.z);
    }

    public void FinishRotationUpdate()
    {

    }

    public void Animate()
    {
        // Returns early when the random value is below 0.6667, so the animation plays on roughly a
        // third of calls.
        if (Random.value < 0.6667f)
        {
            return;
        }
        playing = true;
        visible = true;
        time = 0;
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = true;
        }
        GetComponent<AudioSource>().Play();
    }

    public void Dismiss()
    {
        playing = false;
        visible = false;
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = false;
        }
        GetComponent<AudioSource>().Stop();
        Daemon.main.AnimateSprings();
    }
}
