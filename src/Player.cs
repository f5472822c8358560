/*
 * Holds the player's whole game state in static tables: stats for current values and counters,
 * regen for per-second recovery, caps for maxima, plus upgrades read from a data file and the
 * owned planes. Init must run after SetPlanes; it loads upgrades, sets supply prices, resets
 * progression and registers leaderboard stats. CalcStats rebuilds derived values from the equipped
 * plane, the level and the upgrade levels, and runs after level-ups, upgrade purchases and Load.
 * Earning and spending methods change the tables, clamp capped values through GiveStat, report
 * some counters to Social leaderboards and write everything to PlayerPrefs through Save.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
[Serializable] 

public static class Player{
    /// <summary>
    /// Current value of every named stat, from resources such as fuel and water to lifetime
    /// counters, level and skin indices; most methods here read or write it by key.
    /// </summary>
    public static Table stats;
    /// <summary>
    /// Per-second recovery amounts applied by TimeElapse; CalcStats rebuilds them from base rates
    /// plus upgrade power.
    /// </summary>
    public static Table regen;
    /// <summary>
    /// Maximum for each stat that has one; GiveStat and CheckMaxes clamp only stats whose key
    /// appears here, and StatString and the percentage helpers divide by it.
    /// </summary>
    public static Table caps = null;
    /// <summary>
    /// Keyed by the name in the first field of each data row; CalcStats looks several up by fixed
    /// names, so those rows must exist or the lookup throws.
    /// </summary>
    public static Dictionary<string, Upgrade> upgrades;
    public static int highestProgress;
    public static Table upgradeCosts;
    /// <summary>
    /// Per-unit supply prices; each type shown sits in only one of the two tables, which picks both
    /// its currency and its price.
    /// </summary>
    public static Table costCash;
    public static Table costCredit;
    public static PlaneStats[] planes;
    /// <summary>
    /// Parallel to planes: entry i says whether plane i has been bought.
    /// </summary>
    public static bool[] ownedPlanes;
    public static int activePlaneIndex;
    public static PlaneStats activePlane;
    public static bool justLeveled;
    /// <summary>
    /// ConvertCredits turns one credit into this much cash.
    /// </summary>
    public const int CREDIT_TO_CASH = 2000;
    /// <summary>
    /// Display names for stat keys.
    /// </summary>
    public static Dictionary<string, string> statTranslator;
    public static Dictionary<string, string> statLeaderboardIDs;
    /// <summary>
    /// Multiplier applied to a stat before it is truncated and reported; 1 unless registered
    /// otherwise.
    /// </summary>
    public static Dictionary<string, float> statLeaderboardInflation;
    /// <summary>
    /// Requires SetPlanes to have run with at least three planes, because ResetProgression writes
    /// ownedPlanes[0] to [2] and equips plane 0. Upgrades load before the reset because the reset
    /// iterates them.
    /// </summary>
    public static void Init()
    {
        stats = new Table();
        regen = new Table();
        caps = new Table();
        LoadUpgrades();
        SetCosts();
        ResetProgression();

        statLeaderboardIDs = new Dictionary<string, string>();
        statLeaderboardInflation = new Dictionary<string, float>();

        RegisterLeaderboard("completions", "LEADERBOARD_ID_COMPLETIONS");
        RegisterLeaderboard("level", "LEADERBOARD_ID_LEVEL");
        RegisterLeaderboard("firesquenched", "LEADERBOARD_ID_FIRESQUENCHED");
        RegisterLeaderboard("firesblocked", "LEADERBOARD_ID_FIRESBLOCKED");
        // Cash is reported multiplied by one million, so a total of 3 cash reports as 3000000.
        RegisterLeaderboard("totalcash", "LEADERBOARD_ID_TOTALCASH", 1000000);
        RegisterLeaderboard("totalexp", "LEADERBOARD_ID_TOTALEXP");
        RegisterLeaderboard("timesdeployed", "LEADERBOARD_ID_TIMESDEPLOYED");
        RegisterLeaderboard("timesrangerdeployed", "LEADERBOARD_ID_TIMESRANGERDEPLOYED");
        RegisterLeaderboard("used_fuel", "LEADERBOARD_ID_USED_FUEL", 100);
        RegisterLeaderboard("used_valor", "LEADERBOARD_ID_USED_VALOR", 100);
        RegisterLeaderboard("used_water", "LEADERBOARD_ID_USED_WATER", 100);
        RegisterLeaderboard("used_slurry", "LEADERBOARD_ID_USED_SLURRY");
        RegisterLeaderboard("used_chems", "LEADERBOARD_ID_USED_CHEMS");
        RegisterLeaderboard("deaths", "LEADERBOARD_ID_DEATHS");
        RegisterLeaderboard("helicopters", "LEADERBOARD_ID_HELICOPTERS");

        statTranslator = new Dictionary<string, string>();
        statTranslator.Add("totalexp","Total EXP. Earned");
        statTranslator.Add("totalcash","Total Cash Earned");
        statTranslator.Add("creditsBought","Total Credits Purchased");
        statTranslator.Add("used_fuel","Gallons of Fuel Burned");
        statTranslator.Add("used_water","Gallons of Water Dropped");
        statTranslator.Add("used_slurry","Times Slurry Used");
        statTranslator.Add("used_chems","Times Chemicals Used");
        statTranslator.Add("attempts","Missions Started");
        statTranslator.Add("failures","Missions Failed/Quit");
        statTranslator.Add("cashLost","Total Payment for Failed Missions");
        statTranslator.Add("helicopters","Helicopters Deployed");
        statTranslator.Add("deaths","Crashes");
        statTranslator.Add("firesquenched","Fires Extinguished");
        statTranslator.Add("firesblocked","Fire Spreads Blocked");
        statTranslator.Add("timesdeployed","Planes Deployed");
        statTranslator.Add("timesrangerdeployed","Rangers Deployed");

        // These run after ResetProgression and replace what it wrote for the same keys, including
        // credits.
        stats["level"] = 1;
        stats["totalexp"] = 0;
        stats["exp"] = 0;
        stats["cash"] = 0f;
        stats["totalcash"] = 0f;
        stats["credits"] = 10;
        stats["totalcredits"] = 10f;
    }

    /// <summary>
    /// Registers a stat reported unscaled; Dictionary.Add throws if the same stat is registered
    /// twice.
    /// </summary>
    public static void RegisterLeaderboard(string stat, string id)
    {
        RegisterLeaderboard(stat,id,1f);
    }

    public static void RegisterLeaderboard(string stat, string id, float inflation)
    {
        statLeaderboardIDs.Add(stat,id);
        statLeaderboardInflation.Add(stat,inflation);
    }

    /// <summary>
    /// Returns the player to a fresh start: default stats, every upgrade reset, levels reset, level
    /// 1 with no cash or experience. creditsBought is not cleared, so bought credits come back as
    /// 10 plus that total and gameIsOwned stays 1 once any were bought.
    /// </summary>
    public static void ResetProgression()
    {
        SetDefaultStats();
        foreach(string key in upgrades.Keys)
        {
            upgrades[key].Reset();
        }
        Game.ResetLevels();
        Game.shownInfoScreen = false;


        stats["cash"] = 0f;
        stats["totalcash"] = 0f;
        stats["credits"] = 10 + stats["creditsBought"];
        stats["gameIsOwned"] = (stats["creditsBought"] > 0)?1:0;
        stats["level"] = 1f;
        stats["totalexp"] = 0;
        stats["exp"] = 0f;

        stats.Add("fuel",9999);
        stats.Add("water",9999);
        stats.Add("hull",9999);
        stats.Add("valor",9999);

        // Only the first plane stays owned, and it is equipped so the plane-based stats match it.
        ownedPlanes[0] = true;
        ownedPlanes[1] = false;
        ownedPlanes[2] = false;
        Equip(0);

        if(Game.loaded){
            Game.Save();
        }
    }

    /// <summary>
    /// Base rates are per second: fuel gains 1 every 30 seconds, so an empty 100-unit tank takes
    /// 3000 seconds, and hull regains 1 every 3 seconds.
    /// </summary>
    public static void SetDefaultStats()
    {
        regen.Add("fuel",1.0f/30);
        regen.Add("water",0.5f);
        regen.Add("hull",1.0f/3);
        regen.Add("valor",0.05f);

        caps.Add("fuel",100);
        caps.Add("water",2000);
        caps.Add("hull",1000);
        caps.Add("valor",20);

        // Base plane and helicopter values; Equip and CalcStats overwrite most of them from the
        // plane and the upgrades.
        stats.Add("carrywater",100);
        stats.Add("navpoints",2);
        stats.Add("planespeed",3);
        stats.Add("planeturning",145);
        stats.Add("watergain",1);
        stats.Add("highestprogress",0);
        stats.Add("attempts",0);
        stats.Add("completions",0);
        stats.Add("zonescompleted",0);
        stats.Add("failures",0);
        stats.Add("quits",0);
       
        stats.Add("has_heli", 0);
        stats.Add("helicopters", 0);
        stats.Add("heli_timer", 60f);
        stats.Add("heli_speed", 1f);
        stats.Add("heli_power", 1f);
        stats.Add("heli_slurryChance", 0f);
        stats.Add("heli_slurryPower", 1f);
        stats.Add("heli_chemChance", 0f);
        stats.Add("heli_chemPower", 1f);
        stats.Add("",0f);

        // Lifetime counters and the per-plane skin indices start at zero.
        stats["totalcash"] = 0f;
        stats["totalexp"] = 0f;
        stats["deaths"] = 0f;
        stats["used_valor"] = 0f;
        stats["used_fuel"] = 0f;
        stats["used_water"] = 0f;
        stats["used_chems"] = 0f;
        stats["used_slurry"] = 0f;
        stats["cashLost"] = 0f;
        stats["firesquenched"] = 0f;
        stats["timesdeployed"] = 0f;
        stats["activeSkin"] = 0F;
        stats["skin_plane0"] = 0F;
        stats["skin_plane1"] = 0F;
        stats["skin_plane2"] = 0F;
        stats["skin_heli"] = 0F;
        stats.Add("gameIsOwned", 0);
    }

    public static bool OwnsSkinPack1()
    {
        return true;
    }

    /// <summary>
    /// Passed to Social.ReportScore; the success flag is ignored.
    /// </summary>
    public static void DummyCallback(bool success)
    {
        // do nothing really
    }

    /// <summary>
    /// Throws for stats never registered as leaderboards.
    /// </summary>
    public static void ReportScore(string stat)
    {
        // Inflated before truncating to a whole number, so 0.7 fuel used reports as 70.
        long value = (long)(stats[stat] * statLeaderboardInflation[stat]);
        string id = statLeaderboardIDs[stat];

        Social.ReportScore(value, id, DummyCallback);
    }

    /// <summary>
    /// Reads comma-separated rows: name, description, base cost, ramp cost, added cost, power, max
    /// level and completions needed to unlock. Rows with fewer than eight fields are skipped before
    /// the '#' test, which also keeps an empty line, split into one empty field, from being indexed
    /// at position 0. Numbers parse with the invariant culture, so "0.5" reads the same in every
    /// locale. A repeated name makes Dictionary.Add throw.
    /// </summary>
    public static void LoadUpgrades()
    {
        upgrades = new Dictionary<string,Upgrade>();
        string[] lines = DataF.LoadLines("Upgrades");
        for(int i = 0; i < lines.Length; i++){
            string[] tokens = lines[i].Split(","[0]);
            if(tokens.Length < 8) continue;
            if(lines[i][0] == "#"[0]) continue;
            Upgrade u = new Upgrade();
            u.name = tokens[0];
            u.desc = tokens[1];
            u.baseCost = float.Parse(tokens[2], CultureInfo.InvariantCulture);
            u.rampCost = float.Parse(tokens[3], CultureInfo.InvariantCulture);
            u.addCost = float.Parse(tokens[4], CultureInfo.InvariantCulture);
            u.power = float.Parse(tokens[5], CultureInfo.InvariantCulture);
            u.maxLevel = float.Parse(tokens[6], CultureInfo.InvariantCulture);
            u.completedToUnlock = int.Parse(tokens[7]);
            upgrades.Add(u.name, u);
        }
    }

    /// <summary>
    /// Per-unit prices: water 5 cash, fuel 0.5 credits, hull 10 credits; the price and purchase
    /// methods multiply them by the amount.
    /// </summary>
    public static void SetCosts()
    {
        costCash = new Table();
        costCredit = new Table();

        costCash.Add("water",5);
        costCredit.Add("fuel",0.5f);
        costCredit.Add("hull",10);

    }

    /// <summary>
    /// Stores the plane list and marks only the first plane owned; this must run before Init.
    /// </summary>
    public static void SetPlanes(PlaneStats[] p)
    {
        planes = p;
        ownedPlanes = new bool[p.Length];
        for(int i = 0; i < ownedPlanes.Length; i++)
        {
            ownedPlanes[i] = false;
        }
        ownedPlanes[0] = true;
    }

    /// <summary>
    /// Experience needed to leave a level: floor(level × ln(1 + 2.7·level²)) × 1300. Level 1: ln
    /// 3.7 ≈ 1.31, floor 1, so 1300; level 2: 2 × ln 11.8 ≈ 4.94, floor 4, so 5200; level 3: 3 × ln
    /// 25.3 ≈ 9.69, floor 9, so 11700.
    /// </summary>
    public static float LevelingRequirement(int level)
    {
        return Mathf.Floor(level * Mathf.Log(1 + 2.7f*level*level)) * 1300f;
    }

    /// <summary>
    /// Carries leftover experience into the new level, then recomputes stats so the new caps exist
    /// before the refills. The 99999 refills are clamped by GiveStat, so they just fill fuel, water
    /// and hull to their caps. AddExp calls this at most once per gain, so a gain worth two levels
    /// leaves the excess in exp until the next gain.
    /// </summary>
    public static void LevelUp()
    {
        stats["exp"] -= LevelingRequirement(Mathf.FloorToInt(stats["level"]));
        if(stats["exp"] < 0) stats["exp"] = 0;
        stats["level"] ++;
        ReportScore("level");
        CalcStats();

        RefillFuel(99999f);
        RefillWater(99999f);
        RepairPlane(99999f);

        // Each level grants 2 credits and restores valor, slurry and chemicals to their caps.
        stats["credits"] += 2;
        stats["valor"] = caps["valor"];
        stats["slurry"] = caps["slurry"];
        stats["chemicals"] = caps["chemicals"];
        justLeveled = true;
        Daemon.playedLevelUpSound = false;
    }

    /// <summary>
    /// A plane's skin index is stored as the float stat "skin_plane" plus the plane index and
    /// floored before use.
    /// </summary>
    public static Texture2D GetPlaneSkin(int plane)
    {
        return planes[plane].skins[Mathf.FloorToInt(stats["skin_plane"+plane])];
    }

    public static Texture2D GetActiveSkin()
    {
        return activePlane.skins[Mathf.FloorToInt(stats["activeSkin"])];
    }

    /// <summary>
    /// Switches the active plane and copies its base hull, fuel cost, water capacity, speed and
    /// turning into the tables. The hull keeps its fraction: 500 of a 1000 cap, moving to a plane
    /// with 800 hull, becomes 400.
    /// </summary>
    public static void Equip(int i)
    {
        activePlaneIndex = i;
        PlaneStats p = planes[i];
        activePlane = p;

        stats["activeSkin"] = stats["skin_plane"+i];

        float hullPerc = stats["hull"] / caps["hull"];
        caps["hull"] = p.hull;
        stats["hull"] = p.hull * hullPerc;
        stats["fuelcost"] = p.fuelCost;
        stats["carrywater"] = p.waterCapacity;
        stats["planespeed"] = p.speed;
        stats["planeturning"] = p.turning;

        if(p.canPickupWater)
            stats["waterpickup"] = 1;
        else
            stats["waterpickup"] = 0;
    }

    //for calculating upgrades
    public static void CalcStats()
    {
        // Equip restores the plane's base values first, so the multiplications and additions below
        // start from base values on every call instead of compounding over repeated calls.
        Equip(activePlaneIndex);

        // Level bonuses count from zero: at level 3 this is 2, so the fuel cap becomes 120 plus
        // the Fuel Tank power.
        float level = stats["level"] - 1;

        stats["navpoints"] = 2 + upgrades["Navigator"].Power();

        stats["carrywater"] *= 1 + upgrades["Water Capacity"].Power();
        stats["fuelcost"] *= 1 - upgrades["Fuel Efficiency"].Power();
        stats["valorcost"] = 10 - upgrades["Morale Boost"].Power();
        stats["planeturning"] += upgrades["Aircraft Handling"].Power();
        stats["waterpower"] = 1 + upgrades["Fire Fighting"].Power();
        stats["slurrypower"] = 1 + upgrades["Slurry Slinging"].Power();
        stats["chempower"] = 1 + upgrades["Chemical Additives"].Power();

        // The helicopter exists once Falcon has any level, and its timer shortens from 60 by the
        // Falcon power.
        stats["has_heli"] = (upgrades["Falcon"].level >= 1)?1:0;
        stats["heli_timer"] = 60f - upgrades["Falcon"].Power();
        stats["heli_speed"] = 1f - upgrades["Falcon Time"].Power();
        stats["heli_power"] = 1f + upgrades["Falcon Fire Fighting"].Power();
        // Slurry drops start at a 0.3 chance plus upgrade power, with power 3 rising 0.1 per
        // level, so level 2 gives 3.2; with no level both are 0.
        if(upgrades["Falcon Slurry"].level > 0){
            stats["heli_slurryChance"] = 0.3f + upgrades["Falcon Slurry"].Power();
            stats["heli_slurryPower"] = 3f + (upgrades["Falcon Slurry"].level * 0.1f);
        } else {
            stats["heli_slurryChance"] = 0;
            stats["heli_slurryPower"] = 0;
        }

        // Chemicals follow the same pattern from a 0.15 chance and power 5, rising 0.15 per level.
        if(upgrades["Falcon Chems"].level > 0){
            stats["heli_chemChance"] = 0.15f + upgrades["Falcon Chems"].Power();
            stats["heli_chemPower"] = 5f + (upgrades["Falcon Chems"].level * 0.15f);
        } else {
            stats["heli_chemChance"] = 0;
            stats["heli_chemPower"] = 0;
        }

        // Same base rates as SetDefaultStats, plus upgrade power.
        regen["fuel"] = 1.0f/30 + upgrades["Fuel Regen"].Power();
        regen["valor"] = 0.05f + upgrades["Refreshments"].Power();
        regen["water"] = 0.5f + upgrades["Water Regen"].Power();
        regen["hull"] = 1.0f/3 + upgrades["Repair Shop"].Power();

        // Each level above 1 adds 10 to the fuel cap, 2 to valor and 100 to water.
        caps["fuel"] = 100 + level * 10 + upgrades["Fuel Tank"].Power();
        caps["valor"] = 20 + level * 2 + upgrades["Valor Boost"].Power();
        caps["water"] = 2000 + level * 100 + upgrades["Water Tank"].Power();
        // The hull cap, set to the plane's hull by Equip, is lowered by level plus Iron Hull power
        // and never drops below 100.
        caps["hull"] -= level + upgrades["Iron Hull"].Power();
        caps["hull"] = Mathf.Max(100,caps["hull"]);
        // Equip kept the hull fraction of the plane's full hull; it is kept of the lowered cap.
        stats["hull"] *= caps["hull"] / activePlane.hull;

        // Slurry regenerates at level × 0.1 per minute, one unit every 600 seconds at level 1;
        // chemicals at level 1 take 3000 seconds per unit. Caps are 6 and 3 once each upgrade is
        // owned, otherwise 0.
        regen["slurry"] = upgrades["Slurry Slinging"].level * 0.1f/60;
        regen["chemicals"] = upgrades["Chemical Additives"].level * 0.02f/60;
        caps["slurry"] = (upgrades["Slurry Slinging"].level > 0)?6:0;
        caps["chemicals"] = (upgrades["Chemical Additives"].level > 0)?3:0;
    }

    //for printing string values for stats
    public static string StatString(string type)
    {
        // Returns the value alone for uncapped stats, or "value/cap" when a cap exists.
        string res = StringF.Format(stats[type],1);
        if(caps.ContainsKey(type))
            res += "/" + StringF.Format(caps[type],1);
        return res;
    }
    /// <summary>
    /// Each of these wrappers formats one capped resource through StatString.
    /// </summary>
    public static string FuelString()
    {
        return StatString("fuel");
    }

    public static string ValorString()
    {
        return StatString("valor");
    }

    public static string HullString()
    {
        return StatString("hull");
    }

    public static string WaterString()
    {
        return StatString("water");
    }

    public static string ExpString()
    {
        return ExpString(stats["exp"]);
    }
    /// <summary>
    /// Builds text such as "Lv.2-XP300/5200", using the requirement of the current level.
    /// </summary>
    public static string ExpString(float val)
    {
        return "Lv." + Mathf.Floor(stats["level"]) + "-XP" + Mathf.Round(val)+"/"+LevelingRequirement(Mathf.FloorToInt(stats["level"]));
    }

    public static float Percentage(string type)
    {
        return Percentage(type,stats[type]);
    }

    /// <summary>
    /// Uncapped stats count as full and return 1.
    /// </summary>
    public static float Percentage(string type, float val)
    {
        if(caps.ContainsKey(type))
            return val/caps[type];
        return 1f;
    }

    public static float FuelPercentage()
    {
        return FuelPercentage(stats["fuel"]);
    }
    public static float FuelPercentage(float val)
    {
        return val/caps["fuel"];
    }

    public static float ValorPercentage()
    {
        return ValorPercentage(stats["valor"]);
    }
    public static float ValorPercentage(float val)
    {
        return val/caps["valor"];
    }

    public static float HullPercentage()
    {
        return HullPercentage(stats["hull"]);
    }
    public static float HullPercentage(float val)
    {
        return val/caps["hull"];
    }

    public static float WaterPercentage()
    {
        return WaterPercentage(stats["water"]);
    }
    public static float WaterPercentage(float val)
    {
        return val/caps["water"];
    }

    public static float ExpPercentage()
    {
        return ExpPercentage(stats["exp"]);
    }
    /// <summary>
    /// Fraction of the current level's requirement: 650 exp at level 1 gives 650 / 1300 = 0.5.
    /// </summary>
    public static float ExpPercentage(float val)
    {
        return val/LevelingRequirement(Mathf.FloorToInt(stats["level"]));
    }

    /// <summary>
    /// Seconds until the hull reaches its cap at the current regen rate, formatted by
    /// StringF.TimeFormat.
    /// </summary>
    public static string TimeTillRepaired()
    {
        return StringF.TimeFormat((caps["hull"]-stats["hull"])/regen["hull"]);
    }

    /// <summary>
    /// Measured to the fuel cost of one deployment rather than to the cap, unlike
    /// TimeTillFullRefuel.
    /// </summary>
    public static string TimeTillRefuel()
    {
        return StringF.TimeFormat((stats["fuelcost"]-stats["fuel"])/regen["fuel"]);
    }

    public static string TimeTillFullRefuel()
    {
        return StringF.TimeFormat((caps["fuel"]-stats["fuel"])/regen["fuel"]);
    }

    /// <summary>
    /// Measured to the valor cost of one ranger deployment.
    /// </summary>
    public static string TimeTillRevalor()
    {
        return StringF.TimeFormat((stats["valorcost"]-stats["valor"])/regen["valor"]);
    }
    /// <summary>
    /// Levels flagged freeFuel make both fuel and valor free.
    /// </summary>
    public static float GetFuelCost()
    {
        if(Game.activeLevel.freeFuel)
            return 0;
        return stats["fuelcost"];
    }
    public static float GetValorCost()
    {
        if(Game.activeLevel.freeFuel)
            return 0;
        return stats["valorcost"];
    }
    /// <summary>
    /// Deploying needs a fully repaired hull, not just some hull.
    /// </summary>
    public static bool HasEnoughHullToDeploy()
    {
        return stats["hull"] >= caps["hull"];
    }
    public static bool HasEnoughFuelToDeploy()
    {
        return stats["fuel"] >= GetFuelCost();
    }
    public static bool HasEnoughValorToDeploy()
    {
        return stats["valor"] >= GetValorCost();
    }

    /// <summary>
    /// Valor is checked separately, by CanDeployRanger.
    /// </summary>
    public static bool CanDeploy()
    {
        return HasEnoughHullToDeploy() && HasEnoughFuelToDeploy();
    }

    /// <summary>
    /// Only deployments that cost fuel are deducted, counted and reported; on free levels no stat
    /// changes.
    /// </summary>
    public static void Deploy()
    {
        float fuelCost = GetFuelCost();
        if(fuelCost > 0)
        {
            stats["fuel"] -= fuelCost;
            stats["used_fuel"] += fuelCost;
            stats["timesdeployed"]++;
            ReportScore("used_fuel");
            ReportScore("timesdeployed");
        }
    }
    public static bool CanDeployRanger()
    {
        return HasEnoughValorToDeploy();
    }
    /// <summary>
    /// Mirrors Deploy for rangers, spending valor.
    /// </summary>
    public static void DeployRanger()
    {
        float valorCost = GetValorCost();
        if(valorCost > 0)
        {
            stats["valor"] -= valorCost;
            stats["used_valor"] += valorCost;
            stats["timesrangerdeployed"]++;
            ReportScore("used_valor");
            ReportScore("timesrangerdeployed");
        }
    }

    public static bool CanDropWater()
    {
        return stats["water"] > 0;
    }

    public static bool CanDropSlurry()
    {
        // Needs one whole unit, as a drop uses one.
        return HasSlurry() && stats["slurry"] >= 1;
    }

    /// <summary>
    /// Same whole-unit rule as CanDropSlurry.
    /// </summary>
    public static bool CanDropChemicals()
    {
        return HasChemicals() && stats["chemicals"] >= 1;
    }

    /// <summary>
    /// Any level of the upgrade unlocks slurry drops.
    /// </summary>
    public static bool HasSlurry()
    {
        return upgrades["Slurry Slinging"].level >= 1;
    }

    public static bool HasChemicals()
    {
        return upgrades["Chemical Additives"].level >= 1;
    }

    /// <summary>
    /// Drains carrywater per second of dropping, limited to the water left: 0.5 seconds at
    /// carrywater 100 wants 50 but uses 30 if only 30 remain. Free-fuel levels drain nothing.
    /// </summary>
    public static void DroppedWater(float time)
    {
        if(Game.activeLevel.freeFuel)
            return;
        float amt = time * stats["carrywater"];
        //ridiculous fix for a ridiculous issue.
        amt = Mathf.Min(amt,stats["water"]);
        stats["water"] -= amt;
        stats["used_water"] += amt;
    }

    /// <summary>
    /// Expects CanDropSlurry to have been checked, since it decrements and reports without testing
    /// the amount.
    /// </summary>
    public static void DropSlurry()
    {
        stats["slurry"]--;
        stats["used_slurry"]++;
        ReportScore("used_slurry");
    }

    public static void DropChemicals()
    {
        stats["chemicals"]--;
        stats["used_chems"]++;
        ReportScore("used_chems");
    }

    /// <summary>
    /// Pulls every capped stat back into 0 to cap; uncapped stats are left alone.
    /// </summary>
    public static void CheckMaxes()
    {
        foreach(string key in caps.Keys)
        {
            stats[key] = Mathf.Clamp(stats[key],0,caps[key]);
        }
    }

    /// <summary>
    /// Shared path for adding to a stat: capped stats are clamped to 0 to cap, so a huge amount
    /// just fills and a negative one stops at 0, while uncapped stats change freely.
    /// </summary>
    public static void GiveStat(string type, float amt)
    {
        if(caps.ContainsKey(type))
            stats[type] = Mathf.Clamp(stats[type]+amt, 0, caps[type]);
        else
            stats[type] = stats[type]+amt;
    }

    public static void RefillWater(float amt)
    {
        GiveStat("water",amt);
    }

    public static void RefillFuel(float amt)
    {
        GiveStat("fuel",amt);
    }

    public static void RepairPlane(float amt)
    {
        GiveStat("hull",amt);
    }

    public static bool IsUpgradeMaxed(string str)
    {
        return !upgrades[str].CanUpgrade();
    }

    /// <summary>
    /// Needs the upgrade below its max and cash covering its current cost; an unknown name throws
    /// at the lookup.
    /// </summary>
    public static bool CanPurchaseUpgrade(string str)
    {
        return (upgrades[str].CanUpgrade() && stats["cash"] >= upgrades[str].Cost());
    }

    /// <summary>
    /// CalcStats runs before the first-level fills because it is what raises the slurry and
    /// chemical caps from 0 to 6 and 3; filling earlier would copy 0.
    /// </summary>
    public static void PurchaseUpgrade(string str)
    {
        if(!CanPurchaseUpgrade(str))
            return;

        if(upgrades.ContainsKey(str) && stats["cash"] >= upgrades[str].Cost())
        {
            stats["cash"] -= upgrades[str].Cost();
            upgrades[str].level ++;
            CalcStats();

            if(str == "Slurry Slinging" && upgrades[str].level == 1)
            {
                stats["slurry"] = caps["slurry"];
            }

            if(str == "Chemical Additives" && upgrades[str].level == 1)
            {
                stats["chemicals"] = caps["chemicals"];
            }
        }
    }

    /// <summary>
    /// Parses "amount type", such as "20 fuel", or a bare type meaning 1. Returns 0 when the amount
    /// would push past the cap, 1 when affordable and -1 when not. Example: fuel 90 of cap 100 with
    /// "20 fuel" fails 90 &lt;= 80, so 0.
    /// </summary>
    public static int CanPurchaseSupplies(string str)
    {
        string[] split = str.Split(" "[0]);

        float amt;
        string type;

        if(split.Length > 1 && StringF.IsNumber(split[0][0]))
        {
            amt = float.Parse(split[0]);
            type = split[1].ToLower();
        }
        else
        {
            amt = 1;
            type = split[0].ToLower();
        }

        float max = (float)caps[type];

        if(stats[type] <= max-amt)
        {
            string currency = string.Empty;
            float cost = 100;
            if(costCredit.ContainsKey(type))
            {
                currency = "credits";
                cost = costCredit[type];
            }
            else if(costCash.ContainsKey(type))
            {
                currency = "cash";
                cost = costCash[type];
            }
            if(stats[currency] >= cost*amt )
                return 1;
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Credit-priced types are tried first. A hull purchase sets the hull straight to its cap after
    /// payment, whatever the amount.
    /// </summary>
    public static void PurchaseSupplies(string str)
    {
        string[] split = str.Split(" "[0]);

        float amt;
        string type;

        if(split.Length > 1 && StringF.IsNumber(split[0][0]))
        {
            amt = float.Parse(split[0]);
            type = split[1].ToLower();
        }
        else
        {
            amt = 1;
            type = split[0].ToLower();
        }
        
        float cost;
        if(costCredit.ContainsKey(type))
        {
            cost = costCredit[type];
            if(type == "hull")
                cost = 10;
            if(PurchaseSupplies(type,amt,"credits",cost))
            {
                DaemonLevelResupply.ShowMessage("Purchased " + str);
                if(type == "hull")
                    stats["hull"] = caps["hull"];
            }
            else
            {
                DaemonLevelResupply.ShowMessage("Not enough credits");   
            }
            return;
        }
        if(costCash.ContainsKey(type))
        {
            cost = costCash[type];
            if(PurchaseSupplies(type,amt,"cash",cost))
            {
                DaemonLevelResupply.ShowMessage("Purchased " + str);    
            }
            else
            {
                DaemonLevelResupply.ShowMessage("Not enough cash");
            }
            return;
        }
        DaemonLevelResupply.ShowMessage("Incorrect item id");
    }

    /// <summary>
    /// Charges cost × amount, then adds the amount through GiveStat, which clamps to the cap; the
    /// room check lives in CanPurchaseSupplies. Saves after each successful purchase.
    /// </summary>
    public static bool PurchaseSupplies(string type, float val, string currency, float cost)
    {
        if(stats[currency] >= cost * val){
            stats[currency] -= cost*val;

            GiveStat(type, val);
            GameUI.UpdateValues();
            Save();
            return true;
        }
        return false;
    }

    /// <summary>
    /// An owned plane returns false with no event. Otherwise the purchase event fires and the state
    /// is saved whether or not payment succeeded; ownership is set only on success.
    /// </summary>
    public static bool PurchasePlane(int i, bool cash)
    {
        if(ownedPlanes[i])
            return false;
        bool o;
        if(cash)
            o = PurchasePlaneCash(i);
        else
            o = PurchasePlaneCredits(i);
        if(o)
            ownedPlanes[i] = true;
        Achievables.Event("OnPlanePurchased");
        Save();
        return o;
    }
    public static bool PurchasePlaneCredits(int i)
    {
        return PurchasePlaneCredits(planes[i]);
    }
    public static bool PurchasePlaneCredits(PlaneStats p)
    {
        if(stats["credits"] >= p.creditCost)
        {
            stats["credits"] -= p.creditCost;
            return true;
        }
        return false;
    }
    public static bool PurchasePlaneCash(int i)
    {
        return PurchasePlaneCash(planes[i]);
    }
    public static bool PurchasePlaneCash(PlaneStats p)
    {
        if(stats["cash"] >= p.cashCost)
        {
            stats["cash"] -= p.cashCost;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Total price for the same "amount type" strings: "20 fuel" costs 20 × 0.5 = 10 with a "cr"
    /// suffix, "100 water" costs 500 with a "$" prefix. Unpriced types give an empty string.
    /// </summary>
    public static string GetPriceString(string str)
    {
        string[] split = str.Split(" "[0]);

        float amt;
        string type;

        if(split.Length > 1 && StringF.IsNumber(split[0][0]))
        {
            amt = float.Parse(split[0]);
            type = split[1].ToLower();
        }
        else
        {
            amt = 1;
            type = split[0].ToLower();
        }
        float cost;
        if(costCredit.ContainsKey(type))
        {
            cost = amt * costCredit[type];
            return FloatF.Commify(cost) + "cr";
        }
        else if(costCash.ContainsKey(type))
        {
            cost = amt * costCash[type];
            return "$" + FloatF.Commify(cost);
        }
        return string.Empty;
    }

    /// <summary>
    /// Shows the balance of whichever currency the item is priced in.
    /// </summary>
    public static string GetCurrencyString(string str)
    {
        string[] split = str.Split(" "[0]);

        float amt;
        string type;

        if(split.Length > 1 && StringF.IsNumber(split[0][0]))
        {
            amt = float.Parse(split[0]);
            type = split[1].ToLower();
        }
        else
        {
            amt = 1;
            type = split[0].ToLower();
        }
        if(costCash.ContainsKey(type)){
            return "You have $" + FloatF.Commify(stats["cash"]);
        }else if(costCredit.ContainsKey(type)){
            return "You have " + FloatF.Commify(stats["credits"]) + "cr";
        }
        return string.Empty;
    }
    /*
     * time is in seconds
     */
    public static void TimeElapse(float time)
    {
        // Adds rate × seconds for every regen key, clamped by GiveStat: 60 seconds at base rates
        // gives 2 fuel, 30 water, 20 hull and 3 valor.
        foreach(string key in regen.Keys)
        {
            GiveStat(key,regen[key]*time);
        }
    }

    public static void GiveExp(float val)
    {
        AddExp(val);
    }

    /// <summary>
    /// Checks the requirement once, so one call levels up at most once, then saves.
    /// </summary>
    public static void AddExp(float val)
    {
        stats["exp"] += val;
        stats["totalexp"] += val;
        ReportScore("totalexp");
        if(stats["exp"] >= LevelingRequirement(Mathf.FloorToInt(stats["level"])))
        {
            LevelUp();
        }
        Save();
    }

    public static void GiveCash(float val)
    {
        AddCash(val);
    }

    /// <summary>
    /// Raises both spendable cash and the lifetime total; spending lowers only cash.
    /// </summary>
    public static void AddCash(float val)
    {
        stats["cash"]+=val;
        stats["totalcash"]+=val;
        ReportScore("totalcash");
        Save();
    }

    public static void GiveCredits(float val)
    {
        AddCredits(val);
    }

    /// <summary>
    /// Counts into creditsBought, which ResetProgression uses to restore bought credits and the
    /// gameIsOwned flag.
    /// </summary>
    public static void AddCredits(float val)
    {
        stats["creditsBought"] += val;
        stats["credits"]+=val;
        stats["totalcredits"]+=val;
        Save();
    }

    /// <summary>
    /// At 2000 cash per credit, 3 credits become 6000 cash; too few credits changes nothing, and
    /// nothing is saved here.
    /// </summary>
    public static void ConvertCredits(float val)
    {
        if(stats["credits"] >= val){
            stats["credits"] -= val;
            stats["cash"] += val*CREDIT_TO_CASH;
        }
    }

    /// <summary>
    /// Writes the three tables, each upgrade, the active plane and plane ownership under "ps_"
    /// keys.
    /// </summary>
    public static void Save()
    {
        stats.SaveToPlayerPrefs("ps_stats");
        regen.SaveToPlayerPrefs("ps_regen");
        caps.SaveToPlayerPrefs("ps_caps");
        foreach(string key in upgrades.Keys)
        {
            upgrades[key].Save();
        }

        PlayerPrefs.SetInt("ps_activePlaneIndex", activePlaneIndex);
        PlayerPrefsF.SetBooleanArray("ps_ownedPlanes", ownedPlanes);
    }

    /// <summary>
    /// Reads the same keys, overrides highestprogress from Game, keeps the current ownership when
    /// none is stored, and ends with CalcStats so derived stats follow the loaded level and
    /// upgrades.
    /// </summary>
    public static void Load()
    {
        stats.LoadFromPlayerPrefs("ps_stats");
        stats["highestprogress"] = Game.GetHighestLevel();
        regen.LoadFromPlayerPrefs("ps_regen");
        caps.LoadFromPlayerPrefs("ps_caps");
        foreach(string key in upgrades.Keys)
        {
            upgrades[key].Load();
        }

        activePlaneIndex = PlayerPrefs.GetInt("ps_activePlaneIndex");
        bool[] b = PlayerPrefsF.GetBooleanArray("ps_ownedPlanes");
        if(b != null && b.Length > 0)
            ownedPlanes = b;
        Achievables.Event("OnPlanePurchased");

        CalcStats();
    }
}
