/*
 * Turns each level node on the level-select map into a tappable button and keeps the selection in
 * shared static state. A node named LevelNodeN registers in levelObjects at N-1 and spawns a model
 * that burns until the level is cleared. The node matching highest progress selects itself.
 * Selecting moves the camera through MovesCameraToSelectedLevel.main, and Deselect stores the last
 * index in memory so stepping can resume from it.
 */
using UnityEngine;

public class TapToSelectLevel : MonoBehaviour
{
    public int index;
    public static TapToSelectLevel selected;
    /// <summary>
    /// -1 means nothing is selected.
    /// </summary>
    public static int selectedIndex = -1;
    private static int memory = -1;
    public static float heightSize = 0.15f;
    public Camera cam;
    public Combustable model;
    private float time;
    public static float animationTime = 0.1f;
    private Combustable burn;
    private bool wasCleared;
    public static bool deselect;
    public static TapToSelectLevel[] levelObjects;
    public static bool allAwake;

    public void Awake()
    {
        // Once any node has run Start, later instances remove this component instead of
        // registering again.
        if (allAwake)
        {
            Destroy(this);
            return;
        }
        if (gameObject.name.Contains("LevelNode"))
        {
            string clippedName = gameObject.name.Replace("LevelNode", string.Empty);
            // For example, LevelNode3 becomes index 2; a non-numeric suffix throws, and other
            // names keep the inspector value.
            index = int.Parse(clippedName) - 1;
            if (Player.stats["highestprogress"] == index && !Game.showLevelTransition)
            {
                Select();
                MovesCameraToSelectedLevel.main.LerpTo(transform);
            }
        }

        if (levelObjects == null)
        {
            // The shared array is sized to the level count only once; an index beyond it throws.
            levelObjects = new TapToSelectLevel[Daemon.main.levels.Length];
        }
        levelObjects[index] = this;

        burn = Instantiate(model, transform.position, Quaternion.identity);
        burn.transform.parent = transform;
    }

    public void Start()
    {
        allAwake = true;
        // Levels that are not cleared get a fire effect on their model.
        if (burn && !IsCleared() && !burn.onFire)
        {
            burn.gameObject.AddComponent<BurstIntoFlames>().effect = Resources.Load<Transform>("MenuFireEffect");
        }
        wasCleared = IsCleared();
    }

    public void Update()
    {
        // When a level becomes cleared, the model is replaced with a fresh copy that lacks the
        // fire component added in Start.
        if (!wasCleared && IsCleared())
        {
            Destroy(burn.gameObject);
            burn = Instantiate(model, transform.position, Quaternion.identity);
            burn.transform.parent = transform;
        }
        wasCleared = IsCleared();
    }

    public void DoOnGUI()
    {
        // Draws nothing unless the level-select state or a transition is active, or when the node
        // lies more than 10 percent of the view outside the screen.
        if (Game.state != GameState.MenuLevelSelect && !Game.showLevelTransition)
        {
            return;
        }

        Vector3 viewp = cam.WorldToViewportPoint(transform.position);

        if (viewp.x < -0.1f || viewp.y < -0.1f || viewp.x > 1.1f || viewp.y > 1.1f)
        {
            return;
        }

        GUI.depth = 100;
        Vector3 screenP = CameraF.GetScreenPosition(cam, transform);
        // A square sized at heightSize of Game.screen's height, e.g. 162 pixels on a 1080-pixel
        // screen.
        Rect target = new Rect(screenP.x, screenP.y, Game.screen.height * heightSize, Game.screen.height * heightSize);
        target = RectF.Move(target, -0.5f, -0.5f);
        GUISkins.Switch("blank");
        if (GUI.Button(target, string.Empty))
        {
            Select();
        }

        Rect numberButton = RectF.MiddleCenter(RectF.Move(target, 0f, 0.4f), 0.5f, 0.5f);
        GUISkins.Switch("levelSelectButton");

        // Colour code: green means unlocked and playable; orange means unlocked but past the free
        // cap without a purchase; yellow means locked but within the cap or purchased; red means
        // locked and past the cap.
        if (IsUnlocked())
        {
            if (Game.purchased || index < Game.freeLevelCap)
            {
                GUI.color = Color.green;
            }
            else
            {
                GUI.color = new Color(1, 0.5f, 0);
            }
        }
        else
        {
            if (index < Game.freeLevelCap || Game.purchased)
            {
                GUI.color = Color.yellow;
            }
            else
            {
                GUI.color = Color.red;
            }
        }

        if (!Selected() && !Game.showLevelTransition)
        {
            // Unselected nodes are darkened halfway to black outside transitions.
            GUI.color = Color.Lerp(GUI.color, Color.black, 0.5f);
        }

        GUISkinF.FontSize(GUI.skin, 36f);
        // The label is one-based.
        if (GUIF.Button(numberButton, string.Empty + (1 + index)))
        {
            Select();
        }
    }

    public bool IsCleared()
    {
        return Game.LevelCleared(index);
    }

    public bool IsUnlocked()
    {
        return Game.LevelUnlocked(index);
    }

    public static Transform GetPoint(int index)
    {
        // The index wraps around, so -1 maps to the last level and Length maps to 0; a node that
        // never registered gives null.
        int ind = (int)Mathf.Repeat(index, levelObjects.Length);
        if (levelObjects[ind] != null)
        {
            return levelObjects[ind].transform;
        }
        return null;
    }

    public static void FocusCameraOnSelection()
    {
        if (selected != null)
        {
            MovesCameraToSelectedLevel.main.LerpTo(selected.transform);
            MovesCameraToSelectedLevel.main.Finish();
        }
    }

    public void Select()
    {
        selected = this;
        selectedIndex = index;
        MovesCameraToSelectedLevel.main.LerpTo(selected.transform);
    }

    public static void SelectMemory()
    {
        Select(memory);
    }

    public static void Select(int levelToSelect)
    {
        // Out-of-range values, including -1 from an empty memory, leave the selection unchanged;
        // unlike the instance Select, this does not move the camera.
        if (levelToSelect >= 0 && levelToSelect < levelObjects.Length)
        {
            selected = levelObjects[levelToSelect];
            selectedIndex = levelToSelect;
        }
    }

    public static void SelectNext()
    {
        // Resumes from the remembered index after a Deselect; if memory is also -1, SelectNext
        // lands on 0.
        if (selectedIndex == -1)
        {
            selectedIndex = memory;
        }
        selectedIndex = (int)Mathf.Repeat(selectedIndex + 1, levelObjects.Length);
        selected = levelObjects[selectedIndex];
        MovesCameraToSelectedLevel.main.LerpTo(selected.transform);
    }

    public static void SelectPrevious()
    {
        if (selectedIndex == -1)
        {
            selectedIndex = memory;
        }
        selectedIndex = (int)Mathf.Repeat(selectedIndex - 1, levelObjects.Length);
        selected = levelObjects[selectedIndex];
        MovesCameraToSelectedLevel.main.LerpTo(selected.transform);
    }

    public bool Selected()
    {
        return selected == this;
    }

    public static void Deselect()
    {
        selected = null;
        // Keeps the index so that SelectMemory, SelectNext and SelectPrevious can resume from it.
        memory = selectedIndex;
        selectedIndex = -1;
    }

    public static LevelData SelectedLevel()
    {
        if (!selected)
        {
            return null;
        }
        // The node index addresses Game.levels directly.
        return Game.levels[selected.index];
    }
}
