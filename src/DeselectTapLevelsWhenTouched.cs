/*
 * Clears the level-select selection whenever a touch is active during a GUI pass, or when the
 * mouse is pressed or released on this object's collider.
 */
using UnityEngine;

public class DeselectTapLevelsWhenTouched : MonoBehaviour
{
    public void Start()
    {

    }

    public void Update()
    {

    }

    public void OnGUI()
    {
        if (Input.touches.Length > 0)
        {
            TapToSelectLevel.Deselect();
        }
    }

    public void OnMouseDown()
    {
        TapToSelectLevel.Deselect();
    }

    public void OnMouseUp()
    {
        TapToSelectLevel.Deselect();
    }
}
