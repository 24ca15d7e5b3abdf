/*
 * Wraps Unity PlayerPrefs so the rest of the game reads and writes its saved settings and progress
 * through named getters and setters. Each pair shares one key, and per-car or per-mission values
 * append the index to a key prefix. PlayerPrefs returns 0 for a missing int or float key, so every
 * getter gives 0 before the first write. Most setters overwrite the stored value. The cash, stars
 * and mission counters instead read it and add to it, and the two sound setters flip a flag.
 */
using UnityEngine;

public static class PlayerPrefManager
{
    public static void SetRemoveAd()
    {
        PlayerPrefs.SetInt("RmoveAds", 1);
    }

    public static int GetRemoveAd()
    {
        return PlayerPrefs.GetInt("RmoveAds");
    }

    public static void SetUpgradeSpeed(int CarIndex, float UpgradeLevel)
    {
        // Example: car 2 at level 1.5 is stored under CarSpeed2. Engine and tyre levels follow the
        // same pattern with their own prefixes.
        PlayerPrefs.SetFloat("CarSpeed" + CarIndex, UpgradeLevel);
    }

    public static float GetUpgradeSpeed(int CarIndex)
    {
        return PlayerPrefs.GetFloat("CarSpeed" + CarIndex);
    }

    public static void SetUpgradeEngine(int CarIndex, float UpgradeLevel)
    {
        PlayerPrefs.SetFloat("CarEngine" + CarIndex, UpgradeLevel);
    }

    public static float GetUpgradeEngine(int CarIndex)
    {
        return PlayerPrefs.GetFloat("CarEngine" + CarIndex);
    }

    public static void SetUpgradeTyre(int CarIndex, float UpgradeLevel)
    {
        PlayerPrefs.SetFloat("CarTyre" + CarIndex, UpgradeLevel);
    }

    public static float GetUpgradeTyre(int CarIndex)
    {
        return PlayerPrefs.GetFloat("CarTyre" + CarIndex);
    }


    public static void SetSelectedMission(int CurrentMission)
    {
        // Read back by ObjectiveSelection.Start, which reapplies that mission's lap and opponent
        // presets.
        PlayerPrefs.SetInt("SelectedMission", CurrentMission);
    }

    public static int GetSelectedMission()
    {
        return PlayerPrefs.GetInt("SelectedMission");
    }

    public static void SetTotalMissionsDone()
    {
        // Takes no argument; each call raises the stored count by one.
        int i = PlayerPrefs.GetInt("MissionsDone");
        i++;
        PlayerPrefs.SetInt("MissionsDone", i);
    }

    public static int GetTotalMissionDone()
    {
        return PlayerPrefs.GetInt("MissionsDone");
    }

    public static void SetCurrentCash(int Reward)
    {
        // Adds Reward to the stored total instead of replacing it, so a negative Reward lowers the
        // total. RemainingCash is the form that overwrites it.
        int j = PlayerPrefs.GetInt("CurrentCash");
        j = j + Reward;
        PlayerPrefs.SetInt("CurrentCash", j);
    }

    public static int GetCurrentCash()
    {
        return PlayerPrefs.GetInt("CurrentCash");
    }

    public static void RemainingCash(int Cash)
    {
        // Replaces the total outright, unlike SetCurrentCash.
        PlayerPrefs.SetInt("CurrentCash", Cash);
    }

    public static void SetTotalStarsGet(int Stars)
    {
        // Adds Stars to the running total.
        PlayerPrefs.SetInt("CurrentStars", PlayerPrefs.GetInt("CurrentStars") + Stars);
    }

    public static int GetTotalStars()
    {
        return PlayerPrefs.GetInt("CurrentStars");
    }

    public static void ControlChanged()
    {
        // Only ever writes 1; nothing in this class clears it.
        PlayerPrefs.SetInt("ChangeControl", 1);
    }

    public static void SetStarsOnCrntMission(int CrntMission)
    {
        // Adds one star to the given mission on each call, whatever its current count.
        PlayerPrefs.SetInt("MissioStars" + CrntMission, PlayerPrefs.GetInt("MissioStars" + CrntMission) + 1);
    }

    public static int GetStarsOnCrntMission(int CrntMission)
    {
        return PlayerPrefs.GetInt("MissioStars" + CrntMission);
    }

    public static void SetCarBought(int CarIndex)
    {
        PlayerPrefs.SetInt("Car" + CarIndex, 1);
    }

    public static bool GetCarBought(int CarIndex)
    {

        // Only a stored 1 counts as bought. A car that was never bought reads 0 and returns false.
        if (PlayerPrefs.GetInt("Car" + CarIndex) == 1)
            return true;
        else
            return false;
    }

    public static void SetSelectedCar(int index)
    {
        PlayerPrefs.SetInt("SelectedCar", index);
    }

    public static int GetSelectedCar()
    {
        return PlayerPrefs.GetInt("SelectedCar");
    }

    public static void SetOnOffMusic()
    {
        // Flips between 1 and 0. Any stored value other than 1, including the missing default 0,
        // becomes 1.
        if (PlayerPrefs.GetInt("BgMusic") == 1)
        {
            PlayerPrefs.SetInt("BgMusic", 0);
        }
        else
        {
            PlayerPrefs.SetInt("BgMusic", 1);
        }
    }

    public static int GetOnOffMusic()
    {
        return PlayerPrefs.GetInt("BgMusic");
    }

    public static void SetMainOnOffMusic()
    {
        // Same toggle as SetOnOffMusic, on its own key.
        if (PlayerPrefs.GetInt("SoundMain") == 1)
        {

            PlayerPrefs.SetInt("SoundMain", 0);
        }
        else
        {

            PlayerPrefs.SetInt("SoundMain", 1);
        }
    }

    public static int GetMainOnOffMusic()
    {
        return PlayerPrefs.GetInt("SoundMain");
    }

    public static void SetCurrentLap(int lap)
    {
        PlayerPrefs.SetInt("CLap", lap);
    }
    public static int GetCurrentLap()
    {
        return PlayerPrefs.GetInt("CLap");
    }

    public static void SetOpp(int opp)
    {
        PlayerPrefs.SetInt("COpp", opp);
    }
    public static int GetOpp()
    {
        return PlayerPrefs.GetInt("COpp");
    }

    public static void SetCountry(int country)
    {
        // ObjectiveSelection stores the flag index here. GetCarsname turns it into the country
        // name that ScoreUpdater compares with race entries.
        PlayerPrefs.SetInt("UCountry", country);
    }
    public static int Getcountry()
    {
        return PlayerPrefs.GetInt("UCountry");
    }

    public static void SetMode(int index)
    {
        // PosuePanel and ScoreUpdater branch on 0, 1 and 2; ScoreUpdater's own comments mark these
        // as missions, tournaments and knockout.
        PlayerPrefs.SetInt("SelectedMode", index);
    }

    public static int GetMode()
    {
        return PlayerPrefs.GetInt("SelectedMode");
    }
    public static void SetSelectedStage(int index)
    {
        PlayerPrefs.SetInt("SelectedStage", index);
    }
    public static int GetSelectedStage()
    {
        return PlayerPrefs.GetInt("SelectedStage");
    }
    //For Tournament
    public static void Set1stCarGroup(int index)
    {
        PlayerPrefs.SetInt("TIstCar", index);
    }
    public static int GetCarsindex(string name)
    {
        // Accepts plain and " (P)" names and returns 0 to 12, matching GetCarsname; unknown
        // names return 0, the same as Japan.
        switch (name)
        {
            case "Japan":
            case "Japan (P)":
                return 0;

            case "USA":
            case "USA (P)":
                return 1;

            case "Brazil":
            case "Brazil (P)":
                return 2;

            case "South Africa":
            case "South Africa (P)":
                return 3;

            case "Germany":
            case "Germany (P)":
                return 4;

            case "England":
            case "England (P)":
                return 5;

            case "Australia":
            case "Australia (P)":
                return 6;

            case "China":
            case "China (P)":
                return 7;

            case "Rusia":
            case "Rusia (P)":
                return 8;

            case "Pakistan":
            case "Pakistan (P)":
                return 9;

            case "India":
            case "India (P)":
                return 10;

            case "Spain":
            case "Spain (P)":
                return 11;

            case "France":
            case "France (P)":
                return 12;

        }
        return 0;
    }

    public static string GetCarsname(int ind)
    {
        // Inverse of GetCarsindex for 0 to 12. Any other index returns the text 0, which matches
        // no name in GetCarsindex.
        switch (ind)
        {
            case 0: return "Japan";
            case 1: return "USA";
            case 2: return "Brazil";
            case 3: return "South Africa";
            case 4: return "Germany";
            case 5: return "England";
            case 6: return "Australia";
            case 7: return "China";
            case 8: return "Rusia";
            case 9: return "Pakistan";
            case 10: return "India";
            case 11: return "Spain";
            case 12: return "France";

            default: return "0";
        }
    }


    /// <summary>
    /// ScoreUpdater.WinLoseDecider fills the three group slots in order with rival indices from
    /// GetCarsindex.
    /// </summary>
    public static int Get1stCarGroup()
    {
        return PlayerPrefs.GetInt("TIstCar");
    }

    public static void Set2ndCarGroup(int index)
    {
        PlayerPrefs.SetInt("T2ndCar", index);
    }
    public static int Get2ndCarGroup()
    {
        return PlayerPrefs.GetInt("T2ndCar");
    }
    public static void Set3rdCarGroup(int index)
    {
        PlayerPrefs.SetInt("T3rdCar", index);
    }
    public static int Get3rdCarGroup()
    {
        return PlayerPrefs.GetInt("T3rdCar");
    }
}
