/*
 * Describes one level: its tuning (difficulty, area index, wind range, rewards, completions
 * needed) in serialized fields, plus progress fields marked NonSerialized that are stored through
 * PlayerPrefs instead. Save and Load keep completions, unlocked and finished under keys built from
 * a prefix and the level's name, so each level needs a distinct name. OnCompleted pays the
 * per-completion reward and, at the threshold, OnFinished pays the one-time bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelData
{
    public string name = "New Level";


	public int difficulty;
    public int area;

    public int completionsToFinish;
    /// <summary>
    /// True only after the OnCompleted call that first finished the level; the next OnCompleted
    /// clears it.
    /// </summary>
    [NonSerialized]
    public bool wasJustFinished;
    [NonSerialized]
    public int completions;
    [NonSerialized]
    public bool unlocked;
    [NonSerialized]
    public bool finished;

    public bool useProcGen = true;
    public bool freeFuel;

    public float minWindSpeed = .1f;
    public float maxWindSpeed = 1f;
    public float cashPerCompletion = 100;
    public float expPerCompletion = 10;
    public float bonusCashOnFinished = 100;
    public float bonusExpOnFinished = 100;

    public Transform setup;

    public void Reset()
    {
        completions = 0;
        unlocked = false;
        finished = false;
    }

    public void Save(string n)
    {
        PlayerPrefs.SetInt(Key(n) + "_completions", completions);
        PlayerPrefsF.SetBool(Key(n) + "_unlocked", unlocked);
        PlayerPrefsF.SetBool(Key(n) + "_finished", finished);
    }

    public void Load(string n)
    {
        if (!PlayerPrefs.HasKey(Key(n) + "_completions")) return;//no reason to load in data not currently present
        completions = PlayerPrefs.GetInt(Key(n) + "_completions");
        // A level named "Tutorial" always loads as unlocked.
        unlocked = PlayerPrefsF.GetBool(Key(n) + "_unlocked") || name == "Tutorial";
        finished = PlayerPrefsF.GetBool(Key(n) + "_finished");
    }

    public override string ToString()
    {
        string str = name.ToUpper();
        str = str + "\nDIFFICULTY: " + difficulty;
        str += "\nCOMPLETIONS: " + completions + "/" + completionsToFinish;
        str += "\nPROGRESS: " + StringF.Format(Progress() * 100, 2) + "%";
        return str;
    }

    /// <summary>
    /// Shown rewards mirror OnCompleted: base amounts, plus the bonuses only when this completion
    /// finished the level.
    /// </summary>
    public string CompletedString()
    {
        string str = "ALL FIRES EXTINGUISHED!!!";
        if(wasJustFinished) str += "\nLEVEL " + name.ToUpper() + " COMPLETED!";
        str += "\nCOMPLETIONS TO UNLOCK NEXT LEVEL: " + completions + "/" + completionsToFinish;
        
        float cash = cashPerCompletion;
        if (wasJustFinished) cash += bonusCashOnFinished;
        str += "\nEARNED $" + StringF.Format(cash, 2);

        float exp = expPerCompletion;
        if (wasJustFinished) exp += bonusExpOnFinished;
        str += "\nGAINED " + StringF.Format(exp, 2) + "xp";

        return str;
    }

    public void Draw(Rect area)
    {
        GUIF.Box(area, ToString());
    }

    /// <summary>
    /// Example with completionsToFinish 3 and default rewards: the third completion pays 100 plus
    /// the 100 bonus cash and sets finished, and a fourth pays only 100 because finished is already
    /// set.
    /// </summary>
    public void OnCompleted()
    {
        completions++;
        wasJustFinished = false;
        Player.GiveCash(cashPerCompletion);
        Player.GiveExp(expPerCompletion);
        if(completions >= completionsToFinish && !finished)
        {
            OnFinished();
        }
    }
    public void OnFinished()
    {
        finished = true;
        wasJustFinished = true;
        Player.GiveCash(bonusCashOnFinished);
        Player.GiveExp(bonusExpOnFinished);
    }

    public float GetWind()
    {
        return UnityEngine.Random.Range(minWindSpeed, maxWindSpeed);
    }


    /// <summary>
    /// Progress as it stood one completion earlier, clamped to 0..1: with 3 needed and 2 done it is
    /// 1/3, and with none done it is 0.
    /// </summary>
    public float PreviousProgress()
    {
        return Mathf.Clamp01(((float)(-1 + completions)) / (completionsToFinish));
    }
    public float Progress()
    {
        return Mathf.Clamp01((float)completions / (completionsToFinish));
    }
    public bool Finished()
    {
        return (completions >= completionsToFinish);
    }

    /// <summary>
    /// Example: prefix gm_level and name Tutorial give gm_level_Tutorial, to which Save and Load
    /// append suffixes such as _completions.
    /// </summary>
    public string Key(string n)
    {
        return n + "_" + name;
    }
}
