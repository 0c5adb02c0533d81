/*
 * Runs the share screen. A screenshot flow hides the back button, shows a watermark and a flash
 * effect, and after a delay opens a native share sheet with the screen attached. Several
 * image-share entry points (sheet, social, WhatsApp, Facebook) attach a locale-specific JPG that
 * Start writes to persistent storage. Each share entry point sets exactly one of five flags before
 * ShowView, and FinishedSharing reads them to choose its popup and, for Facebook, a one-time
 * 500-coin reward. The "locale" pref is read on every call: "Farsi" selects the IR strings and any
 * other value selects the EN ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.DemoApp;
using CodeStage.AntiCheat.ObscuredTypes;
using VoxelBusters.NativePlugins.Internal;

public class ScreenShot : MonoBehaviour {
    /// <summary>
    /// Flash prefab spawned once per TakeAShot; the spawned copy is not tracked or destroyed here.
    /// </summary>
    [SerializeField] private GameObject blink;
    public Button screenShotButton;
    public Button featureButton;
    public GameObject BackButton;
    /// <summary>
    /// Enabled only for the screenshot flow: TakeAShot turns it on and activeBackScreenShotButton
    /// turns it off.
    /// </summary>
    public GameObject WaterMarker;
    private  string fileName;
    private string[] files;
    private string filePathToSend;
    private int whichScreenShotIsShown;
    public Texture2D screenShotBOA;
    [SerializeField, Tooltip("This demo consideres image relative to Application.persistentDataPath")]
    private string m_shareImageRelativePathIR;
    [SerializeField]
    private string m_shareImageRelativePathEN;
    /// <summary>
    /// EncodeToJPG in Start needs these textures to be readable, or encoding fails before the file
    /// is written.
    /// </summary>
    public Texture2D bote_IR;
    public Texture2D bote_EN;
    public Button instagramButton;
    public Button telegramButton;
    public Text facebookButtonText;
    /// <summary>
    /// Exactly one of these five is set true by each share call; they stay set after the callback
    /// until the next share call overwrites them.
    /// </summary>
    private bool facebookShare;
    private bool whatsappShare;
    private bool socialShare;
    private bool sheetShare;
    private bool screenshotShare;

    string subject = "دانلود رایگان بازی نبرد عقاب ها";
    string body = "سلام خوبی ؟ این جنگنده من تو بازی نبرد عقاب ها است اگه دوست داشتی از کافه بازار رایگان نصبش کن ";
    string projectFolder = "/Users/builder/My project/Zaldedor Project/Unity/AirFighterProject/Unity 5.6.6/AirFighterCafeBazaar/";


    /// <summary>
    /// Empty by default, so no options are hidden; only the ShareSheet paths apply it, not the
    /// social, WhatsApp or Facebook composers.
    /// </summary>
    [SerializeField]
    [Header("Share Sheet Properties")]
    private eShareOptions[] m_excludedOptions = new eShareOptions[0];

    [SerializeField]
    [Header("Share Properties ")]
    private string m_shareMessageIr= "share message";
    [SerializeField]
    private string m_shareMessageEn = "share message";
    [SerializeField]
    private string m_screenShotMessageIr = "سلام خوبی ؟ این جنگنده من تو بازی نبرد عقاب ها است اگه دوست داشتی از کافه بازار رایگان نصبش کن ";
    [SerializeField]
    private string m_screenShotMessageEn = "share message";

    /// <summary>
    /// Chosen when the locale is Farsi; the WhatsApp composer is given no URL at all.
    /// </summary>
    [SerializeField]
    private string m_shareURLIR = "https://cafebazaar.ir/app/com.armangames.battleoftheeagles/?l=fa";
    [SerializeField]
    private string m_shareURLEN = "https://play.google.com/store/apps/details?id=com.armangames.battleoftheeagles";

    /// <summary>
    /// Buttons are disabled for the 1.2-second delay so the flow cannot be started twice. The back
    /// button is hidden and the watermark shown before the capture runs. AutoTake is invoked by its
    /// name string, so renaming it breaks the call silently.
    /// </summary>
    public void TakeAShot() {
        screenShotButton.interactable = false;
        BackButton.SetActive(false);
        WaterMarker.SetActive(true);

        featureButton.interactable = false;
        Instantiate(blink,new Vector3(982.25f,382.7f,158.4f),Quaternion.identity);
        Invoke("AutoTake",1.2f);

    }
    /// <summary>
    /// Starts the coroutine by name, so the string must match TakeShotShare exactly.
    /// </summary>
    public void AutoTake() {
        StartCoroutine("TakeShotShare");
    }
    
    /// <summary>
    /// Each locale touches only its own button: the Telegram state is set only for Farsi, and the
    /// Facebook label only for other locales, while the Instagram state is set in both. The image
    /// file is rewritten on each Start, but only for the current locale. A locale change afterwards
    /// leaves the other path as it was until Start runs again.
    /// </summary>
    public void Start () {
        if(ObscuredPrefs.GetString("locale")== "Farsi") {
            if(ObscuredPrefs.GetInt("TelegramFollow",0)==1) {
                telegramButton.interactable = false;
            }else
                telegramButton.interactable = true;
        }else {
            if(ObscuredPrefs.GetInt("FaceBookShare",0)==1) {
                facebookButtonText.text = "+ 500";

            } else
                facebookButtonText.text = "Share on facebook";
        }
        if (ObscuredPrefs.GetInt("InstagramFollow", 0) == 1)
        { instagramButton.interactable = false; }
        else { instagramButton.interactable = true; }

        if (ObscuredPrefs.GetString("locale") == "Farsi") {
            var bytes = bote_IR.EncodeToJPG();
            // Written under the same path that the shares attach (GetImageFullPathIR/EN).
            var file = GetImageFullPathIR();
            System.IO.File.WriteAllBytes(file, bytes);
        } else {
            var bytes = bote_EN.EncodeToJPG();
            var file = GetImageFullPathEN();
            System.IO.File.WriteAllBytes(file, bytes);
        }
    }

    /// <summary>
    /// Shares the image with default message, url.
    /// </summary>
    public void ShareImageAtPathUsingShareSheet() {
        screenshotShare = false;
        facebookShare = false;
        whatsappShare = false;
        socialShare = false;
        sheetShare = true;
        ShareSheet _shareSheet = new ShareSheet();
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
        _shareSheet.Text = m_shareMessageIr;
        _shareSheet.URL = m_shareURLIR;
        _shareSheet.ExcludedShareOptions = m_excludedOptions;
            _shareSheet.AttachImageAtPath(GetImageFullPathIR());
        } else {
        _shareSheet.Text = m_shareMessageEn;
        _shareSheet.URL = m_shareURLEN;
        _shareSheet.ExcludedShareOptions = m_excludedOptions;        
            _shareSheet.AttachImageAtPath(GetImageFullPathEN());
        }
    NPBinding.UI.SetPopoverPointAtLastTouchPosition();
    NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }
  


    /// <summary>
    /// Takes the shot share.
    /// </summary>
    /// <returns>The shot share.</returns>
    IEnumerator TakeShotShare() {
        screenshotShare = true;
        facebookShare = false;
        whatsappShare = false;
        socialShare = false;
        sheetShare = false;
        ShareSheet _shareSheet = new ShareSheet();
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
            _shareSheet.Text = m_screenShotMessageIr;
            _shareSheet.URL = m_shareURLIR;
            _shareSheet.ExcludedShareOptions = m_excludedOptions;            
        } else {
            _shareSheet.Text = m_screenShotMessageEn;
            _shareSheet.URL = m_shareURLEN;
            _shareSheet.ExcludedShareOptions = m_excludedOptions;
        }
        _shareSheet.AttachScreenShot();
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
        yield return new WaitForEndOfFrame();  
        Invoke("activeBackScreenShotButton",0.5f);
    }

    /// <summary>
    /// Undoes every UI change TakeAShot made except the spawned blink; reached only through the
    /// name-based Invoke in TakeShotShare.
    /// </summary>
    void activeBackScreenShotButton() {
        BackButton.SetActive(true);
        screenShotButton.interactable = true;
        WaterMarker.SetActive(false);
        featureButton.interactable = true;
    }

    /// <summary>
    /// Attaches the current screen immediately, without the watermark, flash or button changes that
    /// TakeAShot applies, and schedules no restore.
    /// </summary>
    public void ShareScreenShotUsingShareSheet() {

        screenshotShare = true;
        facebookShare = false;
        whatsappShare = false;
        socialShare = false;
        sheetShare = false;
        ShareSheet _shareSheet = new ShareSheet();
        if(ObscuredPrefs.GetString("locale") == "Farsi") {
            _shareSheet.Text = m_screenShotMessageIr;
            _shareSheet.URL = m_shareURLIR;
            _shareSheet.ExcludedShareOptions = m_excludedOptions;
        } else {
            _shareSheet.Text = m_screenShotMessageEn;
            _shareSheet.URL = m_shareURLEN;
            _shareSheet.ExcludedShareOptions = m_excludedOptions;
        }
        _shareSheet.AttachScreenShot();
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    /// <summary>
    /// Shares the image on social network.
    /// </summary>
    public void ShareImageOnSocialNetwork() {
        screenshotShare = false;
        facebookShare = false;
        whatsappShare = false;
        socialShare = true;
        sheetShare = false;
        // Always uses the EN message and URL, whatever the locale; the image is the one Start
        // wrote for the locale.
        SocialShareSheet _shareSheet = new SocialShareSheet();        
        _shareSheet.Text = m_shareMessageEn;
        _shareSheet.URL = m_shareURLEN;
        _shareSheet.AttachImageAtPath(ObscuredPrefs.GetString("locale") == "Farsi" ? GetImageFullPathIR() : GetImageFullPathEN());

        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    /// <summary>
    /// Shares the image on WhatsApp.
    /// </summary>
    public void ShareImageOnWhatsApp() {
        screenshotShare = false;
        facebookShare = false;
        whatsappShare = true;
        socialShare = false;
        sheetShare = false;
        WhatsAppShareComposer _shareSheet = new WhatsAppShareComposer();
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
        _shareSheet.Text = m_shareMessageIr;
            _shareSheet.AttachImageAtPath(GetImageFullPathIR());
        } else {
        _shareSheet.Text = m_shareMessageEn;
            _shareSheet.AttachImageAtPath(GetImageFullPathEN());
        }

        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    /// <summary>
    /// Shares the image on facebook.
    /// </summary>
    public void ShareImageOnFB() {
        screenshotShare = false;
        facebookShare = true;
        whatsappShare = false;
        socialShare = false;
        sheetShare = false;
        FBShareComposer _shareSheet = new FBShareComposer();
        if(ObscuredPrefs.GetString("locale") == "Farsi") {
            _shareSheet.Text = m_shareMessageIr;
            _shareSheet.URL = m_shareURLIR;
            _shareSheet.AttachImageAtPath(GetImageFullPathIR());
        } else {
            _shareSheet.Text = m_shareMessageEn;
            _shareSheet.URL = m_shareURLEN;
            _shareSheet.AttachImageAtPath(GetImageFullPathEN());

        }
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    /// <summary>
    /// One button with two jobs: in Farsi it runs the Telegram follow, which has no share callback;
    /// otherwise it opens the Facebook share.
    /// </summary>
    public void FacebookTelegramShare() {
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
            TelegramFollowing();
        } else {
            ShareImageOnFB();
        }
    }

    /// <summary>
    /// Coins are granted as soon as the link is opened, with no confirmation. Repeats are held back
    /// only by the disabled button and, on later loads, by the TelegramFollow flag that Start
    /// reads.
    /// </summary>
    public void TelegramFollowing() {
        Application.OpenURL("https://telegram.me/armangamesco");
        GameDataManagment.GameDataManager.Instance.PlusCoin(500);
        telegramButton.interactable = false;
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﻪﻓﺎﺿﺍ ﺎﻤﺷ ﻪﺑ ﻪﮑﺳ۵۰۰");
        } else {
            LoadingManagerProgress.instance.PopUpMassageFun("Plus 500 Coins");
        }
        ObscuredPrefs.SetInt("TelegramFollow", 1);

    }

    /// <summary>
    /// Same pattern as TelegramFollowing. Start reads InstagramFollow in either locale, so the
    /// button stays disabled after a reload.
    /// </summary>
    public void IsntagramFollowing() {
        Application.OpenURL("instagram://user?username=armangames");
        GameDataManagment.GameDataManager.Instance.PlusCoin(500);
        instagramButton.interactable = false;
        if (ObscuredPrefs.GetString("locale") == "Farsi") {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﻪﻓﺎﺿﺍ ﺎﻤﺷ ﻪﺑ ﻪﮑﺳ۵۰۰");
        } else {
            LoadingManagerProgress.instance.PopUpMassageFun("Plus 500 Coins");
        }
        ObscuredPrefs.SetInt("InstagramFollow", 1);
    }

    #region Helper Methods  
    /// <summary>
    /// The result is matched by its enum name "FINISHED". Any other result shows the error popup
    /// whichever flag is set.
    /// </summary>
    void FinishedSharing(eShareResult _result) {
        Debug.Log(_result);
        if (_result.ToString() =="FINISHED") {
            if (screenshotShare) {
                if(ObscuredPrefs.GetString("locale")== "Farsi") {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﻩﺪﺷ ﺖﺷﺍﺬﮔ کﺍﺮﺘﺷﺍ ﻪﺑ ﺕﺎﺷ ﻦﯾﺮﮑﺳﺍ");
                } else {
                   LoadingManagerProgress.instance.PopUpMassageFun("Share screen shot");
                }
            }
            if(facebookShare) {
                facebookButtonText.text = "Share on facebook";
                if(ObscuredPrefs.GetString("locale")== "Farsi") {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﻪﺘﺷﺍﺬﮔ کﺍﺮﺘﺷﺍ ﻪﺑ کﻮﺒﺴﯿﻓ ﺭﺩ");
                    // GetInt without a default returns 0 for a missing key, so the first
                    // successful Facebook share pays. Example: first share gives 500 coins and
                    // sets the flag to 1, and a second share only shows the message.
                    if(ObscuredPrefs.GetInt("FaceBookShare")==0)
                    {
                        GameDataManagment.GameDataManager.Instance.PlusCoin(500);                       
                    }
                } else {
                    LoadingManagerProgress.instance.PopUpMassageFun("Share On Facebook");
                    if (ObscuredPrefs.GetInt("FaceBookShare") == 0) {
                        GameDataManagment.GameDataManager.Instance.PlusCoin(500);
                    }
                }
                // Set after both locale branches, so the reward can be paid at most once across
                // locales.
                ObscuredPrefs.SetInt("FaceBookShare",1);
            }
            if(whatsappShare) {
                if(ObscuredPrefs.GetString("locale")== "Farsi") {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﻪﺘﺷﺍﺬﮔ کﺍﺮﺘﺷﺍ ﻪﺑ پﺁ ﯽﺗﺍﻭ ﺭﺩ");
                }
                else {
                    LoadingManagerProgress.instance.PopUpMassageFun("Share On WhatsApp");
                }
            }
            if(socialShare) {
                if(ObscuredPrefs.GetString("locale")== "Farsi") {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﻪﺘﺷﺍﺬﮔ کﺍﺮﺘﺷﺍ ﻪﺑ ﯽﻋﺎﻤﺘﺟﺍ ﯼﺎﻫ ﻪﮑﺒﺷ ﺭﺩ");
                }
                else {
                    LoadingManagerProgress.instance.PopUpMassageFun("Share On Social Network");
                }
            }
            if(sheetShare) {
                if(ObscuredPrefs.GetString("locale")== "Farsi") {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﯼﺯﺎﺑ ﯼﺭﺍﺬﮔ کﺍﺮﺘﺷﺍ ﻪﺑ ﺯﺍ ﻥﻮﻨﻤﻣ");
                }
                else {
                    LoadingManagerProgress.instance.PopUpMassageFun("Thank you for sharing the game");
                }
            }
        }
        else {
            if(ObscuredPrefs.GetString("locale")== "Farsi") {
                LoadingManagerProgress.instance.PopUpMassageFun("ﺺﺨﺸﻣ ﺎﻧ ﺎﻄﺧ");
            }
            else {
                LoadingManagerProgress.instance.PopUpMassageFun("Unspecified Error");
            }
        }
        
    }

    /// <summary>
    /// Joins with "/": a relative path of "a.jpg" becomes persistentDataPath + "/a.jpg".
    /// </summary>
    string GetImageFullPathIR() {
        return Application.persistentDataPath + "/" + m_shareImageRelativePathIR;
    }

    string GetImageFullPathEN() {
        return Application.persistentDataPath + "/" + m_shareImageRelativePathEN;
    }

    #endregion
}
