/*
 * Runs a step-by-step tutorial overlay that shows only until a "PassTutorial" flag is stored
 * through ObscuredPrefs. NextTutorial advances the shared counter tutPanelint and passes it to
 * ActivePanel. ActivePanel switches on the panels for that step and starts the TypeName coroutine
 * with a Farsi or English hint. TypeName types the hint one character per frame into the Text for
 * the current counter, then makes that step's next button clickable once the last character is
 * shown. EndTutorial stores the flag and hides all thirteen panels, after which ActivePanel does
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialMNG : MonoBehaviour {

    /// <summary>
    /// Current tutorial step. NextTutorial increments it, and TypeName reads it every frame to pick
    /// the Text and button, so it also decides where a hint is typed.
    /// </summary>
    public int tutPanelint;
    public int tutSectionint;

    /// <summary>
    /// Container switched on by every ActivePanel call while the tutorial is unfinished;
    /// EndTutorial does not hide it.
    /// </summary>
    public GameObject mainPanel;

    /// <summary>
    /// ActivePanel and EndTutorial index this from 0 to 12, so it needs at least thirteen entries
    /// or those calls throw IndexOutOfRangeException.
    /// </summary>
    public GameObject[] tutorialPanel;

    /// <summary>
    /// Farsi hint per step, used only when the stored "locale" string is exactly "Farsi".
    /// </summary>
    [TextArea(4, 5)]
    public string[] matnSTR;
    /// <summary>
    /// English hint per step, used for any other locale value, including when none is stored.
    /// </summary>
    [TextArea(4, 5)]
    public string[] matnSTR_EN;
    public Text[] matnText;

    public Button[] nextTutButton;

    public CanvasGroup[] menuDisable;


    /// <summary>
    /// Example: with tutPanelint at 2, this makes it 3, and ActivePanel(3) hides panels 0 to 2,
    /// shows panels 3 and 4, and types hint 3. There is no upper bound check; past 10, ActivePanel
    /// only shows mainPanel.
    /// </summary>
    public void NextTutorial() {
        tutPanelint += 1;
        ActivePanel(tutPanelint);
    }
    /// <summary>
    /// step and tutPanelint are separate values: the step chooses which panels change, but the
    /// hint, Text and button always follow tutPanelint. Each branch sets panels only up to the
    /// highest index it shows, so panels with higher indices keep whatever state they had.
    /// </summary>
    public void ActivePanel(int step) {

        // Once EndTutorial has stored 1, this check fails and nothing is shown or typed.
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PassTutorial", 0) == 0) {
            mainPanel.SetActive(true);

            // Step 0 only turns panel 0 on and leaves every other panel as it was.
            if(step == 0) {
                tutorialPanel[0].SetActive(true);
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    // The hint is picked by tutPanelint, not by step. matnSTR, matnSTR_EN, matnText
                    // and nextTutButton therefore each need one entry per step, indexed 0 to 10.
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }
                




            }
            else if (step == 1) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(true);

                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 2) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(true);
                

                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 3) {
                // From here panel 3 stays on through steps 3 to 5, while a second panel beside it
                // changes from 4 to 5 to 6.
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(true);
                tutorialPanel[4].SetActive(true);




                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 4) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(true);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(true);



                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 5) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(true);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(true);
                
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }



            }
            else if (step == 6) {
                // Steps 6 to 8 keep panel 7 on in the same way, paired with panels 8, 9 and 10 in
                // turn.
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(false);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(false);
                tutorialPanel[7].SetActive(true);
                tutorialPanel[8].SetActive(true);




                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 7) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(false);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(false);
                tutorialPanel[7].SetActive(true);
                tutorialPanel[8].SetActive(false);
                tutorialPanel[9].SetActive(true);



                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 8) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(false);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(false);
                tutorialPanel[7].SetActive(true);
                tutorialPanel[8].SetActive(false);
                tutorialPanel[9].SetActive(false);
                tutorialPanel[10].SetActive(true);

                
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }




            }
            else if (step == 9) {
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(false);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(false);
                tutorialPanel[7].SetActive(false);
                tutorialPanel[8].SetActive(false);
                tutorialPanel[9].SetActive(false);
                tutorialPanel[10].SetActive(false);
                tutorialPanel[11].SetActive(true);
                // Only step 9 also calls newShopSubPanel(12) on the MenuFuction singleton, and it
                // does so before the hint starts typing.
                MenuFuction.instance.newShopSubPanel(12);

                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }



            }
            else if (step == 10) {
                // Step 10 shows panel 12 alone and is the last step with a branch. Nothing here
                // stores the completion flag; that is left to EndTutorial.
                tutorialPanel[0].SetActive(false);
                tutorialPanel[1].SetActive(false);
                tutorialPanel[2].SetActive(false);
                tutorialPanel[3].SetActive(false);
                tutorialPanel[4].SetActive(false);
                tutorialPanel[5].SetActive(false);
                tutorialPanel[6].SetActive(false);
                tutorialPanel[7].SetActive(false);
                tutorialPanel[8].SetActive(false);
                tutorialPanel[9].SetActive(false);
                tutorialPanel[10].SetActive(false);
                tutorialPanel[11].SetActive(false);
                tutorialPanel[12].SetActive(true);

                
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi") {
                    StartCoroutine(TypeName(matnSTR[tutPanelint]));
                }
                else {
                    StartCoroutine(TypeName(matnSTR_EN[tutPanelint]));
                }



            }
        }
        

    }
    /// <summary>
    /// Writes the flag before hiding panels, so it is stored no matter which step was showing.
    /// mainPanel and the next buttons are left as they are.
    /// </summary>
    public void EndTutorial() {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PassTutorial",1);

        tutorialPanel[0].SetActive(false);
        tutorialPanel[1].SetActive(false);
        tutorialPanel[2].SetActive(false);
        tutorialPanel[3].SetActive(false);
        tutorialPanel[4].SetActive(false);
        tutorialPanel[5].SetActive(false);
        tutorialPanel[6].SetActive(false);
        tutorialPanel[7].SetActive(false);
        tutorialPanel[8].SetActive(false);
        tutorialPanel[9].SetActive(false);
        tutorialPanel[10].SetActive(false);
        tutorialPanel[11].SetActive(false);
        tutorialPanel[12].SetActive(false);
    }

    /// <summary>
    /// Each run adds one character per frame, so a 20-character hint takes 20 frames. If
    /// ActivePanel is called again before typing ends, several runs can overlap, and each appends
    /// to the Text for the current tutPanelint.
    /// </summary>
    IEnumerator TypeName(string matn)
    {
        // Clears old text so that re-entering a step restarts the hint from empty. An empty hint
        // skips the loop entirely, so its button is never made interactable here.
        matnText[tutPanelint].text = string.Empty;
        foreach (char letter in matn.ToCharArray())
        {
            matnText[tutPanelint].text += letter;
            // The lengths match only after the last character is appended, so the button unlocks
            // on the final frame of typing, before the last yield.
            if (matnText[tutPanelint].text.Length == matn.Length) {
                nextTutButton[tutPanelint].interactable = true;

            }
            // Yielding null waits one frame between characters.
            yield return null;
        }
    }

}
