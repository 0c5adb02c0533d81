// The hangar's menu pages and shop: the pages and counters (MenuFuction, SlidingText) and the exit prompt; the aircraft
// (AirFighterSelection over the aircraft models, each carrying its weapon models: MainWeaponSpawn, SecondWeaponSpawn);
// the main and second weapons with the second-slot unlock, whose panel slides with its animator (MainWeaponSelection,
// SlidingPanel), and the machine guns (MachinGunSelection), each list on a ScrollRectSnap carousel; the feature slots
// (DropMe, DropMetwo).
using System.Collections.Generic;
using System.Linq;
using GameDataManagment;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>The hangar's menu pages in MenuFuction's order; only page 0 (the hangar with the aircraft) starts
        /// active. A builder that puts its screen on a page takes the page from here (an inactive page is not found by
        /// name).</summary>
        public static Transform[] HangarPages;

        // The pages the code opens by number: 0 the hangar, 1 the gold shop, 4 the leaderboards, 5 the buy question,
        // 7 "not enough", 8 the coin shop (with the gold-to-coin trade), 12 the name registration; 2 and 3 are the weapon
        // pages (the aircraft page's weapon buttons open them). The menu buttons open the mode selection (6) and the
        // settings (9); 10 and 11 hold nothing here.
        private static readonly string[] HangarPageNames =
        {
            "MainMenuPanel", "GoldShopPanel", "WeaponPanel", "MachineGunPanel", "LeaderBoardPanel", "BuyAirFighterPanel",
            "ModeSelectionPanel", "NotEnoughPanel", "CoinShopPanel", "SettingsPanel", "Page10Panel", "Page11Panel", "RegisterPanel",
        };

        // The pages that go back to the hangar through MenuFuction.newShopSubPanel(0) (the others have their own way back).
        private static readonly int[] PagesBackToHangar = { 1, 4, 7, 8, 9, 12 };

        private static void HangarShop(Transform canvas, Dictionary<string, int> sizes)
        {
            GameDataManager data = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();

            // ---- pages, counters, exit prompt ----
            GameObject menuObject = Obj("MenuFuction", canvas, typeof(MenuFuction), typeof(SlidingText));
            var menu = menuObject.GetComponent<MenuFuction>();
            var counters = menuObject.GetComponent<SlidingText>();
            counters.goldText = GameObject.Find("GoldTextMain").GetComponent<Text>();
            counters.coinText = GameObject.Find("CoinTextMain").GetComponent<Text>();
            HangarPages = new Transform[HangarPageNames.Length];
            menu.currentPage = new GameObject[HangarPageNames.Length];
            menu.cg = new CanvasGroup[HangarPageNames.Length];
            for (int i = 0; i < HangarPageNames.Length; i++)
            {
                GameObject page = Obj(HangarPageNames[i], canvas, typeof(CanvasGroup));
                menu.currentPage[i] = page;
                menu.cg[i] = page.GetComponent<CanvasGroup>();
                HangarPages[i] = page.transform;
                if (i == 0) continue;
                // A page grows into place as it fades in, so it waits below full size.
                menu.cg[i].alpha = 0f;
                page.transform.localScale = Vector3.one * 0.9f;
                page.SetActive(false);
            }
            foreach (int i in PagesBackToHangar)
                ButtonTo(HangarPageNames[i].Replace("Panel", "BackButton"), HangarPages[i], () => menu.newShopSubPanel(0));
            menu.exitePanel = Panel("ExitPanel", canvas);
            menu.exitebutton = new[]
            {
                ButtonTo("ExitYes", menu.exitePanel.transform, menu.QuitThisGame),
                ButtonTo("ExitNo", menu.exitePanel.transform, menu.DeActiveExitPanel),
            };
            // The gold-to-coin trade's button: CameraMenuRotation points it at the trade.
            ButtonTo("BuyCoinToGold", HangarPages[8], () => { });
            Transform mainPage = HangarPages[0];
            Transform weaponPage = HangarPages[2];

            // The "not enough coins/gold" page: its button is pointed at the coin or the gold shop by each shop.
            Text notEnough = Add<Text>("NotEnoughText", HangarPages[7]);
            Button toShop = Obj("GoToShopButton", HangarPages[7], typeof(Image), typeof(Button)).GetComponent<Button>();

            // ---- aircraft: the models are the children of AirFighterSelection, in catalogue order ----
            int planes = data.airFighter.Length, weapons = data.mainWeapon.Length;
            GameObject hangar = Obj("AirFighterSelection", null, typeof(AirFighterSelection));
            var air = hangar.GetComponent<AirFighterSelection>();
            var mainSpawns = new MainWeaponSpawn[planes];
            var secondSpawns = new SecondWeaponSpawn[planes];
            air.m_Animator = new Animator[planes];
            air.featureParticle = new ParticleSystem[planes];
            string WeaponName(int w) => data.mainWeapon[w].name == "" ? "Weapon" + w : data.mainWeapon[w].name;
            GameObject[] Models(Transform plane, string side) => Enumerable.Range(0, weapons).Select(w =>
            {
                GameObject model = Obj(WeaponName(w) + side, plane);
                model.SetActive(false);
                return model;
            }).ToArray();
            for (int i = 0; i < planes; i++)
            {
                GameObject plane = Obj("Aircraft" + i + "_" + data.airFighter[i].name, hangar.transform, typeof(Animator));
                air.m_Animator[i] = plane.GetComponent<Animator>();
                if (data.airFighter[i].airFeature) air.featureParticle[i] = Add<ParticleSystem>("FeatureParticle", plane.transform);
                mainSpawns[i] = Add<MainWeaponSpawn>(plane);
                mainSpawns[i].mainWeaponpakLeft = Models(plane.transform, "_MainLeft");
                mainSpawns[i].mainWeaponpakRight = Models(plane.transform, "_MainRight");
                // The extra wing and middle models are optional; these aircraft carry only the two pods.
                mainSpawns[i].mainWeaponLeft = new GameObject[weapons];
                mainSpawns[i].mainWeaponRight = new GameObject[weapons];
                mainSpawns[i].mainWeaponpakMidile = new GameObject[weapons];
                Unset(mainSpawns[i], "mainWeaponLeft", "mainWeaponRight", "mainWeaponpakMidile");
                secondSpawns[i] = Add<SecondWeaponSpawn>(plane);
                secondSpawns[i].secondWeaponpakLeft = Models(plane.transform, "_SecondLeft");
                secondSpawns[i].secondWeaponpakRight = Models(plane.transform, "_SecondRight");
            }
            // Every other field of AirFighterSelection is set here, so the editor adds no child to it.
            Unset(air, "featureParticle");
            air.gameData = data;
            air.airFighterName = data.airFighter.Select(a => a.name).ToArray();
            air.airFighterNameEn = data.airFighter.Select(a => a.name).ToArray();
            air.airFighterDetail = data.airFighter.Select(a => a.name + ": coin price from level " + (int)a.requiredLevel).ToArray();
            air.airFighterCoinPriceSTR = data.airFighter.Select(a => (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)(a.coinBuy ? ((int)a.coinPrice).ToString() : "")).ToArray();
            air.airFighterGoldPriceSTR = data.airFighter.Select(a => (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)(a.goldBuy ? ((int)a.goldPrice).ToString() : "")).ToArray();
            air.airFighterPowerPrecent = Enumerable.Range(0, planes).Select(i => 3 + i / 2).ToArray();
            air.airFighterSpeedPrecent = Enumerable.Range(0, planes).Select(i => 4 + i / 3).ToArray();
            air.airFighterAttakPrecent = Enumerable.Range(0, planes).Select(i => 2 + i / 2).ToArray();
            GameObject airUi = Obj("AirFighterUI", mainPage);
            GameObject[] Bars(string name) => Enumerable.Range(0, 10).Select(b => Obj(name + b, airUi.transform, typeof(Image))).ToArray();
            air.airFighterPower = Bars("PowerBar");
            air.airFighterSpeed = Bars("SpeedBar");
            air.airFighterAttak = Bars("AttackBar");
            Button AirButton(string name, Transform parent) => Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
            air.airFighterNameText = Add<Text>("AirFighterNameText", airUi.transform);
            ButtonTo("PrevAirButton", airUi.transform, air.PrevAirFighter);
            ButtonTo("NextAirButton", airUi.transform, air.NextAirFighter);
            air.FeaturAirfighterButton = AirButton("FeatureAirButton", airUi.transform);
            // Photo mode: the camera leaves its fixed view for the free orbit.
            air.freeCamButton = ButtonTo("FreeCamButton", airUi.transform, () => CameraMenuFunction.Instance.ScreenShotView());
            air.airPanel = Add<Image>("AirImage", airUi.transform);
            air.airSpriteImage = data.airFighter.Select(a => new Sprite { name = a.name }).ToArray();
            air.StartWeaponButton = new[]
            {
                ButtonTo("WeaponButton", airUi.transform, () => { menu.newShopSubPanel(2); CameraMenuFunction.Instance.WeaponSectionView(); }),
                ButtonTo("MachineGunButton", airUi.transform, () => { menu.newShopSubPanel(3); CameraMenuFunction.Instance.MachinGunView(); }),
            };
            air.priceDetailePanel = Panel("PriceDetailPanel", airUi.transform);
            Transform price = air.priceDetailePanel.transform;
            air.airFighterDetailText = Add<Text>("AirFighterDetailText", price);
            air.airFighterCoinPriceText = Add<Text>("AirFighterCoinPriceText", price);
            air.airFighterGoldPriceText = Add<Text>("AirFighterGoldPriceText", price);
            air.CoinPriceButton = ButtonTo("CoinPriceButton", price, air.BuyAirFighterWithCoin);
            air.GoldPriceButton = ButtonTo("GoldPriceButton", price, air.BuyAirFighterWithGold);
            air.MoneyBuyButton = ButtonTo("MoneyBuyButton", price, () => ButtonsCallBacks.sharedInstance.OnPurchaseA117());
            air.levelRequairedText = Add<Text>("LevelRequiredText", price).gameObject;
            air.levelRequairedText.GetComponent<Text>().text = "Level required for coins";
            air.comingSoonText = Add<Text>("ComingSoonText", price).gameObject;
            air.comingSoonText.GetComponent<Text>().text = "Coming soon";
            // The buy question (page 5): Yes is pointed at the coin or the gold purchase when it opens.
            Add<Text>("BuyQuestionText", HangarPages[5]).text = "Buy this aircraft?";
            air.YesBuyButton = AirButton("YesBuyButton", HangarPages[5]);
            ButtonTo("NoBuyButton", HangarPages[5], air.NoButtonBuyAirFighter);
            air.notEnoughCoinGold = notEnough;
            air.goToCoinGoldShop = toShop;

            // ---- weapons (page 2): main and second weapon carousels, the second-slot lock, the feature slots ----
            GameObject mainWeaponObject = Obj("MainWeaponSelection", weaponPage);
            var weapon = Add<MainWeaponSelection>(mainWeaponObject);
            GameObject secondSection = Obj("SecondWeaponSection", weaponPage);
            var mainList = ShopCarousel("MainWeaponCarousel", weaponPage, weapons - 1, WeaponName, out GameObject[] mainLocks);
            var secondList = ShopCarousel("SecondWeaponCarousel", secondSection.transform, weapons - 1, w => WeaponName(w) + "Second", out GameObject[] secondLocks);
            mainList.mainWeaponSelector = weapon;
            secondList.secondWeaponSelector = weapon;
            Unset(mainList, "machinGunSelector", "secondWeaponSelector");
            Unset(secondList, "machinGunSelector", "mainWeaponSelector");
            weapon.gameData = data;
            weapon.mainweaponSpawn = mainSpawns;
            weapon.secondweaponSpawn = secondSpawns;
            weapon.lockObjMainWeapon = mainLocks;
            weapon.lockObjSecoWeapon = secondLocks;
            weapon.mainWeaponPowerPrecent = ShopFractions(weapons, 0.30f, 0.04f);
            weapon.mainWeaponReloadPrecent = ShopFractions(weapons, 0.50f, 0.03f);
            weapon.mainWeaponMagazinePrecent = ShopFractions(weapons, 0.20f, 0.05f);
            weapon.secondWeaponPowerPrecent = ShopFractions(weapons, 0.30f, 0.04f);
            weapon.secondWeaponReloadPrecent = ShopFractions(weapons, 0.50f, 0.03f);
            weapon.secondWeaponMagazinePrecent = ShopFractions(weapons, 0.20f, 0.05f);
            weapon.notEnoughCoinGold = notEnough;
            weapon.goToCoinGoldShop = toShop;
            // Back to the hangar: the slots show the equipped weapons again, not the last ones previewed.
            ButtonTo("WeaponBackButton", weaponPage, () => { weapon.BackMainWeaponFun(); weapon.BackSecondWeaponFun(); menu.newShopSubPanel(0); });
            // Each section's button turns the camera to that weapon on the aircraft.
            ButtonTo("MainSectionButton", weaponPage, () => CameraMenuFunction.Instance.MainWeaponView());
            // The second slot: its section button, the overlay while it is locked, and the unlock panel.
            weapon.weaponButtnSection = ButtonTo("SecondSectionButton", secondSection.transform, () => CameraMenuFunction.Instance.SecondWeaponView());
            weapon.SecondWeaponText = Add<Text>("SecondWeaponText", secondSection.transform);
            weapon.SecondWeaponText.text = "SECOND WEAPON";
            // A tap on the locked section opens the unlock panel.
            weapon.weaponButtonSectionDisabled = ButtonTo("SecondSectionLocked", secondSection.transform, weapon.SeconWeaponDisableBut).gameObject;
            weapon.DisableTextButton = Add<Text>("SecondSlotLockedText", weapon.weaponButtonSectionDisabled.transform).gameObject;
            weapon.DisableTextButton.GetComponent<Text>().text = "Unlock the second weapon: 300 gold, or 70000 coins from level 4";
            weapon.lockAnim = Add<Animation>("SecondSlotLock", weapon.weaponButtonSectionDisabled.transform);
            weapon.sub_Animator = Add<Animator>("SecondSlotAnimator", secondSection.transform);
            weapon.subscripSecond = Panel("SecondSlotUnlockPanel", secondSection.transform);
            var slide = Add<SlidingPanel>(weapon.sub_Animator.gameObject);
            (slide.animator, slide.shownBool, slide.panel) = (weapon.sub_Animator, "SubSecoWeapon", weapon.subscripSecond);
            weapon.BuySecondWeaponSectionButCoin = AirButton("UnlockWithCoinButton", weapon.subscripSecond.transform);
            weapon.buyButtonCoinTextSeconSec = Add<Text>("UnlockCoinPriceText", weapon.BuySecondWeaponSectionButCoin.transform);
            weapon.buyButtonCoinTextSeconSec.text = "70000";
            weapon.BuySecondWeaponSectionButGold = AirButton("UnlockWithGoldButton", weapon.subscripSecond.transform);
            ButtonTo("CloseUnlockButton", weapon.subscripSecond.transform, weapon.BackSecondSectinBuy);

            // The feature slots: a feature icon (an image whose sprite names the feature) is dragged onto a slot.
            Sprite[] features = new[] { "ANTIMISSILE", "SUPORTED TEAM", "AC-13", " " }.Select(n => new Sprite { name = n }).ToArray();
            GameObject slot1 = Obj("FeatureSlot1", weaponPage, typeof(Image), typeof(DropMe));
            var drop1 = slot1.GetComponent<DropMe>();
            drop1.containerImage = slot1.GetComponent<Image>();
            drop1.receivingImage = Add<Image>("FeatureSlot1Image", slot1.transform);
            drop1.feature1Text = Add<Text>("Feature1Text", slot1.transform);
            drop1.onLoadSprit = features;
            GameObject slot2 = Obj("FeatureSlot2", weaponPage, typeof(Image), typeof(DropMetwo));
            var drop2 = slot2.GetComponent<DropMetwo>();
            drop2.containerImage = slot2.GetComponent<Image>();
            drop2.receivingImage = Add<Image>("FeatureSlot2Image", slot2.transform);
            drop2.feature2Text = Add<Text>("Feature2Text", slot2.transform);
            drop2.onLoadSprit = features;
            string[] icons = { "FeatureAntiMissile", "FeatureSupportedTeam", "FeatureAC130" };
            for (int f = 0; f < icons.Length; f++)
                Add<Image>(icons[f], weaponPage).sprite = features[f];

            // ---- machine guns (page 3) ----
            int guns = data.machineGun.Length;
            var gun = Add<MachinGunSelection>("MachinGunSelection", HangarPages[3]);
            var gunList = ShopCarousel("MachineGunCarousel", HangarPages[3], guns, g => data.machineGun[g].name, out GameObject[] gunLocks);
            gunList.machinGunSelector = gun;
            Unset(gunList, "mainWeaponSelector", "secondWeaponSelector");
            gun.gameData = data;
            gun.lockObjMachinGun = gunLocks;
            gun.machinPowerPrecent = ShopFractions(guns, 0.40f, 0.10f);
            gun.machinReloadPrecent = ShopFractions(guns, 0.30f, 0.10f);
            gun.machinMagazinePrecent = ShopFractions(guns, 0.50f, 0.08f);
            gun.notEnoughCoinGold = notEnough;
            gun.goToCoinGoldShop = toShop;
            ButtonTo("MachineGunBackButton", HangarPages[3], () => { gun.BackMachinGunFunction(); menu.newShopSubPanel(0); });
        }

        /// <summary>A snap carousel of items 300 apart, each a button that brings it to the centre, with a lock that
        /// plays when an item not owned is chosen.</summary>
        private static ScrollRectSnap ShopCarousel(string name, Transform parent, int count, System.Func<int, string> itemName, out GameObject[] locks)
        {
            var snap = Add<ScrollRectSnap>(name, parent);
            snap.panel = (RectTransform)Obj(name + "Items", snap.transform, typeof(Image)).transform;
            snap.center = (RectTransform)Obj(name + "Center", snap.transform, typeof(Image)).transform;
            snap.panelGame = new Image[count];
            snap.lockObj = new Animation[count];
            locks = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                int item = i;
                snap.panelGame[i] = ButtonTo(itemName(i) + "Item", snap.panel, () => snap.GoToButton(item)).GetComponent<Image>();
                ((RectTransform)snap.panelGame[i].transform).anchoredPosition = new Vector2(300 * i, 0);
                snap.lockObj[i] = Add<Animation>(itemName(i) + "Lock", snap.panelGame[i].transform);
                locks[i] = snap.lockObj[i].gameObject;
            }
            return snap;
        }

        private static float[] ShopFractions(int count, float first, float step)
            => Enumerable.Range(0, count).Select(i => Mathf.Min(1f, first + step * i)).ToArray();
    }
}
