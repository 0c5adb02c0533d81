using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class EnergyManager : MonoBehaviour {

    ObscuredInt capFual = 10; //بیشترین توان فعلی
    public static EnergyManager sharedInstance;
    public Button energyButton;

    float energybarmount = 100;


    public ObscuredInt sumFual; //تعدادفعلی توان

    bool lastDayActive;//دوروبودن توان




    public Text energyText;


    // Use this for initialization
    void Start () {
		
        if(sharedInstance == null)
        {
            sharedInstance = this;
        }
        // Energy defaults to 10 on first run, matching the full value FullFual writes.
        sumFual = ObscuredPrefs.GetInt("EnergyFull", capFual);//گرفتن میزان توان فعلی
        energyText.text = sumFual + "";//تنظیم متن توان 

        if (!TimeManager.sharedInstance.NoInternetConnection()) //در صورت وجود اینترنت
        {
            // An empty bar refills at startup only once the saved "lastDay" seconds are earlier
            // than the current time; otherwise the button keeps its inspector state.
            if (sumFual <= 0) //درصورت توان پایین تر از صفر
            {
                if (ObscuredPrefs.GetInt("lastDay")<TimeManager.sharedInstance.getCurrentTimeNowSeconds())
                {//در صورت گذشتن زمان ذخیره شده 
                    FullFual();//لودکردن توان بازی
                    energyButton.interactable = true;//فعال بودن دکمه 
                }
                




            }
            else //یا اگر توان بیشتر از صفر بود
            {


                energyButton.interactable = true;


            }
        }
        else
        {

            // Without a connection the refill time cannot be checked, so entry is blocked even
            // with energy left.
            energyButton.interactable = false;//دکمه رو غیر فعال نگه میداری

        }
        if (sumFual < 2)
        {
            // Below 2 energy the reminder animation starts after 20 seconds and repeats every 4
            // seconds until FullFual cancels it.
            InvokeRepeating("PlaySubEnergyAnim", 20, 4);
        }
    }
    public Animator m_subVideoEnergy;
    void PlaySubEnergyAnim()
    {
        m_subVideoEnergy.SetTrigger("EnergySubShow");
    }
    void ChekTimeAndFual()
    {

        // The "ActivelastDay" flag makes the empty timestamp be written once per empty spell, so
        // repeated spends at zero do not push the refill time later.
        if (sumFual <= 0 && ObscuredPrefs.GetInt("ActivelastDay") == 0)
        {//در صورت منفی بودن توان و غیرفعال بودن لاستد
            ObscuredPrefs.SetInt("lastDay", TimeManager.sharedInstance.getCurrentTimeNowSeconds());//میزان زمان الان ذخیره می کنیم
            ObscuredPrefs.SetInt("ActivelastDay", 1);

          
        }


    }

    public void FullFual()
    {
        sumFual = capFual;
        ObscuredPrefs.SetInt("EnergyFull", sumFual);
        energyText.text = sumFual + "";
        ObscuredPrefs.SetInt("ActivelastDay", 0);

        // Stops the repeating low-energy reminder, since a full bar no longer needs it.
        CancelInvoke();
        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷ ﺮﭘ ﺎﻤﺷ ﯼﮊﺮﻧﺍ ﺢﻄﺳ");


    }

    //مصرف توان
    public void DeceresFual(int value)
    {


        // When "FullEnergy" is 1 each spend refills instead of deducting.
        if (ObscuredPrefs.GetInt("FullEnergy") == 1)
        {
            FullFual();
        }


        else if (value <= sumFual)
        {

            sumFual -= value;
            ObscuredPrefs.SetInt("EnergyFull", sumFual);
        }
        else
        {
           LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺩﺮﺒﻧ ﻪﺑ ﺩﻭﺭﻭ ﯼﺍﺮﺑ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");


        }

        energyText.text = sumFual + "";

        ChekTimeAndFual();


        // A spend below 2 starts the reminder unless it already repeats, so reminders never
        // stack before CancelInvoke runs.
        if (sumFual < 2 && !IsInvoking("PlaySubEnergyAnim"))
        {
            InvokeRepeating("PlaySubEnergyAnim", 20, 4);

        }
    }


    public void SeeVideoAndGetFual()
    {

        // The video is only offered when energy is below the full value of 10.
        if (sumFual < capFual)
        {
            TaplighFunction.Instance.ShowVideoForFullEnergy();

        }

        else
        {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻣ ﺮﭘ ﺎﻤﺷ ﯼﮊﺮﻧﺍ ﺢﻄﺳ");


        }


    }




}
