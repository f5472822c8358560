/*
 * Shows dialogue in a typewriter box with the speaker's name and portrait, revealing one character
 * per tick. The static main holds the only live dialog, and Die either spawns the chained next
 * dialog or clears main. Update advances the reveal and handles input, while OnGUI draws the box
 * and sets the speaker's pose from done. Both pause while the level transition shows.
 */
using UnityEngine;

public class CharacterDialog : MonoBehaviour
{
    public string speakerName;
    [System.NonSerialized]
    private Character speaker;
    public TextAsset script;
    public TextAsset ouyaScript;
    public string animationName;
    public SpriteAnimation ani;
    public string pose;
    public string donePose;

    [System.NonSerialized]
    public string words;
    [System.NonSerialized]
    public string display;
    [System.NonSerialized]
    public bool done;
    /// <summary>
    /// Seconds per revealed character; 40 characters take 2 seconds.
    /// </summary>
    private static float tickTime = 0.05f;

    [System.NonSerialized]
    public int lastIndex;
    [System.NonSerialized]
    public float time;

    public CharacterDialog next;


    public static bool showing;
    public static Texture2D background;
    public static CharacterDialog main;

    public void Awake()
    {
        // Replaces any dialog already showing, so only the newest one is updated and drawn.
        if (main)
        {
            Destroy(main.gameObject);
        }
        main = this;
        speaker = Game.GetSpeaker(speakerName);
        ani = SpriteAnimations.Get(animationName);
        showing = true;

        if (script)
        {
            if (Game.onOuya && ouyaScript)
            {
                words = ouyaScript.text;
            }
            else
            {
                words = script.text;
            }
        }

        // With no donePose set, the speaker keeps the talking pose after the text ends.
        if (donePose == string.Empty)
        {
            donePose = pose;
        }
    }

    public void Update()
    {
        if (Game.showLevelTransition)
        {
            return;
        }
        time += Time.deltaTime;
        // Characters shown so far, capped at the script length; e.g. time 0.33 s gives floor(6.6)
        // = 6.
        int index = Mathf.Min(Mathf.FloorToInt(time / tickTime), words.Length);

        display = words.Substring(0, index);

        // Plays the talk sound on frames that reveal new text, unless the newest character is
        // silent.
        if (index != lastIndex)
        {
            char lastSym = display[display.Length - 1];
            if (!IsSilentCharacter(lastSym))
            {
                SoundMaster.Play("Talk");
            }
        }

        // Holding Select speeds the reveal; Back skips to the end, or closes the dialog once done.
        if (InputWrapper.GetButton("Select"))
        {
            Advance();
        }
        if (InputWrapper.GetButtonDown("Back"))
        {
            if (Done())
            {
                Die();
            }
            else
            {
                Finish();
            }
        }
        if (InputWrapper.GetButtonDown("Select"))
        {
            if (Done())
            {
                Debug.Log("Dead");
                Die();
            }
        }
        // Update animation
        if (display.Length >= 4)
        {
            // Three trailing silent characters count as a pause, so the speaker switches to
            // donePose in the middle of the text.
            if (IsSilentCharacter(display[display.Length - 1]) && IsSilentCharacter(display[display.Length - 2]) && IsSilentCharacter(display[display.Length - 3]))
            {
                done = true;
            }
            else
            {
                done = false;
            }
        }
        // Reaching the end always marks done, even for text shorter than four characters.
        if (display.Length == words.Length)
        {
            done = true;
        }
        lastIndex = index;
    }

    public void OnGUI()
    {
        if (Game.showLevelTransition)
        {
            return;
        }

        showing = true;

        GUI.skin = GUISkins.Get("dialog");

        Rect dialogBox = RectF.BottomLeft(Game.screen, 1f, 0.3f);

        Rect dialogImage = RectF.UpperLeft(dialogBox, 0.5f, 0.5f);
        dialogImage = RectF.Move(dialogImage, 0.05f, -1f);
        // Makes the portrait rect square, using its height, before the name box is anchored to it.
        dialogImage.width = dialogImage.height;
        Rect dialogName = RectF.BottomRight(dialogImage, 1f, 0f);
        dialogImage = RectF.Pad(RectF.Move(dialogImage, 0.5f, -0.3f), Screen.height * 0.05f);
        dialogName.height = 80;
        dialogName = RectF.Move(dialogName, 2f, -1f);
        dialogName.width *= 3f;

        GUISkinF.FontSize(GUI.skin, 30);
        GUIStyle namebox = GUIStyleF.Aligned(GUI.skin.box, TextAnchor.MiddleCenter);
        GUI.Box(dialogName, speakerName, namebox);
        if (speaker != null)
        {
            if (done)
            {
                speaker.pose = donePose;
            }
            else
            {
                speaker.pose = pose;
            }

            GUI.DrawTexture(dialogImage, background);
            GUI.DrawTexture(RectF.Trim(dialogImage, 10), speaker.GetImage());
        }

        GUISkinF.FontSize(GUI.skin, 20);
        GUI.Box(dialogBox, display);


        GUI.skin = GUISkins.blank;
        // An invisible full-screen button closes the dialog once done; while text is still
        // revealing, holding it speeds the reveal like Select.
        if (Done())
        {
            if (GUI.Button(Game.fullscreen, string.Empty))
            {
                Die();
            }
        }
        else
        {
            if (GUI.RepeatButton(Game.fullscreen, string.Empty))
            {
                Advance();
            }
        }
    }

    public void Advance()
    {
        // On top of Update's own increment, each call adds seven frames of time, so holding Select
        // alone reveals text eight times as fast.
        time += Time.deltaTime * 7f;
    }

    public bool IsSilentCharacter(char c)
    {
        return c == '\n' || c == ' ' || c == '.' || c == '!' || c == '?';
    }

    public void Die()
    {
        // Chains to the next dialog, whose Awake replaces main; only the last dialog in a chain
        // clears main.
        if (next)
        {
            Instantiate(next, Vector3.zero, Quaternion.identity);
        }
        else
        {
            main = null;
        }
        Destroy(gameObject);
    }

    public bool Done()
    {
        // True once the reveal time covers every character of words.
        return time >= tickTime * words.Length;
    }

    public void Finish()
    {
        time = tickTime * words.Length;
    }
}
