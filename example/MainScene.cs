/*
 * Builds every object of the Main scene from code and wires the fields each component reads;
 * Scenes runs it with the game server's url when Main is loaded. Managers come first as root
 * objects. Canvas then holds the main, settings, achievement and game windows plus shared
 * overlays, and the inactive Prefabs root holds templates that components clone. Objects here
 * refer to each other both ways, so some fields are filled only once both ends exist, mostly in
 * the closing block for GameMgr, UserInfo and HttpPostInstruct. Ui.music is set before the first
 * button, so every button here gets the click sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the Main scene as Unity would load it: the managers first, then the Canvas with
    /// every window, then the prefabs under an inactive Prefabs root. Every field the game reads is
    /// wired here, before any Awake runs.
    /// </summary>
    public static class MainScene
    {
        public static void Build(string serverUrl)
        {
            // Managers
            Ui.Add<GetComputerPlayerName>("GetComputerPlayerName", null);
            // GameMgr is kept in a local because its window, board, prefab and effect fields can
            // only be filled at the end, after Canvas and Prefabs exist.
            GameMgr gameMgr = Ui.Add<GameMgr>("GameMgr", null);
            MusicMgr music = Ui.Add<MusicMgr>("MusicMgr", null);
            // The MusicMgr object carries two AudioSources, one for bgm and one for soundEffect;
            // the prefab for extra effect sources is set among the prefabs.
            music.bgm = music.gameObject.AddComponent<AudioSource>();
            music.soundEffect = music.gameObject.AddComponent<AudioSource>();
            // From here on each Ui.Button also adds MusicMgr.ButtonOnClickSound as its last
            // listener; the Loading and Klotski scenes clear this field instead.
            Ui.music = music;
            Ui.Add<RandomProbability>("RandomProbability", null);
            Ui.Add<RedPacketMgr>("RedPacketMgr", null);
            Ui.Add<NumberConversion>("NumberConversion", null);
            Ui.Add<WindowAction>("WindowAction", null);
            UserInfo userInfo = Ui.Add<UserInfo>("UserInfo", null);
            HttpMgr httpMgr = Ui.Add<HttpMgr>("HttpMgr", null);
            // The server url reaches the game only through HttpMgr.path.
            httpMgr.path = serverUrl;
            HttpPostInstruct postInstruct = Ui.Add<HttpPostInstruct>("HttpPostInstruct", null);
            Ui.Add<HttpGetInstruct>("HttpGetInstruct", null);
            AndroidStudioTest androidStudioTest = Ui.Add<AndroidStudioTest>("AndroidStudioTest", null);
            // Both texts start inactive as children of the AndroidStudioTest object.
            androidStudioTest.text1 = Ui.Text("Text1", androidStudioTest.gameObject, "", false);
            androidStudioTest.text2 = Ui.Text("Text2", androidStudioTest.gameObject, "", false);
            AndroidStudioCallEvents callEvents = Ui.Add<AndroidStudioCallEvents>("AndroidStudioCallEvents", null);
            callEvents.isTest = false;

            // Canvas and Prefabs have no parent. Prefabs is inactive, so the templates under it
            // are not found by GameObject.Find.
            GameObject canvas = Ui.Make("Canvas", (Transform)null);
            GameObject prefabs = Ui.Make("Prefabs", (Transform)null, false);

            // Background
            BgAction bg = Ui.Add<BgAction>("Bg", canvas);

            // Main window
            MainWindow mainWindow = Ui.Add<MainWindow>("MainWindow", canvas);
            GameObject main = mainWindow.gameObject;
            mainWindow.androidStudioTest = androidStudioTest;
            // ButtonAction starts inactive; the settings and achievement buttons call its Init
            // with their own transform on click.
            ButtonAction buttonAction = Ui.Add<ButtonAction>("ButtonAction", main, false);
            buttonAction.star = Ui.Image("Star", buttonAction.gameObject);
            buttonAction.star2 = Ui.Image("Star2", buttonAction.gameObject);
            Ui.Button("PlayBtn", main, gameMgr.PlayGame).gameObject.AddComponent<OtherBtnAction>().type = 0;
            Button setBtn = null;
            // setBtn is declared first so the lambda can capture it. The lambda runs only on a
            // click, after the assignment, and passes the button's own transform. Listeners run
            // ShowSetWindow, then Init, then the click sound.
            setBtn = Ui.Button("SetBtn", main, mainWindow.ShowSetWindow, () => buttonAction.Init(setBtn.transform));
            Button achievementBtn = null;
            achievementBtn = Ui.Button("AchievementBtn", main, mainWindow.ShowAchievementWindow, () => buttonAction.Init(achievementBtn.transform));
            // WithdrawalBtn and CashOutBtn both open the cash-out window through
            // AndroidStudioTest; only the withdrawal button's text is kept on MainWindow.
            Button withdrawalBtn = Ui.Button("WithdrawalBtn", main, androidStudioTest.ShowCashOutWindow);
            mainWindow.withdrawalBtnText = Ui.Text("WithdrawalText", withdrawalBtn.gameObject);
            Button cashOutBtn = Ui.Button("CashOutBtn", main, androidStudioTest.ShowCashOutWindow);
            // The light is handed over as a GameObject, not as an Image.
            cashOutBtn.gameObject.AddComponent<CashOutBtnAction>().lightImg = Ui.Image("CashOutLight", cashOutBtn.gameObject).gameObject;
            Button signInBtn = Ui.Button("SignInBtn", main, androidStudioTest.SignInBtnOnClick);
            // The red point sits under the sign-in button and is given to UserInfo at the end,
            // along with the button itself.
            GameObject redPoint = Ui.Image("RedPoint", signInBtn.gameObject).gameObject;
            Ui.Button("LuckSpinBtn", main, androidStudioTest.LuckSpinBtnOnClick).gameObject.AddComponent<OtherBtnAction>().type = 1;
            Ui.Button("GuessIdiomBtn", main, androidStudioTest.GuessIdiomBtnOnClick).gameObject.AddComponent<OtherBtnAction>().type = 1;
            // VideoBtn is a plain image, not a Button, holding three coin images in order.
            VideoBtnCoinAction videoCoins = Ui.Image("VideoBtn", main).gameObject.AddComponent<VideoBtnCoinAction>();
            videoCoins.coins = new GameObject[]
            {
                Ui.Image("VideoCoin1", videoCoins.gameObject).gameObject,
                Ui.Image("VideoCoin2", videoCoins.gameObject).gameObject,
                Ui.Image("VideoCoin3", videoCoins.gameObject).gameObject,
            };
            PigAction pig = Ui.Image("Pig", main).gameObject.AddComponent<PigAction>();
            pig.say = Ui.Image("PigSay", pig.gameObject);
            pig.lightImg = Ui.Image("PigLight", pig.gameObject);
            PointStarAction pointStar = Ui.Image("PointStar", main).gameObject.AddComponent<PointStarAction>();
            // SmallStars is the container for stars made from the SmallStar prefab assigned among
            // the prefabs.
            pointStar.smallStarPrefabsTransfrom = Ui.Make("SmallStars", pointStar.gameObject);

            // Settings window
            SetWindow setWindow = Ui.Add<SetWindow>("SetWindow", canvas, false);
            // MainWindow keeps the settings and achievement windows as GameObjects, and both start
            // inactive.
            mainWindow.setWindow = setWindow.gameObject;
            setWindow.bgmOpen = Ui.Sprite("Texture/Set/bgmOpen");
            setWindow.bgmClose = Ui.Sprite("Texture/Set/bgmClose");
            setWindow.effectOpen = Ui.Sprite("Texture/Set/effectOpen");
            setWindow.effectClose = Ui.Sprite("Texture/Set/effectClose");
            Button bgmBtn = Ui.Button("BgmBtn", setWindow.gameObject, setWindow.BgmBtnOnClickEvent);
            setWindow.bgmImg = bgmBtn.GetComponent<Image>();
            // Ui.Image first gave the button the sprite named after it; this replaces it so the
            // image matches the starting text, music on.
            setWindow.bgmImg.sprite = setWindow.bgmOpen;
            setWindow.bgmBtnTxt = Ui.Text("BgmText", bgmBtn.gameObject, "音乐：开");
            Button effectBtn = Ui.Button("EffectBtn", setWindow.gameObject, setWindow.EffectBtnOnClickEvent);
            setWindow.effectImg = effectBtn.GetComponent<Image>();
            setWindow.effectImg.sprite = setWindow.effectOpen;
            setWindow.effectBtnTxt = Ui.Text("EffectText", effectBtn.gameObject, "音效：开");
            // Closing calls Hide on the settings window itself.
            Ui.Button("SetCloseBtn", setWindow.gameObject, setWindow.Hide);

            // Achievement window
            AchievementWindow achievementWindow = Ui.Add<AchievementWindow>("AchievementWindow", canvas, false);
            mainWindow.achievementWindow = achievementWindow.gameObject;
            // Items made from the AchievementItem prefab, assigned later, go under
            // AchievementContent.
            achievementWindow.createTransform = Ui.Make("AchievementContent", achievementWindow.gameObject).transform;
            Ui.Button("AchievementCloseBtn", achievementWindow.gameObject, achievementWindow.Hide);

            // Game window
            GameWindow gameWindow = Ui.Add<GameWindow>("GameWindow", canvas, false);
            GameObject game = gameWindow.gameObject;
            // GameWindow keeps the main window's object; GameMgr gets the same pair of windows at
            // the end.
            gameWindow.mainWindow = main;
            GameObject board = Ui.Make("Board", game);
            // NumBtnRect under Board becomes GameMgr.numBtnRect, the parent for number buttons.
            GameObject numBtnRect = Ui.Make("NumBtnRect", board);
            gameWindow.redPacketNumText = Ui.Text("RedPacketNum", game);
            gameWindow.redPacketNumText.transform.localPosition = new Vector3(-160, 820, 0);
            // AddNum is an inactive child of the red packet count, so it moves with it.
            gameWindow.addNumText = Ui.Text("AddNum", gameWindow.redPacketNumText.gameObject, "", false);
            gameWindow.soundTipsTitle = Ui.Text("SoundTips", game);
            TipsTitleAction tipsTitle = Ui.Add<TipsTitleAction>("TipsTitle", game);
            tipsTitle.text = Ui.Text("TipsTitleText", tipsTitle.gameObject);
            gameWindow.tipsTitle = tipsTitle.gameObject;
            FingerTipAction fingerTip = Ui.Add<FingerTipAction>("FingerTip", game, false);
            fingerTip.tips = Ui.Text("FingerTipText", fingerTip.gameObject, "点击相同的数字").gameObject;
            fingerTip.lightImg = Ui.Image("FingerLight", fingerTip.gameObject);
            fingerTip.finger = Ui.Image("Finger", fingerTip.gameObject).gameObject;
            gameWindow.fingerTip = fingerTip.gameObject;
            List<GameObject> blackBg = new List<GameObject>();
            // Four inactive images, BlackBg0 to BlackBg3, are collected in order and handed to
            // GameMgr.blackBg.
            for (int i = 0; i < 4; i++)
            {
                blackBg.Add(Ui.Image("BlackBg" + i, game, false).gameObject);
            }
            // Pause opens StopWindow, an inactive child of the game window, whose three buttons
            // continue, restart or go home.
            Ui.Button("PauseBtn", game, gameWindow.ShowStopWindow);
            GameObject stopWindow = Ui.Make("StopWindow", game, false);
            gameWindow.stopWindow = stopWindow;
            Ui.Button("ContinueBtn", stopWindow, gameWindow.HideStopWindow);
            // Restart runs AgainGame, then UmAgainGame, then the click sound; OverAgainBtn repeats
            // this order.
            Ui.Button("AgainBtn", stopWindow, gameWindow.AgainGame, androidStudioTest.UmAgainGame);
            Ui.Button("HomeBtn", stopWindow, gameWindow.ReturnMainWindow);
            GameObject overWindow = Ui.Make("GameOverWindow", game, false);
            gameWindow.gameOverWindow = overWindow;
            gameWindow.overLight = Ui.Image("OverLight", overWindow).gameObject;
            gameWindow.overScoreNum = Ui.Text("OverScoreNum", overWindow);
            gameWindow.overNumBtnImg = Ui.Image("OverNumBtnImg", overWindow);
            gameWindow.gameOverWindowNum = Ui.Text("GameOverWindowNum", overWindow);
            gameWindow.overFlowerRect = Ui.Make("OverFlowerRect", overWindow);
            // The revive button calls ShowVideo, and its Button is kept on GameWindow.
            gameWindow.reviveBtn = Ui.Button("ReviveBtn", overWindow, androidStudioTest.ShowVideo);
            Ui.Button("OverAgainBtn", overWindow, gameWindow.AgainGame, androidStudioTest.UmAgainGame);
            Ui.Button("OverHomeBtn", overWindow, gameWindow.ReturnMainWindow);

            // PropsReward stays active under the game window, while its PassTip and NextLevel
            // children start inactive.
            PropsReward propsReward = Ui.Add<PropsReward>("PropsReward", game);
            gameWindow.propsReward = propsReward.gameObject;
            PropsRewardLightActioin propsLight = Ui.Image("PropsRewardLight", propsReward.gameObject).gameObject.AddComponent<PropsRewardLightActioin>();
            propsLight.lightImg = Ui.Image("PropsLight", propsLight.gameObject).gameObject;
            PropsRewardFlowerAction propsFlower = Ui.Add<PropsRewardFlowerAction>("PropsRewardFlower", propsReward.gameObject);
            PassTipAction passTip = Ui.Add<PassTipAction>("PassTip", propsReward.gameObject, false);
            passTip.text = Ui.Text("PassTipText", passTip.gameObject);
            passTip.star = Ui.Image("PassStar1", passTip.gameObject);
            passTip.star2 = Ui.Image("PassStar2", passTip.gameObject);
            passTip.star3 = Ui.Image("PassStar3", passTip.gameObject);
            passTip.star4 = Ui.Image("PassStar4", passTip.gameObject);
            NextLevelAction nextLevel = Ui.Add<NextLevelAction>("NextLevel", propsReward.gameObject, false);
            nextLevel.text = Ui.Text("NextLevelText", nextLevel.gameObject);
            nextLevel.text2 = Ui.Text("NextLevelText2", nextLevel.gameObject);
            nextLevel.text3 = Ui.Text("NextLevelText3", nextLevel.gameObject);

            WordArtAction wordArt = Ui.Add<WordArtAction>("WordArt", game);
            wordArt.wordArt = Ui.Image("WordArtImg", wordArt.gameObject);
            wordArt.source = wordArt.gameObject.AddComponent<AudioSource>();
            // The good-job clip loads from Resources into WordArt's own AudioSource, separate from
            // MusicMgr.
            wordArt.source.clip = Resources.Load<AudioClip>("Music/SoundEffect/goodJob");

            // GetRedPacketActions is a container; its prefab and the red packet window's reference
            // to it are both set later.
            GetRedPacketActions flyingPackets = Ui.Add<GetRedPacketActions>("GetRedPacketActions", game);

            RedPacketWindowAction redPacketWindow = Ui.Add<RedPacketWindowAction>("RedPacketWindow", game, false);
            GameObject rpw = redPacketWindow.gameObject;
            // The red packet window is reachable from PropsReward now and from UserInfo at the
            // end.
            propsReward.rRedPacketWindow = rpw;
            redPacketWindow.getRedPacketAction = flyingPackets.gameObject;
            redPacketWindow.redPacketBg = Ui.Image("RedPacketBg", rpw, false).gameObject;
            redPacketWindow.rpgTitle = Ui.Image("RpgTitle", rpw).gameObject;
            // Accept runs RpbAcceptBtnOnClick, then ShowAd(1), then the click sound.
            Button acceptBtn = Ui.Button("AcceptBtn", rpw, redPacketWindow.RpbAcceptBtnOnClick, () => androidStudioTest.ShowAd(1));
            redPacketWindow.rpbAcceptBtn = acceptBtn.gameObject;
            redPacketWindow.rpbAcceptBtnLight = Ui.Image("AcceptLight", acceptBtn.gameObject).gameObject;
            // Only the close button's Image is kept, next to four close sprites loaded in order
            // close0 to close3.
            redPacketWindow.rpbCloseBtn = Ui.Button("CloseBtn", rpw, redPacketWindow.Hide).GetComponent<Image>();
            redPacketWindow.closeBtnSprites = new Sprite[]
            {
                Ui.Sprite("Texture/RedPacket/close0"),
                Ui.Sprite("Texture/RedPacket/close1"),
                Ui.Sprite("Texture/RedPacket/close2"),
                Ui.Sprite("Texture/RedPacket/close3"),
            };
            // RedPacketTip starts inactive and holds two texts and a cash-out button.
            redPacketWindow.redPacketTip = Ui.Make("RedPacketTip", rpw, false);
            redPacketWindow.rptAddNum = Ui.Text("RptAddNum", redPacketWindow.redPacketTip);
            redPacketWindow.rptCoinNum = Ui.Text("RptCoinNum", redPacketWindow.redPacketTip);
            // This button is made with no actions, so its only listener is the click sound.
            redPacketWindow.rptCashOutBtn = Ui.Button("RptCashOutBtn", redPacketWindow.redPacketTip);

            // Tips, ticker, host tips, JD card, memory
            ShowTipsMgr showTips = Ui.Image("ShowTips", canvas).gameObject.AddComponent<ShowTipsMgr>();
            showTips.text = Ui.Text("ShowTipsText", showTips.gameObject);
            RollInfo rollInfo = Ui.Image("RollInfo", canvas).gameObject.AddComponent<RollInfo>();
            rollInfo.info = Ui.Text("RollInfoText", rollInfo.gameObject);
            rollInfo.info.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
            rollInfo.moveSpeed = 300;
            // AndroidStudioCallEvents gets the ticker, the sign-in button and two inactive tip
            // texts.
            callEvents.rollInfo = rollInfo;
            callEvents.signInBtn = signInBtn.gameObject;
            callEvents.textTip = Ui.Text("TestTip", canvas, "测试模式", false).gameObject;
            callEvents.noVideoTip = Ui.Text("NoVideoTip", canvas, "暂时没有可以播放的视频", false).gameObject;
            // Ui.Button has already added the click sound, so a click plays the sound first, then
            // CardBtnOnClick, then UmJdCardOnClick.
            Jd jd = Ui.Button("JdCardBtn", main).gameObject.AddComponent<Jd>();
            jd.GetComponent<Button>().onClick.AddListener(jd.CardBtnOnClick);
            jd.GetComponent<Button>().onClick.AddListener(androidStudioTest.UmJdCardOnClick);
            // The JD window is an inactive image on the Canvas, not under the main window.
            jd.jdWindow = Ui.Image("JdWindow", canvas, false).gameObject;
            Ui.Button("JdGetBtn", jd.jdWindow, jd.OnClickBtnEvent);
            Ui.Button("JdCloseBtn", jd.jdWindow, jd.HideJdWindow);
            GetUseMemory memory = Ui.Text("Memory", canvas).gameObject.AddComponent<GetUseMemory>();
            memory.txt = memory.GetComponent<Text>();
            memory.intervalTime = 5;

            // Prefabs
            Image coin = Ui.Image("Coin", prefabs);
            // As with the JD button, the click sound listener comes before OnClickEvent.
            NumBtn numBtn = Ui.Button("NumBtn", prefabs).gameObject.AddComponent<NumBtn>();
            numBtn.GetComponent<Button>().onClick.AddListener(numBtn.OnClickEvent);
            numBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(170, 170);
            numBtn.img = numBtn.GetComponent<Image>();
            // The Coin image under Prefabs becomes each number button's coin prefab.
            numBtn.redPacketImg = Ui.Image("RedPacketImg", numBtn.gameObject, false).gameObject;
            numBtn.coinPrefab = coin.gameObject;
            MergeEffect mergeEffect = Ui.Add<MergeEffect>("MergeEffect", prefabs);
            mergeEffect.block = Ui.Image("MergeBlock", mergeEffect.gameObject).gameObject;
            NewNumBtnEffectAction newNumBtnEffect = Ui.Add<NewNumBtnEffectAction>("NewNumBtnEffect", prefabs);
            newNumBtnEffect.hightLight = Ui.Image("HighLight", newNumBtnEffect.gameObject).gameObject;
            Flower flower = Ui.Image("Flower", prefabs).gameObject.AddComponent<Flower>();
            flower.img = flower.GetComponent<Image>();
            // MusicMgr's sound effect prefab is a bare AudioSource object under Prefabs.
            music.soundEffectPrefab = Ui.Add<AudioSource>("SoundEffect", prefabs).gameObject;
            Achievement achievement = Ui.Add<Achievement>("AchievementItem", prefabs);
            achievement.icon = Ui.Image("AchievementIcon", achievement.gameObject);
            achievement.target0 = Ui.Image("AchievementTarget0", achievement.gameObject);
            achievement.target1 = Ui.Image("AchievementTarget1", achievement.gameObject);
            achievement.text0 = Ui.Text("AchievementTitle", achievement.gameObject);
            achievement.text1 = Ui.Text("AchievementText", achievement.gameObject);
            achievement.isComplete = Ui.Image("AchievementComplete", achievement.gameObject, false).gameObject;
            achievement.titleText = new List<string>();
            // Eight titles are added, for i from 8 to 15, from 合成8达人 to 合成15达人.
            for (int i = 8; i < 16; i++)
            {
                achievement.titleText.Add("合成" + i + "达人");
            }
            achievement.targetText = new List<string>();
            // Six identical target texts are added, one for each i from 10 to 15; i itself is not
            // used.
            for (int i = 10; i < 16; i++)
            {
                achievement.targetText.Add("离提现又近了一步");
            }
            // The item template goes to the achievement window, which places items under
            // AchievementContent.
            achievementWindow.prefab = achievement.gameObject;
            GetRedPacketAction flyingPacket = Ui.Image("FlyingRedPacket", prefabs).gameObject.AddComponent<GetRedPacketAction>();
            flyingPackets.prefab = flyingPacket.gameObject;
            bg.prefab = Ui.Image("BgShape", prefabs).gameObject.AddComponent<bgObjectAction>().gameObject;
            pointStar.smallStarPrefab = Ui.Image("SmallStar", prefabs).gameObject;
            // One Flower object serves as the flower prefab for PropsRewardFlower, GameWindow and
            // GameMgr.
            propsFlower.flowerPrefab = flower.gameObject;
            gameWindow.flowerPrefab = flower.gameObject;

            // Managers' references into the Canvas
            gameMgr.mainWindow = main;
            // GameMgr gets both windows, the board container and its prefabs only now, because
            // each was made after it.
            gameMgr.gameWindow = game;
            gameMgr.numBtnRect = numBtnRect.transform;
            gameMgr.numBtnPrefab = numBtn.gameObject;
            gameMgr.mergeEffectPrefab = mergeEffect.gameObject;
            gameMgr.newNumBtnEffectPrefab = newNumBtnEffect.gameObject;
            gameMgr.flowerPrefab = flower.gameObject;
            gameMgr.wordArtAction = wordArt;
            gameMgr.fingerTipTime = 5;
            gameMgr.blackBg = blackBg;
            // UserInfo gets the red packet window, props reward, game window, red point and
            // sign-in button; HttpPostInstruct gets the props reward too.
            userInfo.redPacketWindowAction = redPacketWindow;
            userInfo.propsReward = propsReward;
            userInfo.gameWindow = gameWindow;
            userInfo.redPoint = redPoint;
            userInfo.siginInBtn = signInBtn.gameObject;
            postInstruct.propsReward = propsReward;
        }
    }
}
