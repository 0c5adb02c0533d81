/*
 * Makes a horizontal weapon carousel that snaps to one panel. Each frame it measures every panel's
 * distance to a center marker and, while drag tracking is on, picks the nearest. When not dragging
 * it eases the container to that panel's offset and enlarges and raises it. The chosen index goes
 * to whichever selector component is assigned, on drag end and in GoToButton, and that index's
 * lock animation plays if its object still exists. Start destroys the locks of bought items and
 * jumps to the active weapon read from GameDataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataManagment;

public class ScrollRectSnap : MonoBehaviour {
    private GameDataManager gameData;
    public RectTransform panel;
    /// <summary>
    /// One-based: with startButton 3 and a spacing of 400 the panel starts at x = -800. Update then
    /// eases it toward minPanelNum's offset.
    /// </summary>
    public int startButton = 3;
    public Image[] panelGame;
    public RectTransform center;
    public ScrollRect scrollMain;
    public ScrollRect[] columnRects;

    public Scrollbar highLightButton;

    public float smoothButton = 0.05f;
    public RectTransform[] downButton;
    public RectTransform[] imageButton;
    public GameObject ArrowRight;
    public GameObject ArrowLeft;

    float scrollStep;
    private float[] distance;//array of distance to center for each panel
    private bool dragging = false;//is it dragging?
    private int panelGameDistance;//distance between panelGame
    private int minPanelNum;//number of panelGame with smallest distance to center

    public MachinGunSelection machinGunSelector;
    public MainWeaponSelection mainWeaponSelector;
    public MainWeaponSelection secondWeaponSelector;
    public Animation[] lockObj;

    /// <summary>
    /// Fraction of the remaining gap closed per frame is deltaTime * 5, about 0.08 at 60 fps.
    /// </summary>
    private float lerpSpeed = 5.0f;

    private UnityEngine.Touch initTouch;

    public float lerpButtonSpeed=10.0f;
    /// <summary>
    /// True only after StartDrag. Start and GoToButton clear it so Update's nearest-panel search
    /// does not override the chosen index.
    /// </summary>
    private bool targetNearestButton=true;

    void Start() {
        if (gameData == null) {
            gameData= GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
        }
        distance = new float[panelGame.Length];
        // Spacing comes from the first two panels only, so at least two panels are needed and even
        // spacing is assumed.
        panelGameDistance = (int)Mathf.Abs(panelGame[1].GetComponent<RectTransform>().anchoredPosition.x - panelGame[0].GetComponent<RectTransform>().anchoredPosition.x);
        panel.anchoredPosition = new Vector2((startButton - 1) * -panelGameDistance, 0);
        targetNearestButton = false;
        // Each assigned selector overwrites minPanelNum, so if several are set the last one wins.
        // lockObj is indexed in step with the weapon arrays, so it must not be longer than they
        // are.
        if(machinGunSelector != null) { 
        minPanelNum = gameData.machinGunActive;
            for(int i=0; i<lockObj.Length;i++) {
                if(gameData.machineGun[i].bought ==true){
                    if( lockObj[i]!=null)
                    Destroy(lockObj[i].gameObject);
                }
            }
        }
        if(mainWeaponSelector != null) {
            minPanelNum = gameData.mainWeaponActive;
            for(int i=0; i<lockObj.Length;i++) {
                if (gameData.mainWeapon[i].bought == true) {
                    if (lockObj[i] != null)
                        Destroy(lockObj[i].gameObject);
                }
            }
        }
        if(secondWeaponSelector != null) {
            minPanelNum = gameData.secoWeaponActive;
            for(int i=0; i<lockObj.Length;i++) {
                if (gameData.mainWeapon[i].bought == true) {
                    if (lockObj[i] != null)
                        Destroy(lockObj[i].gameObject);
                }
            }
        }
        // One panel's share of a 0..1 range: 5 panels give 0.25.
        scrollStep = 1f / ((float)panelGame.Length - 1);
        GoToButton(minPanelNum);
    }
    void Update() {
        for (int i = 0; i < panelGame.Length; i++) {
            distance[i] = Mathf.Abs(center.transform.position.x - panelGame[i].transform.position.x);
        }
        if (targetNearestButton) {
            // The loop does not break, so on a tie the highest index with the minimum distance is
            // chosen.
            float minDistance = Mathf.Min(distance);
            for (int a = 0; a < panelGame.Length; a++) {
                if (minDistance == distance[a]) {
                    minPanelNum = a;
                }
            }
        }

        if (!dragging) {
            // Target offset is index times negative spacing: index 2 at spacing 400 gives -800.
            LerpToPanelGame(minPanelNum * -panelGameDistance);
            onSliderValueChange(minPanelNum);
        }


    }


    /// <summary>
    /// The lerp alone would only approach the target, so within 20 units it snaps exactly. Example:
    /// target -800 and newX -790 snaps to -800.
    /// </summary>
    void LerpToPanelGame(int position) {
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * lerpSpeed);
        if (Mathf.Abs(position - newX) < 20) {
            newX = position;
        }

        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPosition;
    }

    void LerpToButtonGame(float position) {
        highLightButton.value = Mathf.Lerp(highLightButton.value, position, Time.deltaTime * lerpButtonSpeed);
    }

    void SendMessageFromButton(int bttnIndex) {
        if (bttnIndex - 1 == 3) {
            Debug.Log("Messege Send");
        }

    }

    /// <summary>
    /// Resets lerpSpeed and turns on nearest-panel tracking so that releasing the drag snaps to
    /// whichever panel is closest.
    /// </summary>
    public void StartDrag() {
        lerpSpeed = 5.0f;
        dragging = true;
        targetNearestButton = true;
    }
    /// <summary>
    /// minPanelNum is the value Update computed on the last frame. The "== true" test uses Unity's
    /// object-to-bool conversion, so destroyed lock objects skip Play.
    /// </summary>
    public void EndDrag() {
        dragging = false;
        if (machinGunSelector != null) {
            machinGunSelector.MachinGunSelectionFun(minPanelNum);
            if (lockObj[minPanelNum] ==true) {
                lockObj[minPanelNum].Play();
            }
        }
        if (mainWeaponSelector != null) {
            mainWeaponSelector.MainWeaponFun(minPanelNum);
            if (lockObj[minPanelNum] == true) {
                lockObj[minPanelNum].Play();
            }
        }
        if (secondWeaponSelector != null) {
       
            secondWeaponSelector.secondWeaponFun(minPanelNum);
            if (lockObj[minPanelNum] == true) {
                lockObj[minPanelNum].Play();
            }
        }

    }

    /// <summary>
    /// Clears nearest tracking so Update eases to buttonIndex rather than the closest panel.
    /// buttonIndex must be valid for both panelGame and lockObj.
    /// </summary>
    public void GoToButton(int buttonIndex) {
        targetNearestButton = false;
            minPanelNum=buttonIndex;
        if (machinGunSelector != null) {
            machinGunSelector.MachinGunSelectionFun(minPanelNum);
            if (lockObj[minPanelNum] == true) {
                lockObj[minPanelNum].Play();
            }
        }
        if (mainWeaponSelector != null) {
            mainWeaponSelector.MainWeaponFun(minPanelNum);
            if (lockObj[minPanelNum] == true) {
                lockObj[minPanelNum].Play();
            }
        }
        if (secondWeaponSelector != null) {
            secondWeaponSelector.secondWeaponFun(minPanelNum);
            if (lockObj[minPanelNum] == true) {
                lockObj[minPanelNum].Play();
            }
        }
	}

    /// <summary>
    /// A null array is tolerated and leaves nothing changed.
    /// </summary>
    void HandleScrollRectsState(bool state) {
        if (columnRects != null) {
            for (int i = 0; i < columnRects.Length; ++i) {
                columnRects[i].enabled = state;
            }
        }
    }

    /// <summary>
    /// Called every frame by Update. The selected panel eases toward scale 1.3 and local y 40, and
    /// the others toward 1 and 0, closing deltaTime * 10 of the gap per frame, about 0.17 at 60
    /// fps.
    /// </summary>
    public void onSliderValueChange(int minPanel) {
        for (int i = 0; i < panelGame.Length; i++) {
            if (i == minPanel) {
                panelGame[minPanel].transform.localScale = Vector3.Lerp(panelGame[minPanel].transform.localScale, new Vector3(1.3f, 1.3f, 1), Time.deltaTime * 10);
                panelGame[minPanel].transform.localPosition = Vector3.Lerp(panelGame[minPanel].transform.localPosition, new Vector3(panelGame[minPanel].transform.localPosition.x, 40,panelGame[minPanel].transform.localPosition.z), Time.deltaTime * 10);
            } else {
                panelGame[i].transform.localScale = Vector3.Lerp(panelGame[i].transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 10);
                panelGame[i].transform.localPosition = Vector3.Lerp(panelGame[i].transform.localPosition, new Vector3(panelGame[i].transform.localPosition.x, 0, panelGame[i].transform.localPosition.z), Time.deltaTime * 10);
            }
        }
    }
}
