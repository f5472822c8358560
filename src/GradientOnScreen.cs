/*
 * Draws a tinted radial gradient at this object's screen position, sized by the oscillator value,
 * and hides it during transitions, dialogs and the newspaper.
 */
using UnityEngine;

public class GradientOnScreen : MonoBehaviour
{
    public Oscillator osc;
    public Color blendColor = Color.red;

    public void Start()
    {

    }

    public void Update()
    {
        // Advances the oscillator by hand each frame.
        osc.Update();
    }

    public void OnGUI()
    {
        if (Game.showLevelTransition || CharacterDialog.showing || Newspaper.visible)
        {
            return;
        }

        Vector3 p = CameraF.GetScreenPosition(transform);
        Rect target = RectF.Pad(new Rect(p.x, p.y, 0, 0), Screen.height * 0.1f * osc.value);
        GUI.color = blendColor;
        GUI.DrawTexture(target, Resources.Load<Texture2D>("radialGradient"));
    }
}
