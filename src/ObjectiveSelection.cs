/*
 * Keeps the race setup chosen on a menu (laps, opponent count, country flag and mission) and
 * writes each change straight to PlayerPrefManager while showing it in the UI. The public
 * IncreaseDecrease methods add a step, clamp the counter and hand it to a private buttonClicked
 * method, which saves and displays that same value. Start first applies the saved mission's
 * presets, then resets laps to 1, opponents to 2 and country to 0, so those defaults are what
 * remain stored once Start ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveSelection : MonoBehaviour
{
    public Text LapsT;
    public Text OpponentT;
    int Fopp;
    int FLapp;
    /// <summary>
    /// Shared by the three country pickers. Each picker clamps it against its own flag array, so
    /// switching pickers carries the current index over.
    /// </summary>
    int Country;
    public GameObject[] Flags;
    public GameObject[] FlagsT;
    public GameObject[] FlagsK;
    private int jobsDone;

    void Start()
    {
        ObjectiveM(PlayerPrefManager.GetSelectedMission());
        Fopp = 2;
        FLapp = 1;
        Country = 0;
        buttonClickedL(FLapp);
        buttonClickedO(Fopp);
        buttonClickedC(Country);
    }
    void buttonClickedL(int laps)
    {
        PlayerPrefManager.SetCurrentLap(laps);
        LapsT.text = string.Empty + laps;
    }
    void buttonClickedO(int opp)
    {
        PlayerPrefManager.SetOpp(opp);
        OpponentT.text = string.Empty + opp;
    }
    void buttonClickedC(int Ucontry)
    {
        PlayerPrefManager.SetCountry(Ucontry);
        // Hides every flag, then shows one. Ucontry must be a valid index of Flags, so Start's
        // call with 0 needs Flags to hold at least one element.
        for (int i = 0; i < Flags.Length; i++)
        {
            Flags[i].SetActive(false);
        }
        Flags[Ucontry].SetActive(true);
    }
    void buttonClickedCT(int Ucontry)
    {
        PlayerPrefManager.SetCountry(Ucontry);
        for (int i = 0; i < FlagsT.Length; i++)
        {
            FlagsT[i].SetActive(false);
        }
        FlagsT[Ucontry].SetActive(true);
    }
    void buttonClickedCK(int Ucontry)
    {
        PlayerPrefManager.SetCountry(Ucontry);
        for (int i = 0; i < FlagsK.Length; i++)
        {
            FlagsK[i].SetActive(false);
        }
        FlagsK[Ucontry].SetActive(true);
    }
    public void IncreaseDecreaseLaps(int IncrDec)
    {
        // Example: at 5 laps a step of +1 gives 6, which is clamped back to 5, so laps stay within
        // 1 to 5.
        FLapp = FLapp + IncrDec;
        if (FLapp > 5) { FLapp = 5; }
        if (FLapp < 1) { FLapp = 1; }
        buttonClickedL(FLapp);
    }
    public void IncreaseDecreaseOpp(int IncrDec)
    {
        Fopp = Fopp + IncrDec;
        if (Fopp > 5) { Fopp = 5; }
        // Opponents stay within 2 to 5 through this method.
        if (Fopp < 2) { Fopp = 2; }
        buttonClickedO(Fopp);
    }
    public void IncreaseDecreaseCount(int IncrDec)
    {
        Country = Country + IncrDec;
        // With an empty Flags the upper clamp gives -1, and the lower clamp then lifts it to 0.
        if (Country > Flags.Length - 1) { Country = Flags.Length - 1; }
        if (Country < 0) { Country = 0; }
        buttonClickedC(Country);
    }
    public void IncreaseDecreaseCountT(int IncrDec)
    {
        Country = Country + IncrDec;
        if (Country > FlagsT.Length - 1) { Country = FlagsT.Length - 1; }
        if (Country < 0) { Country = 0; }
        buttonClickedCT(Country);
    }
    public void IncreaseDecreaseCountK(int IncrDec)
    {
        Country = Country + IncrDec;
        if (Country > FlagsK.Length - 1) { Country = FlagsK.Length - 1; }
        if (Country < 0) { Country = 0; }
        buttonClickedCK(Country);
    }
    public void ObjectiveM(int Smission)
    {
        for (int i = 0; i < 4; i++)
        {

        }
        // Missions 0 to 4 each set a fixed pair of lap and opponent values; any other mission
        // number is only stored.
        PlayerPrefManager.SetSelectedMission(Smission);
        if (Smission == 0) { buttonClickedL(2); buttonClickedO(3); }
        else if (Smission == 1) { buttonClickedL(3); buttonClickedO(3); }
        else if (Smission == 2) { buttonClickedL(3); buttonClickedO(4); }
        else if (Smission == 3) { buttonClickedL(4); buttonClickedO(6); }
        else if (Smission == 4) { buttonClickedL(0); buttonClickedO(0); }
    }
}
