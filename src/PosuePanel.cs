/*
 * Drives the in-race pause menu and the end-of-race screens. Update watches for Escape to pause
 * and polls ScoreUpdater's game-over flag. On a finish it chooses panels by the saved mode and by
 * ScoreUpdater's lose and champion results, and calls TournamentManager for elimination and
 * champion details. Pausing and finishing both call HornSound.GamePoused and start the ShowInter
 * coroutine, which calls AdsManager. Start fetches the components that Update and the panel
 * methods use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PosuePanel : MonoBehaviour
{
    public GameObject TPanel;
    public GameObject KPanel;
    public GameObject EPanel;
    public GameObject ChampPanel;


    public GameObject GamePlayB;
    public GameObject PausePanel;
    public GameObject WinnLosePanel;
    public GameObject GameOverPanel;
    public GameObject GameOver;
    public GameObject GameLose;
    public GameObject ControlPanel;
    public GameObject MainPanel;
    public GameObject GameMang;
    HornSound BgSoundOnOff;

    public GameObject Gm;
    TournamentManager Tm;
    KnockoutHandler Km;
    bool isGameOver;
    ScoreUpdater checkWin;
    bool EscapeButtonClick;
    void Start()
    {
        Tm = Gm.GetComponent<TournamentManager>();
        Km = Gm.GetComponent<KnockoutHandler>();
        BgSoundOnOff = GameMang.GetComponent<HornSound>();
        // GamePlayB appears only after GamePlay's 11 second wait.
        StartCoroutine(GamePlay());
        checkWin = GetComponent<ScoreUpdater>();
        isGameOver = false;
    }

    IEnumerator ShowInter()
    {
        AdsManager.Instance.ShowAdwithSequence();
        yield return new WaitForSeconds(0.01f);
    }

    IEnumerator GamePlay()
    {
        yield return new WaitForSeconds(11);
        GamePlayB.SetActive(true);
    }
    void Update()
    {
        // Once paused or finished, EscapeButtonClick blocks both checks below; isGameOver keeps the
        // result panel and its ad to one run per finish, after a resume too.
        if (!EscapeButtonClick)
        {
            // GetKey is true on every frame the key is held. The first call sets
            // EscapeButtonClick, though, so a held key pauses only once.
            if (Input.GetKey(KeyCode.Escape))
            {
                PouseButtonClick();
            }
            else if (checkWin.getGameOver() == true && isGameOver == false)
            {
                PausePanel.SetActive(false);
                EscapeButtonClick = true;
                isGameOver = true;
                GameStatusCheck();
                BgSoundOnOff.GamePoused();
                StartCoroutine(ShowInter());
            }
        }
    }
    private void GameStatusCheck()
    {
        // Mode 0 shows the win or lose panel. Modes 1 and 2 show a next-round panel (TPanel or
        // KPanel) on a win, the elimination panel on a loss and the champion panel when
        // ScoreUpdater marks a champion. Champion is checked before lose.
        if (PlayerPrefManager.GetMode() == 0)
        {

            if (checkWin.GetLose() == false)
            {
                GameWinPanel();
            }
            else
            {
                MainPanel.SetActive(true);
                GameOverPanel.SetActive(true);
                GameOver.SetActive(false);
                GameLose.SetActive(true);
            }
        }
        else if (PlayerPrefManager.GetMode() == 1)
        {
            if (checkWin.GetChampion() == false)
            {
                if (checkWin.GetLose() == false)
                {
                    TPanel.SetActive(true);

                }
                else
                {
                    MainPanel.SetActive(true);
                    GameOver.SetActive(false);
                    EPanel.SetActive(true);
                    // In both tournament and knockout modes, the loss and champion branches fill
                    // their panels through TournamentManager, Tm.
                    Tm.EliminationPanelDet(false);
                }
            }
            else
            {
                MainPanel.SetActive(true);
                GameOver.SetActive(false);
                ChampPanel.SetActive(true);
                Tm.ChampionDetails();
            }

        }
        else if (PlayerPrefManager.GetMode() == 2)
        {
            if (checkWin.GetChampion() == false)
            {
                if (checkWin.GetLose() == false)
                { KPanel.SetActive(true); }
                else
                {
                    MainPanel.SetActive(true);
                    GameOver.SetActive(false);
                    EPanel.SetActive(true);

                    Tm.EliminationPanelDet(false);
                }
            }
            else
            {
                MainPanel.SetActive(true);
                GameOver.SetActive(false);
                ChampPanel.SetActive(true);

                Tm.ChampionDetails();
            }
        }

    }
    private void GameWinPanel()
    {
        MainPanel.SetActive(true);
        PausePanel.SetActive(false);
        WinnLosePanel.SetActive(true);
    }
    public void PouseButtonClick()
    {
        // Toggles the flag rather than setting it, so a call made while paused clears it again.
        // Update only calls this while the flag is false.
        EscapeButtonClick = !EscapeButtonClick;
        BgSoundOnOff.GamePoused();
        StartCoroutine(ShowInter());
        MainPanel.SetActive(true);
    }
    public void BackButtonClick()
    {
        // Clearing the flag lets Update watch for Escape and game over again. isGameOver still
        // stops a second result screen from appearing.
        EscapeButtonClick = false;
        MainPanel.SetActive(false);
        BgSoundOnOff.GamePoused();
    }
    public void ShowControlPanel()
    {
        ControlPanel.SetActive(true);
    }
    public void BackToPausePanel()
    {
        // Saves the ChangeControl flag as 1 each time the control panel is closed.
        PlayerPrefManager.ControlChanged();
        ControlPanel.SetActive(false);
    }
    public void ResetCarButton()
    {
        // Expects an object tagged Car that carries an RCC_CarControllerV3; if there is none, the
        // following lines get null.
        GameObject CarObj = GameObject.FindGameObjectWithTag("Car");
        RCC_CarControllerV3 rccCarControler = CarObj.GetComponent<RCC_CarControllerV3>();
        rccCarControler.ResetVehicle();
    }

}
