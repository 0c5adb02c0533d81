// The hangar's rewards: mission summary, level-up, spin wheel, video gifts, subscriptions, medals.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarRewards(Transform canvas, Dictionary<string, int> sizes)
        {
            // Mission summary: the panel with its three counters (SlidingText slots 9-11), Collect and the
            // double-coin video; the gold-to-coin trade on the coin shop page (8).
            var summary = Add<CameraMenuRotation>("CameraMenuRotation", canvas);
            summary.endGamePanel = Panel("EndGamePanel", canvas);
            Transform panel = summary.endGamePanel.transform;
            var counters = Object.FindObjectOfType<SlidingText>();
            counters.coinEndGame = Add<Text>("CoinEndGame", panel);
            counters.scoreEndGame = Add<Text>("ScoreEndGame", panel);
            counters.xpEndGame = Add<Text>("XpEndGame", panel);
            ButtonTo("CollectButton", panel, summary.endGameDeActive);
            summary.doubleCoinButton = ButtonTo("DoubleCoinButton", panel, summary.DoubleCoinButton);
            summary.changeSliderCoin = Add<Slider>("GoldToCoinSlider", HangarPages[8]);
            summary.changeSliderCoin.wholeNumbers = true;
            summary.changeSliderCoin.onValueChanged.AddListener(v => summary.ChangeGoldToCoinSlider());
            summary.goldToCoin = Add<Text>("GoldToCoinText", HangarPages[8]);
            summary.goldToCoinButton = HangarPages[8].Find("BuyCoinToGold").GetComponent<Button>();
            // The two invite buttons.
            ButtonTo("InviteNewButton", canvas, summary.sendinvite);
            ButtonTo("InviteButton", canvas, summary.sendinvite2);
            Add<LevelUpManager>("LevelUpManager", canvas);

            // The prize wheel; its buttons get their listeners from the script. The wheel turns on curve 2.
            var wheel = Add<SpinWheel>("SpinWheel", canvas);
            wheel.animationCurves = new List<AnimationCurve>();
            for (int i = 0; i < 3; i++)
                wheel.animationCurves.Add(new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
            ButtonTo("OpenSpinWheel", canvas, wheel.getTimeInServer);

            // Video gifts: the three gift buttons and the countdown in the video panel; a Google Play build.
            var ads = Add<TaplighFunction>("TaplighFunction", canvas);
            ads.googlePlayStore = true;
            ads.videoPanel = Panel("VideoPanel", canvas);
            Transform videos = ads.videoPanel.transform;
            ads.vidoeShowButton = new[]
            {
                ButtonTo("VideoGift1", videos, ads.ShowVideoButton1),
                ButtonTo("VideoGift2", videos, ads.ShowVideoButton2),
                ButtonTo("VideoGift3", videos, ads.ShowVideoButton3),
            };
            ads.titrMassage = Add<Text>("titrMassage", videos);
            ads.timmingText = Add<Text>("timmingText", videos);
            ads.noShowVid = new[] { Fa.faConvert("اتصال به اینترنت برقرار نیست"), "No internet connection" };
            ButtonTo("VideoGiftsButton", canvas, ads.ActiveVideoPanel);
            ButtonTo("CloseVideoPanelButton", videos, ads.DeActiveVideoPanel);

            // Subscriptions: the two buy buttons go through the purchase.
            var purchases = Add<ButtonsCallBacks>("ButtonsCallBacks", canvas);
            var subscriptions = Add<SubscripeManager>("SubscripeManager", canvas);
            subscriptions.silverSubBuyButton = ButtonTo("SilverSubBuyButton", subscriptions.transform, purchases.OnPurchaseSilverSub);
            subscriptions.goldSubBuyButton = ButtonTo("GoldSubBuyButton", subscriptions.transform, purchases.OnPurchaseGoldSub);

            // Medals: the three score medals.
            Add<AchivimentController>("AchivimentController", canvas);
            sizes["AchivimentController.AchivimentMedal"] = 3;
            Add<AchivimentWeapon>("AchivimentWeapon", canvas);
        }
    }
}
