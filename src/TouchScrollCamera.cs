/*
 * Pans the level-select camera over the x-z plane with touch or mouse drags. Drag deltas are added
 * to a velocity that moves the transform and decays every frame. Touch uses the first finger's
 * per-frame delta, and the mouse uses the change since the previous frame's position.
 */
using UnityEngine;

public class TouchScrollCamera : MonoBehaviour
{
    public float sensitivity = 1f;
    public float mobileSensitivity = 4f;
    public Vector2 velocity;
    public float dampening = 3f;
    public bool invertx;
    public bool inverty;
    public Vector2 lastMouse = Vector2.zero;

    public void Update()
    {
        if (Game.state != GameState.MenuLevelSelect)
        {
            return;
        }

        Vector2 v = Vector2.zero;
        if (Input.touches.Length > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                v = Input.touches[0].deltaPosition;
            }
            if (invertx)
            {
                v.x *= -1;
            }
            if (inverty)
            {
                v.y *= -1;
            }
            velocity += v * mobileSensitivity;
        }
        else
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            if (Input.GetMouseButtonDown(0))
            {
                // Records the press position and skips moving this frame, so the first drag delta
                // does not include mouse travel from before the press.
                lastMouse = mouse;
                return;
            }
            else if (Input.GetMouseButton(0))
            {
                v = mouse - lastMouse;

                if (invertx)
                {
                    v.x *= -1;
                }
                if (inverty)
                {
                    v.y *= -1;
                }
                velocity += v * sensitivity;
                lastMouse = mouse;
            }
        }

        // Screen y drives world z.
        Vector3 velocity3 = new Vector3(velocity.x, 0f, velocity.y);
        transform.position += velocity3 * Time.deltaTime;
        // At dampening 3 and 60 fps, each frame keeps about 95 percent of the velocity.
        velocity = Vector2.Lerp(velocity, Vector2.zero, Time.deltaTime * dampening);
    }
}
