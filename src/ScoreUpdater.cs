/*
 * Runs the in-race HUD and decides each race's result. While racing, skid, checkpoint, lap and
 * tyre calls update counters, sounds and icons. UpdateScore acts only on its first call before
 * game over. Given the player's place and the car names, it picks by mode and stage: it awards
 * cash, records the rivals who go through, advances TournamentManager or KnockoutHandler, and sets
 * the game-over, lose and champion flags. Start reads the saved opponent count and fetches the
 * audio source and the two managers that these later calls use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks skid score, laps, positions and the race result; PosuePanel reads getGameOver, GetLose
/// and GetChampion to pick the end panel.
/// </summary>
public class ScoreUpdater : MonoBehaviour
{
    public Text cashTxt;

    private bool Uwin;
    private bool Gameover;
    private bool lose;
    private bool Champion;
    public Text LapsText;
    private int opp;
    public GameObject TyreIcon;
    private int SkidmarksScore;
    public Text Skidtext;
    int skidCalls;
    public Image SkidCounter;
    public Text GamestatusText;
    public Text CPositionsText;
    public Text CnamesText;
    public Text CTimersText;
    public Text CrntGameText;
    public GameObject Gm;
    TournamentManager Tm;
    KnockoutHandler Km;
    bool stop;
    private AudioSource audio;
    public Text[] Positions = new Text[6];
    public GameObject[] CDR = new GameObject[6];
    /// <summary>
    /// Next lap number to show. It starts at 1 and never passes the saved lap count.
    /// </summary>
    int countStops = 1;
    /// <summary>
    /// True while no skid timer runs; skidTimer clears it for its run and sets it back at the end.
    /// </summary>
    bool TimeStart = true;
    public Image[] Flags = new Image[8];
    public Sprite[] GetFlags = new Sprite[13];
    public AudioClip[] Sounds = new AudioClip[2];
    public AudioSource CheckPointSound;
    public GameObject CheckPointShow;

    void Start()
    {
        opp = PlayerPrefManager.GetOpp();
        // Keeps rows for the player plus opp rivals. For opp 3, CDR[4] and CDR[5] are hidden; opp
        // 5 hides none.
        for (int i = opp + 1; i < 6; i++)
        {
            CDR[i].SetActive(false);
        };
        // CheckPointSound and audio both end up as the same AudioSource on this object.
        CheckPointSound = GetComponent<AudioSource>();
        audio = GetComponent<AudioSource>();
        cashTxt.text = "0";
        // This first call shows 1/laps and moves countStops to 2.
        CurrntStops();
        stop = false;
        Tm = Gm.GetComponent<TournamentManager>();
        Km = Gm.GetComponent<KnockoutHandler>();
    }

    public void AddSkidMarkScore()
    {
        // Only a call made while no timer runs starts skidTimer; others just add to the count.
        skidCalls = skidCalls + 1;
        if (TimeStart)
            StartCoroutine(skidTimer());
    }

    public void changeTyres()
    {
        StartCoroutine(changetyre());
    }
    IEnumerator changetyre()
    {
        // Runs 26 passes of 0.5 seconds, about 13 seconds in all, and ends with the icon hidden.
        for (int i = 0; i <= 25; i++)
        {
            TyreIcon.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            TyreIcon.SetActive(false);
        }
        TyreIcon.SetActive(false);
    }
    IEnumerator skidTimer()
    {
        TimeStart = false;
        // Each of the 100 steps raises the fill by 0.01, to about 1, while Skidtext counts 0 to
        // 99. Each wait lasts at least a frame, so the run takes at least 100 frames.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.003f);
            SkidCounter.fillAmount = SkidCounter.fillAmount + 0.01f;
            Skidtext.text = string.Empty + i;
        }
        SkiddAdd();
        // Resets the bar to just above zero and lets the next skid call start a new timer.
        SkidCounter.fillAmount = 0.0001f;
        TimeStart = true;
    }
    public void SkiddAdd()
    {
        // Integer division: 1250 calls give 2 points, and the other 250 are dropped when the count
        // resets. Fewer than 500 calls give none.
        skidCalls = skidCalls / 500;
        SkidmarksScore = SkidmarksScore + skidCalls;
        skidCalls = 0;
        Skidtext.text = string.Empty;
        // During the race cashTxt shows the skid score; CheckMissionReward later replaces it with
        // the saved cash total.
        cashTxt.text = string.Empty + SkidmarksScore;
    }
    public void CheckPointHit()
    {
        CheckPointSound.PlayOneShot(Sounds[0]);
        // The checkpoint marker shows for 1.5 seconds. When hits overlap, an earlier coroutine can
        // hide it early.
        StartCoroutine(CheckPointFalse());
    }
    IEnumerator CheckPointFalse()
    {
        CheckPointShow.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        CheckPointShow.SetActive(false);
    }
    public void LapComplete()
    {
        CheckPointSound.PlayOneShot(Sounds[1]);
    }
    public void CurrntStops()
    {
        int laps = PlayerPrefManager.GetCurrentLap();
        LapsText.text = string.Empty + countStops + "/" + laps;
        // Example with 3 laps: successive calls show 1/3, 2/3, 3/3, then 3/3 again, because
        // countStops stops at the lap count.
        if (countStops < laps)
            countStops += 1;
    }

    public void ShowPositionOnCanvas(string[] Playersname)
    {
        // Writes opp+1 rows, so Playersname and Positions need at least opp+1 entries. Row i shows
        // place i+1.
        for (int i = 0; i <= opp; i++)
        {
            Positions[i].text = ((i + 1) + " : " + Playersname[i]);
            Showflags(Playersname[i], i);
        }
    }

    void Showflags(string name, int num)
    {
        // Uses GetCarsindex's order to pick from GetFlags. An unknown name leaves the previous
        // sprite in place.
        switch (name)
        {
            case "Japan":
            case "Japan (P)":
                Flags[num].sprite = GetFlags[0];
                break;

            case "USA":
            case "USA (P)":
                Flags[num].sprite = GetFlags[1];
                break;

            case "Brazil":
            case "Brazil (P)":
                Flags[num].sprite = GetFlags[2];
                break;

            case "South Africa":
            case "South Africa (P)":
                Flags[num].sprite = GetFlags[3];
                break;

            case "Germany":
            case "Germany (P)":
                Flags[num].sprite = GetFlags[4];
                break;

            case "England":
            case "England (P)":
                Flags[num].sprite = GetFlags[5];
                break;

            case "Australia":
            case "Australia (P)":
                Flags[num].sprite = GetFlags[6];
                break;

            case "China":
            case "China (P)":
                Flags[num].sprite = GetFlags[7];
                break;

            case "Rusia":
            case "Rusia (P)":
                Flags[num].sprite = GetFlags[8];
                break;

            case "Pakistan":
            case "Pakistan (P)":
                Flags[num].sprite = GetFlags[9];
                break;

            case "India":
            case "India (P)":
                Flags[num].sprite = GetFlags[10];
                break;

            case "Spain":
            case "Spain (P)":
                Flags[num].sprite = GetFlags[11];
                break;

            case "France":
            case "France (P)":
                Flags[num].sprite = GetFlags[12];
                break;
        }
    }

    public void GameLose()
    {
        // Sets Gameover directly, so any later UpdateScore call does nothing.
        lose = true;
        SetGameOver();
    }
    public void UpdateScore(int CarPosition, string[] carsname, float[] CarsTimer, int opp)
    {
        // Gameover is set before anything else, so the result is decided only once; RestGame
        // clears it. The opp parameter hides the field of the same name.
        if (Gameover == false)
        {
            Gameover = true;
            // Missions award cash for places 1 to 3 and pass the order to KnockoutHandler through
            // DisplayPositions. This branch never sets lose.
            if (PlayerPrefManager.GetMode() == 0)//For Missions
            {
                CheckMissionReward(CarPosition);
                SetGameOver();
                DisplayPositions(CarPosition, carsname, CarsTimer, opp);
            }
            else
            if (PlayerPrefManager.GetMode() == 1)//for Tournaments
            {
                // Tournament stages 0 to 3 need a place below 5, 3, 3 and 2 respectively. A pass
                // records rivals for the next round, and stage 3 instead adds 100 cash and marks
                // the champion. A failing place sets lose.
                if (PlayerPrefManager.GetSelectedStage() == 0)
                {
                    if (CarPosition < 5)
                    {
                        WinLoseDecider(4, carsname);
                        Tm.SetNextRoundOpponents();
                        SetGameOver();
                        CheckMissionReward(CarPosition);

                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }
                }
                else if (PlayerPrefManager.GetSelectedStage() == 1)
                {
                    if (CarPosition < 3)
                    {
                        WinLoseDecider(2, carsname);
                        Tm.SetNextRoundOpponents();
                        SetGameOver();
                        CheckMissionReward(CarPosition);
                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }

                }
                else if (PlayerPrefManager.GetSelectedStage() == 2)
                {
                    if (CarPosition < 3)
                    {
                        WinLoseDecider(2, carsname);
                        Tm.SetNextRoundOpponents();
                        SetGameOver();
                        CheckMissionReward(CarPosition);
                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }
                }
                else if (PlayerPrefManager.GetSelectedStage() == 3)
                {
                    if (CarPosition < 2)
                    {
                        // The 100 is added before CheckMissionReward, so this win also earns the
                        // place reward on top.
                        PlayerPrefManager.SetCurrentCash(100); SetChampion();
                        SetGameOver();
                        CheckMissionReward(CarPosition);
                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }
                }
            }
            else if (PlayerPrefManager.GetMode() == 2)//for KnockOut
            {
                // Knockout stage 0 passes the top 2 when the place is below 3. Stage 1 crowns a
                // place below 2 and adds 100 cash. Any mode or stage not listed still leaves
                // Gameover set with no result.
                if (PlayerPrefManager.GetSelectedStage() == 0)
                {
                    if (CarPosition < 3)
                    {
                        WinLoseDecider(2, carsname);
                        Km.SetNextRoundOpponents();
                        SetGameOver();
                        CheckMissionReward(CarPosition);
                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }
                }
                else if (PlayerPrefManager.GetSelectedStage() == 1)
                {
                    if (CarPosition < 2)
                    {
                        Champion = true;
                        SetGameOver();
                        PlayerPrefManager.SetCurrentCash(100);
                        CheckMissionReward(CarPosition);
                    }
                    else
                    {
                        lose = true;
                        SetGameOver();
                    }
                }

            }

        }
    }

    /// <summary>
    /// Called by tournament stage 3; knockout stage 1 sets the field directly.
    /// </summary>
    public void SetChampion()
    {
        Champion = true;
    }
    public bool GetChampion()
    {
        return Champion;
    }
    void WinLoseDecider(int places, string[] carsname)
    {
        int index;
        int CounterForPlayers = 1;
        // Skips the player's entry (country name plus " (P)") and stores at most three rival
        // indices in order; with places = 2 only the first group is written, so the second and
        // third keep earlier values.
        for (int i = 0; i < places; i++)
        {
            if (PlayerPrefManager.GetCarsname(PlayerPrefManager.Getcountry()) + " (P)" != carsname[i])
            {
                // Names that GetCarsindex does not know are stored as 0.
                index = PlayerPrefManager.GetCarsindex(carsname[i]);
                if (CounterForPlayers == 1)
                {
                    PlayerPrefManager.Set1stCarGroup(index);
                    CounterForPlayers += 1;
                }
                else if (CounterForPlayers == 2)
                {
                    PlayerPrefManager.Set2ndCarGroup(index);
                    CounterForPlayers += 1;
                }
                else if (CounterForPlayers == 3)
                {
                    PlayerPrefManager.Set3rdCarGroup(index);
                    CounterForPlayers += 1;
                }
            }

        }
    }

    private void DisplayPositions(int CarPosition, string[] carsname, float[] CarsTimer, int opp)
    {
        Km.ChampionDetails(carsname, CarPosition);
    }

    private void CheckMissionReward(int CarPosition)
    {
        // Example: place 2 with a skid score of 35 adds 400 - 200 + 35 = 235, shows + 235 and then
        // the new saved total. Places above 3 earn nothing, and place 0 would give 400.
        if (CarPosition <= 3)
        {
            int AmounttobeEarned = 400 - (CarPosition * 100);
            AmounttobeEarned += SkidmarksScore;
            PlayerPrefManager.SetCurrentCash(AmounttobeEarned);
            CrntGameText.text = "+ " + (AmounttobeEarned);
            cashTxt.text = string.Empty + PlayerPrefManager.GetCurrentCash();
        }
    }

    public bool GetLose()
    {
        return lose;
    }
    public void SetGameOver()
    {
        Gameover = true;
    }
    public bool getGameOver()
    {
        return Gameover;
    }
    /// <summary>
    /// Clears only Gameover; lose and Champion keep their values.
    /// </summary>
    public void RestGame()
    {
        Gameover = false;
    }


}
