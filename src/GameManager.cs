/*
 * Runs a room-escape scene. Room panels slide left and right, and zoom panels fade in and out
 * through one fadeInModule/fadeOutPanel pair. Both lock input through isMove, then switch on a
 * numeric code to set the zoom depth, swap a panel in place or schedule the next step of a timed
 * animation chain with Invoke. Puzzle handlers keep counters in int arrays and compare them with
 * fixed answer arrays. Progress is stored as 0/1 PlayerPrefs flags, which saveLoad replays in
 * Start to hide taken items and restore placed objects. Three custom-size ad slots are created
 * once per process through static flags, then hidden and shown as the floor, zoom depth and menu
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Public GameObject and Sprite fields are scene references assigned in the Inspector. Handlers
/// that take an int (btnNum, zoomNum) use it directly as an array index, so the argument bound to
/// each button must stay below the length of the array it selects from.
/// </summary>
public class GameManager : MonoBehaviour {

    /// <summary>
    /// NORMAL is the room view and ZOOM1 to ZOOM3 are successive zoom depths. setFadeInConf sets
    /// the depth after a fade-in and setFadeOutConf after a fade-out, and zoomDown reads it to pick
    /// which stored panel to fade out.
    /// </summary>
    public enum zoomState {
        NORMAL,
        ZOOM1,
        ZOOM2,
        ZOOM3,
        ZOOM4,
    }

    // オブジェクト格納用配列
    public GameObject[] roomObjects;
    /// <summary>
    /// setAdFuriPanel reads panelObj for slot ad1 when moveAfter calls it, setAdFuriPanel2 reads
    /// panelObj2 for slot ad2, and menuOpen passes panelObj3 for slot ad3. Their localPosition and
    /// sizeDelta decide where each slot is placed, and only when that slot is first created.
    /// </summary>
    public GameObject panelObj;
    public GameObject panelObj2;
    public GameObject panelObj3;

    /// <summary>
    /// Start reads the ItemManager component from this object into itemManager. Every item handler
    /// goes through that field, so none of them may run before Start.
    /// </summary>
    public GameObject ItemManager;

    /// <summary>
    /// Receives a progress number through setHintCt. Start seeds it from the saved HintCt key, or 0
    /// when the key is absent, and pickup and puzzle handlers then set it to fixed values as the
    /// game advances.
    /// </summary>
    public HintManager hintManager;

    public GameObject Text;
    //FadeCanvas
    public GameObject fadeCanvas;
    //コマンドでの透明実体
    public GameObject GameCanvas;


    //移動で変数を書き換える際に使用する変数
    private GameObject nowRoomObj;
    /// <summary>
    /// turnL and turnR set both. setAfterMove deactivates nowRoomObj after the slide, and
    /// setFadeOutConf case 1 reads nextRoomObj's name to reshow ad1, which is why that case checks
    /// for null before the first turn.
    /// </summary>
    private GameObject nextRoomObj;
    //ズームの表示のオブジェクトを格納する変数
    private GameObject fadeInObj;
    /// <summary>
    /// These hold the panels currently shown at zoom depths 1, 2 and 3. setFadeInConf records them
    /// and zoomDown fades out the one matching nowZoomState. Cases 4, 6, 7 and 11 hide the stored
    /// panel through its CanvasGroup before storing the new one.
    /// </summary>
    private GameObject fadeInObj01;
    private GameObject fadeInObj02;
    private GameObject fadeInObj03;

    //フェード用の別途用変数
    private GameObject tmpFadeInObj00;
    private GameObject tmpFadeInObj01;

    //左ボタン
    public GameObject turnLBtn;
    //右ボタン
    public GameObject turnRBtn;
    //ズームダウンボタン
    public GameObject zoomDBtn;

    //0 - 2
    public GameObject[] floor00Zoom00;
    //0 - 1
    public GameObject[] floor00Zoom01;
    //0 - 2
    public GameObject[] floor00Zoom02;

    //1 - 5
    public GameObject[] floor01Zoom00;
    //1 - 3
    public GameObject[] floor01Zoom01;
    //1 - 2
    public GameObject[] floor01Zoom02;
    //1 - 1
    public GameObject[] floor01Zoom03;
    //1 - 1
    public GameObject[] floor01Zoom04;

    //2 - 4
    public GameObject[] floor02Zoom00;
    //2 - 3
    public GameObject[] floor02Zoom01;
    //2 - 3
    public GameObject[] floor02Zoom02;
    //2 - 1
    public GameObject[] floor02Zoom03;

    //3 - 2
    public GameObject[] floor03Zoom00;
    //3 - 2
    public GameObject[] floor03Zoom01;

    //4 - 3
    public GameObject[] floor04Zoom00;
    //4 - 2
    public GameObject[] floor04Zoom01;
    //4 - 2
    public GameObject[] floor04Zoom02;

    //5 - 4
    public GameObject[] floor05Zoom00;
    //5 - 4
    public GameObject[] floor05Zoom01;
    //5 - 3
    public GameObject[] floor05Zoom02;

    //Menuの参照
    public GameObject MenuCanvas;

    //FloorPanel04
    public GameObject FloorPanel04;
    //FloorPanel05
    public GameObject FloorPanel05;


    //LastKeyの参照
    public GameObject Get_LastKey_00;
    //Itemの参照
    public GameObject Get_Bar_00;
    /// <summary>
    /// Pickup objects, one per item. saveLoad deactivates each one whose Item_ flag is 1, and its
    /// pickup handler deactivates it when taken, so the object and the flag agree across restarts.
    /// </summary>
    public GameObject Get_Bottle_00;
    public GameObject Get_Lever_00;
    public GameObject Get_KeyHolder_00;
    public GameObject Get_BlackKey_00;
    public GameObject Get_Brush_00;
    public GameObject Get_Scissors_00;
    public GameObject Get_Rope_00;
    public GameObject Get_Ladder_00;
    public GameObject Get_Bucket_00;
    public GameObject Get_Duck_00;
    public GameObject Get_Lighter_00;
    public GameObject Get_Carrot_00;
    public GameObject Get_Software_00;
    public GameObject Get_Card_00;
    public GameObject Get_BlueMarble_00;
    public GameObject Get_BlueMarble_00_1;
    public GameObject Get_BlueMarble_00_2;
    public GameObject Get_YellowMarble_00;
    public GameObject Get_RedMarble_00;
    public GameObject Get_RedKey_00;

    //itemの情報
    private ItemManager itemManager;
    //roomobjの参照番号
    private int roomNum;
    //ズームの判定に使用
    private bool isZoomUp;
    //ボタンコントロールに使用
    private zoomState nowZoomState;
    //一つ戻るときに使用
    private zoomState BackZoomState;

    /// <summary>
    /// menuOpen sets these for each of ad1 and ad2 it hides. menuClose then reshows exactly those
    /// slots and leaves slots that were already hidden alone.
    /// </summary>
    private bool menuAdfuri1;
    private bool menuAdfuri2;

    //Adfuri管理の変数
    public static bool isNowAdfuri;
    /// <summary>
    /// Static shown-state of slots ad1, ad2 and ad3. Because they, the slot ids and the
    /// first-creation flags are static, they outlive this component, and a reloaded scene takes the
    /// reshow path for slots created earlier in the process.
    /// </summary>
    public static bool isNowAdfuri2;
    public static bool isNowAdfuri3;
    /// <summary>
    /// Next slot id to hand out. Each setAdFuriPanel variant copies it into its ad field on first
    /// creation and then adds 1, so ids follow creation order. For example, reaching floor 02 first
    /// and opening the menu next gives ad1 = 0 and ad3 = 1.
    /// </summary>
    public static int intAdCt;
    //Adfurickのボタン管理変数
    public static int ad1;
    public static int ad2;
    public static int ad3;

    //動作中かどうかの判定
    private bool isMove;
    //次のステージの判定
    private bool isNextStage;
    //4の階か否かの判定
    private bool isFloor04;

    //ルームオブジェクトの<Zoom03の画像
    public GameObject[] Image_Triangle;
    //ルームオブジェクトの<Zoom03に使用するスプライト
    public Sprite[] Sprite_Triangle;
    /// <summary>
    /// Get_Lever_00Obj is hidden together with Get_Lever_00 when the lever is picked up.
    /// Set_Lever_00 and both buttons appear once the lever is placed (Set_Item_Lever_00), and
    /// RL_Lever_Sprite is indexed by the pressed button number, 0 or 1.
    /// </summary>
    public GameObject Get_Lever_00Obj; //0A-00で使用。変更要素
    public GameObject Set_Lever_00;//A0-00で使用。変更要素
    public GameObject Btn_Left_Lever;//A0-00で使用。変更要素
    public GameObject Btn_Right_Lever;//A0-00で使用。変更要素
    public Sprite[] RL_Lever_Sprite; //0A-00で使用。変更要素
    /// <summary>
    /// Progress through btnRLPatarn. isRLPatarn starts false as a field default. R03_Go_Pipe00 sets
    /// it true and the count to 0 each time the unsolved pipe panel opens, and checkRLPatarn does
    /// the same after every fifth press.
    /// </summary>
    private int btnRLCount;
    private bool isRLPatarn;

    //0A-00に用いる変数
    //KeyHolder用操作ボタンオブジェクト
    public GameObject[] Btn_KeyHolderObj;
    //アルファベット
    public Sprite[] Sp_Btn_Num;

    //Movie_Bottle00
    public GameObject Movie_Bottle00;
    //Movie_Bottle01
    public GameObject Movie_Bottle01;
    //MovieBack
    public GameObject BackPanel;
    //PowerPart
    public GameObject Set_Battery_00;
    /// <summary>
    /// Display text of the first panel game. The text "|" marks the idle state: checkGamePatarn
    /// clears it on the first press, and resetInputGame restores it and restarts the blink.
    /// </summary>
    public GameObject GameText;
    /// <summary>
    /// Number of presses in the current round of the first panel game, from 0 to 7.
    /// </summary>
    private int btnGameCount;

    //Btn_Get_BlackKey_00
    public GameObject Btn_Get_BlackKey_00;
    //Movie_BlackKey00
    public GameObject Movie_BlackKey00;
    //Movie_BlackKey01
    public GameObject Movie_BlackKey01;
    //BlackPanel
    public GameObject BlackPanel_BlackKey00;


    //R01_Sofa00_01用 イメージ
    public GameObject[] Image_Sofa;
    //00 - 07用　ソファスプライト
    public Sprite[] Sprite_Sofa;
    /// <summary>
    /// Room 1 background used once the ladder is placed. R01_Check_Ladder00_01 sets it, and
    /// saveLoad sets it again when R01_Ladder00_01 is 1.
    /// </summary>
    public Sprite sprite_Room01_02;
    //00 - 16用 ドラムを数えて使用する
    public GameObject[] Btn_DrumNumObj;
    //00 - 18用のMovie
    public GameObject Movie_Well00;
    //00 - 18用のMovie
    public GameObject Movie_Well01;
    //00 - 18用のパネル
    public GameObject BackPanel_Well;
    //R05_Set_Item_Duck_00 00 - 10で使用する
    public GameObject Image_Duck00;
    //R05_Set_Item_Duck_00 00 - 10で使用する
    public GameObject Btn_CheckDuck; 
    //R05_PushDuck 00 - 10使用する
    public GameObject[] Image_Duck;
    //R00_FireWorks00_01	火の準備
    public GameObject Movie_Fireworks00;
    //R00_FireWorks00_01
    public GameObject Movie_Fireworks01;
    //BlackPanel_Fireworks
    public GameObject BlackPanel_Fireworks;
    //Movie_Rabbit00
    public GameObject Movie_Rabbit00;
    //BackPanel_Rabbit00
    public GameObject BackPanel_Rabbit00;
    //R05_Btn_Cabinet 00 - 10使用
    public GameObject[] Btn_CabinetNumObj;
    //Set_Software_00 00 - 15使用
    public GameObject Set_Software_00;
    //Btn_R01_Check_Software 00 - 15使用
    public GameObject Btn_R01_Check_Software;
    /// <summary>
    /// Press count for the second panel game, in the same role as btnGameCount but for GameText2.
    /// </summary>
    private int btnGameCount2;
    public GameObject GameText2;
    //Movie_TV00
    public GameObject Movie_TV00;
    //Movie_TV01
    public GameObject Movie_TV01;
    //BackPanel_Game
    public GameObject BackPanel_Game;
    //Set_MarblePanel
    public GameObject Set_MarblePanel;
    /// <summary>
    /// Current state of the five triangle buttons, each 0 or 1, compared with intTriangleAnsCt
    /// after every press.
    /// </summary>
    private int[] intTriangleCt = new int[5];
    //04-07で使用する”アルファベットバインダー”のイメージ
    public GameObject[] Image_BinderAlpha;
    //04-07で使用する”アルファベットバインダー”アルファベット用のスプライト
    //0 == a, 1 == b, 2 == c, 3 == d
    public Sprite[] Sp_Binder_Num;
    //Movie_BlackBoard00
    public GameObject Movie_BlackBoard00;
    //Movie_BlackBoard01
    public GameObject Movie_BlackBoard01;
    //BackPanel_Binder
    public GameObject BackPanel_Binder;

    //BlackBoardのオブジェクト
    public GameObject[] Image_Mable;
    //BlackBoardで操作する際のマーブル用Sprite 03-13参照
    public Sprite[] Sp_Mable; // 0:red 1:blue 2:yellow

    //Movie_Notebook00
    public GameObject Movie_Notebook00;
    //Movie_Notebook01
    public GameObject Movie_Notebook01;
    //BackPanel_Notebook00
    public GameObject BackPanel_Notebook00;


    //R02_Btn_Triangle用の配列
    private int[] intTriangleAnsCt = { 1, 0, 0, 1, 1 };
    //R03_Btn_LeverRLで用いるパターン配列
    private int[] btnRLPatarn = { 1, 0, 1, 0, 0 };
    /// <summary>
    /// Values of the two key-holder dials, each 0 to 9, compared with intKeyHAnsCt.
    /// </summary>
    private int[] intKeyHCt = new int[2];
    //00-04で用いる正解パターン
    private int[] intKeyHAnsCt = { 8, 5 };
    //01-01 R01_Game00_03
    private int[] btnGamePatarn = { 0, 1, 3, 0, 5, 4, 2 };
    /// <summary>
    /// isGamePatarn stays true until a press in the current round misses btnGamePatarn.
    /// isGamePushAble is false from the seventh press of a failed round until resetInputGame, so
    /// presses during the shake are ignored.
    /// </summary>
    private bool isGamePatarn = true;
    private bool isGamePushAble = true;
    //R01_Sofa00_01	配列
    private int[] intSofaCt = new int[4];
    /// <summary>
    /// Sofa answer: image 0 one step, image 1 two, image 2 none and image 3 three, each counted 0
    /// to 3 by countSofa.
    /// </summary>
    private int[] intSofaAnsCt = { 1, 2, 0, 3 };
    //R05_Btn_Drum 04-09で用いる配列
    private int[] intDrumCt = new int[4];
    /// <summary>
    /// Drum answer for four 0-9 dials: 5, 4, 3 and 5 presses from the start, or those counts plus
    /// any multiple of 10.
    /// </summary>
    private int[] intDrumAnsCt = { 5, 4, 3, 5 };
    //R05_PushDuck	05-10 配列
    private int[] intDuckCt = new int[4];
    /// <summary>
    /// Duck answer in quarter turns, from 0 to 3 per duck.
    /// </summary>
    private int[] intDuckAnsCt = { 1, 3, 0, 2 };
    //R05_Btn_Cabinet 05-10 配列
    private int[] intCabinetCt = new int[4];
    /// <summary>
    /// Cabinet dial answer, counted like the drum dials.
    /// </summary>
    private int[] intCabinetAnsCt = { 3, 1, 5, 2 };
    //R01_GameButton2 配列
    private int[] btnGamePatarn2 = { 5, 4, 1, 0, 3, 2, 5 };
    /// <summary>
    /// Flags of the second game, with the same roles as isGamePatarn and isGamePushAble.
    /// </summary>
    private bool isGamePatarn2 = true;
    private bool isGamePushAble2 = true;
    //Btn_BinderAlpha 04-07 配列
    private int[] intBinderCt = new int[4];
    /// <summary>
    /// Binder letter answer. Each slot counts 0 to 3 and indexes Sp_Binder_Num.
    /// </summary>
    private int[] intBinderAnsCt = { 2, 1, 0, 3 };
    //R04_Btn_BlackBoardPanel 04-08 配列
    private int[] intBlackCt = new int[6];
    /// <summary>
    /// intBlackCt holds one code per blackboard slot: 0 empty, 1 red, 2 blue, 3 yellow.
    /// R04_Btn_BlackBoardPanel writes it and saveLoad restores it.
    /// </summary>
    private int[] intBlackAnsCt = { 1, 0, 2, 0, 3, 0};


    // これで初回にしか実行されないようにする
    // まだ実行していないならtrue
    public static bool isFirstAdfuri = true;
    /// <summary>
    /// First-creation flags for slots ad2 and ad3, paired with isFirstAdfuri for ad1. Each
    /// setAdFuriPanel variant clears its own flag before creating its slot.
    /// </summary>
    public static bool isFirstAdfuri01 = true;
    public static bool isFirstAdfuri3 = true;

    // Use this for initialization
    void Start()
    {

        // Turning and zoom handlers all test isMove, so they stay locked until startConf opens
        // them 2 s later.
        isMove = false;

        Resources.UnloadUnusedAssets();

        //一度Visibleをすべてを判定しない状態に
        inVisibleBtn();
        // targetFrameRate is ignored while vSyncCount is non-zero, so vSync is turned off first to
        // let the 30 fps cap apply.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        //初回起動時のonAwakeの処理をコピー
        saveLoad();

        fadeCanvas.SetActive(true);

        AdMobManager.Instance.RequestBanner();
        AdMobManager.Instance.RequestInterStitial();

        //ステートを通常にする
        nowZoomState = zoomState.NORMAL;
        if (PlayerPrefs.GetInt("saveDestroy") == 1){
            PlayerPrefs.SetInt("start", 1);
        }

        // Restores the hint progress, which is 0 when the key was never saved.
        hintManager.setHintCt(PlayerPrefs.GetInt("HintCt",0));


        // This is the only place itemManager is assigned, so it must run before any handler
        // touches it.
        itemManager = ItemManager.GetComponent<ItemManager>();

        // Navigation buttons stay hidden and isMove stays false for 2 s. Then startConf shows the
        // buttons that suit the current isZoomUp and unlocks input.
        Invoke("startConf",2.0f);
    }


    private void startConf(){
        visibleBtn();
        isMove = true;
    }

    //セーブで取得した内容を適用する
    private void saveLoad()
    {
        //手押し式ポンプ
        if (getBoolCheck("Item_Bar_00"))
        {
            // Each block reads one saved flag. On a fresh install GetInt returns 0 for every key,
            // so every check fails and the scene keeps its authored state. Once a flag is 1, the
            // matching objects are hidden or shown as the handler that set it left them.
            Get_Bar_00.SetActive(false);
        }
        //キーホルダー
        if (getBoolCheck("Item_KeyHolder_00"))
        {
            Get_KeyHolder_00.SetActive(false);
        }
        //変形レバー
        if (getBoolCheck("Item_Lever_00"))
        {
            Get_Lever_00.SetActive(false);
            Get_Lever_00Obj.SetActive(false);
        }
        //0ABルームレバー
        if (getBoolCheck("Set_Item_Lever_00")){
            // Restores the placed lever and both turn buttons. The lever sprite and the press
            // sequence start again from their authored state.
            Set_Lever_00.SetActive(true);
            Btn_Left_Lever.SetActive(true);
            Btn_Right_Lever.SetActive(true);
        }
        //水薬
        if (getBoolCheck("Item_Bottle_00"))
        {
            Get_Bottle_00.SetActive(false);
        }
        //ブラックキー
        if (getBoolCheck("Item_BlackKey_00"))
        {
            Get_BlackKey_00.SetActive(false);
            Btn_Get_BlackKey_00.SetActive(false);
        }
        //ブラシ
        if (getBoolCheck("Item_Brush_00"))
        {
            Get_Brush_00.SetActive(false);
        }
        //ハサミ
        if (getBoolCheck("Item_Scissors_00"))
        {
            Get_Scissors_00.SetActive(false);
        }
        //なわ
        if (getBoolCheck("Item_Rope_00"))
        {
            Get_Rope_00.SetActive(false);
        }
        //はしご
        if (getBoolCheck("Item_Ladder_00"))
        {
            Get_Ladder_00.SetActive(false);
        }
        //はしごの状態で画像の切り替え更新
        if (getBoolCheck("R01_Ladder00_01")){
            roomObjects[1].GetComponent<Image>().sprite = sprite_Room01_02;
        }

        //青いローラー用
        if (getBoolCheck("Item_BlueMarble_00"))
        {
            // One flag covers three separate blue marble objects, matching R04_Get_BlueMarble_00,
            // which hides all three.
            Get_BlueMarble_00.SetActive(false);
            Get_BlueMarble_00_1.SetActive(false);
            Get_BlueMarble_00_2.SetActive(false);
        }
        //バケツ
        if (getBoolCheck("Item_Bucket_00"))
        {
            Get_Bucket_00.SetActive(false);
        }
        //アヒル
        if (getBoolCheck("Item_Duck_00"))
        {
            Get_Duck_00.SetActive(false);
        }

        //"Set_DuckImage"をインストールしたかどうかの確認
        if (getBoolCheck("Set_DuckImage"))
        {
            // Duck already placed: show it and remove the placement button, as
            // R05_Set_Item_Duck_00 does.
            Image_Duck00.SetActive(true);
            Btn_CheckDuck.SetActive(false);

        }
        //ライター
        if (getBoolCheck("Item_Lighter_00"))
        {
            Get_Lighter_00.SetActive(false);
        }
        //にんじん
        if (getBoolCheck("Item_Carrot_00"))
        {
            Get_Carrot_00.SetActive(false);
        }
        //カード
        if (getBoolCheck("Item_Card_00"))
        {
            Get_Card_00.SetActive(false);
        }
        //黄色いローラー
        if (getBoolCheck("Item_YellowMarble_00"))
        {
            Get_YellowMarble_00.SetActive(false);
        }
        //ソフトウェア
        if (getBoolCheck("Item_Software_00"))
        {
            Get_Software_00.SetActive(false);
        }
        //赤いローラー
        if (getBoolCheck("Item_RedMarble_00"))
        {
            Get_RedMarble_00.SetActive(false);
        }
        //最後の鍵
        if (getBoolCheck("Item_LastKey_00"))
        {
            Get_LastKey_00.SetActive(false);
        }


        //01　Game00_02　の"バッテリーインストール"判定
        if (getBoolCheck("Set_Battery_00") && !getBoolCheck("R01_Game00_04"))
        {
            // Battery placed but game not yet solved: restart the blinking cursor, as
            // R01_Set_Battery does when the battery goes in.
            GameText.GetComponent<CanvasGroup>().DOFade(0.0f, 0.6f).
                SetLoops(-1, LoopType.Yoyo);
        }

        // Software placed: show it and remove its button. Then either restart the blink, or show
        // the finished text if the TV game is done (R02_TVBottom00_01).
        if (getBoolCheck("Set_Item_Software_00"))
        {
            Set_Software_00.SetActive(true);
            Btn_R01_Check_Software.SetActive(false);
            if (!getBoolCheck("R02_TVBottom00_01"))
            {
                GameText2.GetComponent<CanvasGroup>().DOFade(1.0f, 0.6f).
                    SetLoops(-1, LoopType.Yoyo);
            } else {
                GameText2.GetComponent<CanvasGroup>().alpha = 1.0f;
                GameText2.GetComponent<Text>().text = "Complete!!";
            }
        }

        //R04_Btn_BlackBoardPanel 03 - 13で 画像板によるスプライト再送信機能
        if (PlayerPrefs.GetInt("SetRed") > 0){
            // Positions are saved as slot index plus 1, so 0 means not placed. For example, SetRed
            // 3 puts the red sprite on Image_Mable[2] and sets intBlackCt[2] to 1. Alpha 1 is
            // needed because removing a marble sets it to 0.
            int tmpIndex = PlayerPrefs.GetInt("SetRed")-1;
            Image_Mable[tmpIndex].GetComponent<Image>().sprite = Sp_Mable[0];
            Image_Mable[tmpIndex].GetComponent<Image>().color =
                new Color(1.0f, 1.0f, 1.0f, 1.0f);
            intBlackCt[tmpIndex] = 1;
        }
        if (PlayerPrefs.GetInt("SetBlue") > 0)
        {
            int tmpIndex = PlayerPrefs.GetInt("SetBlue") - 1;
            Image_Mable[tmpIndex].GetComponent<Image>().sprite = Sp_Mable[1];
            Image_Mable[tmpIndex].GetComponent<Image>().color =
                new Color(1.0f, 1.0f, 1.0f, 1.0f);
            intBlackCt[tmpIndex] = 2;
        }
        if (PlayerPrefs.GetInt("SetYellow") > 0)
        {
            int tmpIndex = PlayerPrefs.GetInt("SetYellow") - 1;
            Image_Mable[tmpIndex].GetComponent<Image>().sprite = Sp_Mable[2];
            Image_Mable[tmpIndex].GetComponent<Image>().color =
                new Color(1.0f, 1.0f, 1.0f, 1.0f);
            intBlackCt[tmpIndex] = 3;
        }
        //R05_SetMaple 03-12で使われる　”SetMaplePanel”
        if(getBoolCheck("Set_MarblePanel")){
            // Card already used: show the marble panel and every binder letter image, as
            // R05_Check_Binder00_01 does.
            Set_MarblePanel.SetActive(true);
            for (int i = 0; i < Image_BinderAlpha.Length; i++){
                Image_BinderAlpha[i].SetActive(true);
            }

        }
    }
    //ボタンを非表示にする
    private void inVisibleBtn()
    {
        turnLBtn.SetActive(false);
        turnRBtn.SetActive(false);
        zoomDBtn.SetActive(false);
    }
    //表示する際の処理
    private void visibleBtn()
    {
        Resources.UnloadUnusedAssets();

        // A zoomed view offers only zoom-down, and the room view offers only the two turn buttons.
        // isZoomUp must be updated before this is called.
        if (isZoomUp)
        {
            turnLBtn.SetActive(false);
            turnRBtn.SetActive(false);
            zoomDBtn.SetActive(true);
        }
        else
        {
            turnLBtn.SetActive(true);
            turnRBtn.SetActive(true);
            zoomDBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the menu first. Outside the editor it then hides whichever of the floor slot and TV
    /// slot is showing, remembers it in menuAdfuri1/2, and creates or shows the menu slot ad3 from
    /// panelObj3.
    /// </summary>
    public void menuOpen(){
        SoundManager.Instance.PlayDecisionAudio();// 決定音を再生する
        Resources.UnloadUnusedAssets();

        //メニュー画面を表示させる
        MenuCanvas.SetActive(true);

        // エディター環境だったらここでは広告制御をしない
        if (Application.isEditor)
        {
            // Returns after the menu is shown, so in the editor the menu works but no slot state
            // changes.
            return;
        }
        // 表示中の広告を隠し、メニュー用の広告を表示する
        if (isNowAdfuri)
        {
            isNowAdfuri = false;
            menuAdfuri1 = true;
            AdfurikunUtility.instance.hideCustomSizeAd(ad1);
        }
        if (isNowAdfuri2)
        {
            isNowAdfuri2 = false;
            menuAdfuri2 = true;
            AdfurikunUtility.instance.hideCustomSizeAd(ad2);
        }
        // ad3 is shown only if it is hidden. setAdFuriPanel3 creates it on the first call and
        // reshows it afterwards.
        if (!isNowAdfuri3){
            setAdFuriPanel3(panelObj3);
        }
    }
    //メニューを閉じ、隠していた広告を再表示する
    public void menuClose(){

        SoundManager.Instance.PlayDecisionAudio();// 決定音を再生する
        // ad3 is hidden first, then the slots menuOpen hid are restored. In the editor none of
        // these flags were set, so this only closes the menu.
        if (isNowAdfuri3)
        {
            isNowAdfuri3 = false;
            AdfurikunUtility.instance.hideCustomSizeAd(ad3);
        }

        MenuCanvas.SetActive(false);
        if (menuAdfuri2)
        {
            isNowAdfuri2 = true;
            menuAdfuri2 = false;
            AdfurikunUtility.instance.showCustomSizeAd(ad2);
        }
        if (menuAdfuri1)
        {
            isNowAdfuri = true;
            menuAdfuri1 = false;
            AdfurikunUtility.instance.showCustomSizeAd(ad1);
        }
    }

    public static bool getFirstAdfuri()
    {
        return isFirstAdfuri;
    }

    /// <summary>
    /// Instance accessors over the static flags and slot ids. The setters change only the flag, not
    /// what is on screen, so a caller must hide or show the slot itself to keep the two in step.
    /// </summary>
    public bool getNowAdfuri()
    {
        return isNowAdfuri;
    }
    public bool getNowAdfuri2()
    {
        return isNowAdfuri2;
    }
    public bool getNowAdfuri3()
    {
        return isNowAdfuri3;
    }
    public void setNowAdfuri1(bool isAdfuri1)
    {
        isNowAdfuri = isAdfuri1;
    }
    public void setNowAdfuri2(bool isAdfuri2)
    {
        isNowAdfuri2 = isAdfuri2;
    }
    public void setNowAdfuri3(bool isAdfuri3)
    {
        isNowAdfuri3 = isAdfuri3;
    }
    /// <summary>
    /// Creates slot ad1 once per process over tarObj's screen area and shows it. Later calls only
    /// reshow it when isNowAdfuri says it is hidden. The rect is in screen pixels from the
    /// top-left, computed from tarObj's localPosition and sizeDelta scaled by ratio.
    /// </summary>
    public void setAdFuriPanel(GameObject tarObj)
    {
        // エディター環境だったらここでは広告制御をしない
        if (Application.isEditor)
        {
            return;
        }
        // これは今回の広告設置が初めてなら実行し、
        // そうでないなら前回の流れで、表示する処理を実行させる。
        if (getFirstAdfuri()){
            // 初めてなんだな
            isFirstAdfuri = false;
            // このタイミングで設定できるような変数を設定して
            ad1 = intAdCt;
            // 今回の広告を選別
            intAdCt += 1;

            // 画像サイズで設置し直すための情報を設置
            float top = 0f; // 領域以内に座標の複製時の操作に使われる値
            float left = 0f;
            float w = 0f; // サイズもここで
            float h = 0f;

            // Screen.heightが解像度変動により、数値がばらつくため、高さに対して比率で座標移動させる。
            // 基準となる高さ1136で除算する。
            float ratio = Screen.height / 1136f;
            // On iOS every value is halved after scaling, so the inputs there are half the Android
            // numbers.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                top = Screen.height / 2;
                top = tarObj.transform.localPosition.y * ratio - top;
                top += tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                top /= 2;
                top = -top;
                left = Screen.width / 2;
                left = tarObj.transform.localPosition.x * ratio + left;
                left -= tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
                left /= 2;
                h = tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                w = tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
            }
            else if(Application.platform == RuntimePlatform.Android){
                // Screen.height / 2 and Screen.width / 2 are integer divisions. Example on a
                // 640×1136 screen (ratio 1) with tarObj at (0, -400) and sizeDelta (600, 100): top
                // starts at 568, becomes -(-400 − 568) = 968, then 968 − 50 = 918; left = 320 + 0
                // − 300 = 20; w = 600 and h = 100. The y ≥ 0 branch works out to the same 568 − y
                // − 50.
                top = Screen.height / 2;
                if (tarObj.transform.localPosition.y >= 0)
                {
                    top -= tarObj.transform.localPosition.y * ratio;
                    top -= tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                }
                else
                {
                    top = tarObj.transform.localPosition.y * ratio - top;
                    top = -top;
                    top -= tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio/ 2;
                }
                left = Screen.width / 2;
                left = tarObj.transform.localPosition.x * ratio + left;
                left -= tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;

                h = tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio;
                w = tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio;

            }

            // 正式な場合はisNowAdfuriで操作する。
            if (!Application.isEditor)
            {
                // Marking the slot shown lets moveAfter, fadeInModule and menuOpen hide it later.
                isNowAdfuri = true;
                // これで作成、表示出来るようになるはず・・
                AdfurikunUtility.instance.addTest(left, top, w, h);
            }
        }else if (!Application.isEditor){
            // On later calls the slot is reshown only if hidden, so returning to floor 02
            // repeatedly does not call showCustomSizeAd again while it is up.
            if(!isNowAdfuri){
                isNowAdfuri = true;
                // 初めてじゃないなら、非表示から表示する処理を実行させる。
                AdfurikunUtility.instance.showCustomSizeAd(ad1);
            }
        }
    }

    /// <summary>
    /// Same steps as setAdFuriPanel for slot ad2. The rect always comes from panelObj2, and first
    /// creation is tracked by isFirstAdfuri01.
    /// </summary>
    public void setAdFuriPanel2()
    {
        // エディター環境だったらここでは広告制御をしない
        if (Application.isEditor)
        {
            return;
        }
        // これは今回の広告設置が初めてなら実行し、
        // そうでないなら前回の流れで、表示する処理を実行させる。
        if (isFirstAdfuri01)
        {
            // 初めてなんだな
            isFirstAdfuri01 = false;
            // このタイミングで設定できるような変数を設定して
            ad2 = intAdCt;
            // 今回の広告を選別
            intAdCt += 1;

            // 画像サイズで設置し直すための情報を設置
            float top = 0f; // 領域以内に座標の複製時の操作に使われる値
            float left = 0f;
            float w = 0f; // サイズもここで
            float h = 0f;

            // Screen.heightが解像度変動により、数値がばらつくため、高さに対して比率で座標移動させる。
            // 基準となる高さ1136で除算する。
            float ratio = Screen.height / 1136f;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                top = Screen.height / 2;
                top = panelObj2.transform.localPosition.y * ratio - top;
                top += panelObj2.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                top /= 2;
                top = -top;
                left = Screen.width / 2;
                left = panelObj2.transform.localPosition.x * ratio + left;
                left -= panelObj2.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
                left /= 2;
                h = panelObj2.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                w = panelObj2.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                top = Screen.height / 2;
                if (panelObj2.transform.localPosition.y >= 0)
                {
                    top -= panelObj2.transform.localPosition.y * ratio;
                    top -= panelObj2.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                }
                else
                {
                    top = panelObj2.transform.localPosition.y * ratio - top;
                    top = -top;
                    top -= panelObj2.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                }
                left = Screen.width / 2;
                left = panelObj2.transform.localPosition.x * ratio + left;
                left -= panelObj2.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;

                h = panelObj2.GetComponent<RectTransform>().sizeDelta.y * ratio;
                w = panelObj2.GetComponent<RectTransform>().sizeDelta.x * ratio;
            }

            // 正式な場合はisNowAdfuri2で操作する。
            if (!Application.isEditor)
            {
                isNowAdfuri2 = true;
                // これで作成、表示出来るようになるはず・・
                AdfurikunUtility.instance.addTest(left, top, w, h);
            }
        } else if (!Application.isEditor){
            if(!isNowAdfuri2){
                isNowAdfuri2 = true;
                // 初めてじゃないなら、非表示から表示する処理を実行させる。
                AdfurikunUtility.instance.showCustomSizeAd(ad2);
            }
        }
    }

    public int getAd1(){
        return ad1;
    }
    public int getAd2(){
        return ad2;
    }
    public int getAd3(){
        return ad3;
    }
    /// <summary>
    /// Same steps for slot ad3, called by menuOpen with panelObj3 and tracked by isFirstAdfuri3.
    /// </summary>
    public void setAdFuriPanel3(GameObject tarObj)
    {
        // エディター環境だったらここでは広告制御をしない
        if (Application.isEditor)
        {
            return;
        }
        // これは今回の広告設置が初めてなら実行し、
        // そうでないなら前回の流れで、表示する処理を実行させる。
        if (isFirstAdfuri3)
        {
            // 初めてなんだな
            isFirstAdfuri3 = false;
            // このタイミングで設定できるような変数を設定して
            ad3 = intAdCt;
            // 今回の広告を選別
            intAdCt += 1;

            // 画像サイズで設置し直すための情報を設置
            float top = 0f; // 領域以内に座標の複製時の操作に使われる値
            float left = 0f;
            float w = 0f; // サイズもここで
            float h = 0f;

            // Screen.heightが解像度変動により、数値がばらつくため、高さに対して比率で座標移動させる。
            // 基準となる高さ1136で除算する。
            float ratio = Screen.height / 1136f;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                top = Screen.height / 2;
                top = tarObj.transform.localPosition.y * ratio - top;
                top += tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                top /= 2;
                top = -top;
                left = Screen.width / 2;
                left = tarObj.transform.localPosition.x * ratio + left;
                left -= tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
                left /= 2;
                h = tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                w = tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                top = Screen.height / 2;
                if (tarObj.transform.localPosition.y >= 0)
                {
                    top -= tarObj.transform.localPosition.y * ratio;
                    top -= tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                }
                else
                {
                    top = tarObj.transform.localPosition.y * ratio - top;
                    top = -top;
                    top -= tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio / 2;
                }
                left = Screen.width / 2;
                left = tarObj.transform.localPosition.x * ratio + left;
                left -= tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio / 2;

                h = tarObj.GetComponent<RectTransform>().sizeDelta.y * ratio;
                w = tarObj.GetComponent<RectTransform>().sizeDelta.x * ratio;
            }

            // 正式な場合はisNowAdfuri3で操作する。
            if (!Application.isEditor)
            {
                isNowAdfuri3 = true;
                // これで作成、表示出来るようになるはず・・
                AdfurikunUtility.instance.addTest(left, top, w, h);
            }
        }else if (!Application.isEditor){
            if(!isNowAdfuri3){
                isNowAdfuri3 = true;
                // 初めてじゃないなら、非表示から表示する処理を実行させる。
                AdfurikunUtility.instance.showCustomSizeAd(ad3);
            }
        }
    }

    //ボタン押したときに発生する関数
    public void turnL()
    {

        // Ignored while a slide or fade is running. isMove stays false until setAfterMove runs at
        // the end of the 0.3 s slide.
        if (isMove){// 動作中かどうか

            isMove = false;
            SoundManager.Instance.PlayMoveAudio();
            if (isNextStage){
                // On floors 04/05 both turn buttons just swap the two floor panels, tracked by
                // isFloor04, instead of stepping roomNum.
                if (isFloor04){
                    nowRoomObj = FloorPanel04;
                    nextRoomObj = FloorPanel05;
                    isFloor04 = false;
                }else{
                    nowRoomObj = FloorPanel05;
                    nextRoomObj = FloorPanel04;
                    isFloor04 = true;
                }
            } else {
                // Wraps to the last room: with four room objects, roomNum 0 becomes 3. tmpCt keeps
                // the old index as the panel to slide out.
                int tmpCt = roomNum;
                //roombjectにマイナスが当たると終端に再度代入しなおす
                if (roomNum == 0)
                {
                    //配列の終端の番号を入力
                    roomNum = roomObjects.Length - 1;
                }
                else
                {
                    roomNum--;
                }
                //現在表示されているオブジェクトの代入
                nowRoomObj = roomObjects[tmpCt];
                //次に表示されるオブジェクトを代入
                nextRoomObj = roomObjects[roomNum];
            }

            // The incoming panel is activated and parked at local x -604 on the left before both
            // tweens start.
            nextRoomObj.SetActive(true);
            nextRoomObj.transform.localPosition = new Vector3(-604, 0, 0);
            //DOTweenを使用する
            //アニメーション
            nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(906f, 0.3f)
                .OnComplete(() => {
                    //移動が完了したら
                    setAfterMove();

                });

            // The incoming panel reaches world x 0 in 0.2 s, before the outgoing one reaches local
            // x 906 at 0.3 s.
            nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f);

            //ボタンについての演出
            turnLBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f,0.18f,0), 0.1f)
                .OnComplete(() => {



                    // After the button has grown to 0.18 for 0.1 s, moveAfter shrinks it back and
                    // updates ad1 for the room just entered.
                    moveAfter(turnLBtn,nextRoomObj);

                });
        }
    }


    //動作完了時の関数
    private void setAfterMove()
    {
        // turnL and turnR both end here, so nowRoomObj must still hold the panel that slid out
        // when the tween completes.
        isMove = true;
        nowRoomObj.SetActive(false);

    }

    public void turnR()
    {
        if (isMove){

            isMove = false;

            //SE
            SoundManager.Instance.PlayMoveAudio();

            if(isNextStage){

                if (isFloor04){
                    nowRoomObj = FloorPanel04;
                    nextRoomObj = FloorPanel05;
                    //パネル移動の際に広告を非表示にする
                    if (!Application.isEditor){
                        isNowAdfuri = false;
                        Resources.UnloadUnusedAssets();
                        AdfurikunUtility.instance.hideCustomSizeAd(ad1);
                    }
                    isFloor04 = false;
                }else{
                    nowRoomObj = FloorPanel05;
                    nextRoomObj = FloorPanel04;
                    isFloor04 = true;
                }
            } else {
                int tmpCt = roomNum;
                //roombjectの終端を越えると先頭に再度代入しなおす
                if (roomNum == roomObjects.Length - 1)
                {
                    //配列の先頭の番号を入力
                    roomNum = 0;
                }
                else
                {
                    roomNum++;
                }
                //現在表示されているオブジェクトの代入
                nowRoomObj = roomObjects[tmpCt];
                //次に表示されるオブジェクトを代入
                nextRoomObj = roomObjects[roomNum];
            }

            nextRoomObj.SetActive(true);
            // Mirror of turnL: the new panel enters from x 604 on the right while the old one
            // leaves toward -906.
            nextRoomObj.transform.localPosition = new Vector3(604, 0, 0);
            //アニメーション
            nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(-906f, 0.3f)
                .OnComplete(() => {
                    //移動が完了したら
                    setAfterMove();
                });



            nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f);
            turnRBtn.GetComponent<RectTransform>().DOScale(
                new Vector3(0.18f, 0.18f, 0), 0.1f)
                .OnComplete(() => {
                    moveAfter(turnRBtn, nextRoomObj);

                });

        }
    }

    //移動して縮小の演出をする
    private void moveAfter(GameObject tarBtn, GameObject tarRoomObj)
    {
        // Runs 0.1 s into the turn. The ad decision uses the GameObject name, so renaming
        // FloorPanel02 in the scene stops ad1 from appearing there.
        tarBtn.GetComponent<RectTransform>().DOScale(
                new Vector3(0.16f, 0.16f, 0), 0.1f);

        //02のフロアに移動した際の処理
        //ここでフロアの02を判定したら広告表示
        if (tarRoomObj.name == "FloorPanel02")
        {
            setAdFuriPanel(panelObj);
        }
        else
        {
            //それ以外のフロアでは広告を非表示にする

            if (!Application.isEditor)
            {
                isNowAdfuri = false;

                Resources.UnloadUnusedAssets();
                AdfurikunUtility.instance.hideCustomSizeAd(ad1);
            }
        }
    }

    //ズームダウンを押したらズームボタンを押した前の状態に引き戻す
    public void zoomDown()
    {

        // zoomDown leaves isMove set, so the isMove check inside fadeOutPanel passes and the fade
        // starts in the same call.
        if (isMove){
            SoundManager.Instance.PlayMoveAudio();
            zoomDBtn.GetComponent<RectTransform>().DOScale(
                new Vector3(0.18f, 0.18f, 0), 0.1f)
                .OnComplete(() => {
                    zoomDBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.16f, 0.16f, 0), 0.1f);
                });

            //ステートごとに切り替え先も識別子も情報格納も変更する
            switch (nowZoomState)
            {
                // Each case fades out the panel stored for the current depth and passes that depth
                // as zmNum; setFadeOutConf then sets the state one level up. In the NORMAL state
                // no case matches, so only the sound and the button pulse happen.
                case zoomState.ZOOM1:


                    nowZoomState = zoomState.NORMAL;

                    //一個下がる実行フェード処理
                    fadeOutPanel(fadeInObj01,1);

                    break;
                case zoomState.ZOOM2:


                    nowZoomState = zoomState.ZOOM1;


                    //一個下がる実行フェード処理
                    fadeOutPanel(fadeInObj02, 2);

                    break;
                case zoomState.ZOOM3:

                    fadeOutPanel(fadeInObj03, 3);
                    nowZoomState = zoomState.ZOOM2;
                    break;

            }

        }
    }
    //フェードアウト進行
    //zmNumはスイッチで使用
    public void fadeOutPanel(GameObject tarObj, int zmNum)
    {
        // Locks input until setFadeOutConf runs. Leaving depth 1 also hides ad2, so the TV slot
        // does not stay over the room view.
        if (isMove)
        {

            isMove = false;

            if (zmNum == 1)
            {
                if (!Application.isEditor)
                {
                    if (isNowAdfuri2)
                    {

                        isNowAdfuri2 = false;
                        // フェード達で表示するので非表示する。
                        AdfurikunUtility.instance.hideCustomSizeAd(ad2);
                        Resources.UnloadUnusedAssets();

                    }
                }
            }

            //ポジションを位置判定指定できるようにしておく
            tarObj.transform.localPosition = new Vector3(0, 0, 0);
            // The panel is re-centred and faded to alpha 0 over 0.6 s. It stays active and is only
            // made non-interactive afterwards.
            tarObj.GetComponent<CanvasGroup>().DOFade(0, 0.6f)
                .OnComplete(() => {
                    //フェードアウトオブジェクトの機能をリセット
                    setFadeOutConf(tarObj, zmNum);
                });

        }
    }

    /// <summary>
    /// Finishes a fade-out. zmNum 1 to 3 step back from that depth, 4 leaves floor 4 for room 1,
    /// and 5 is the battery step that fades in the next panel at once.
    /// </summary>
    private void setFadeOutConf(GameObject tarObj, int zmNum){
        //ボタンの機能をoffにする
        tarObj.GetComponent<CanvasGroup>().interactable = false;
        // With interactable and blocksRaycasts off, the faded panel no longer catches taps meant
        // for the view beneath. isMove is then reopened before the switch, so case 5 can start its
        // follow-up fade straight away.
        tarObj.GetComponent<CanvasGroup>().blocksRaycasts = false;
        //ボタンの機能をonにする
        isMove = true;
        //zmNumで動作を判定
        switch (zmNum)
        {

                //ズームアウトの場合

            case 1:
                // Back in the room view, ad1 is reshown only if the last panel turned to is
                // FloorPanel02, matching moveAfter. Before any turn nextRoomObj is null and no
                // slot is shown.
                isZoomUp = false;
                nowZoomState = zoomState.NORMAL;
                //現在の位置が02のフロアの場合
                if(!Application.isEditor && nextRoomObj != null){
                    if(nextRoomObj.name == "FloorPanel02"){

                        isNowAdfuri = true;
                        Resources.UnloadUnusedAssets();
                        AdfurikunUtility.instance.showCustomSizeAd(ad1);
                    }
                }
                break;
                //ズームアップの場合でボタンを切り替える場合

            case 2:
                // Back at depth 1. fadeInModule hid ad2 when a non-TV panel came in, so returning
                // to R02_TV00 shows it again.
                isZoomUp = true;
                nowZoomState = zoomState.ZOOM1;

                if(fadeInObj01.name == "R02_TV00"){
                    setAdFuriPanel2();
                }
                break;
            case 3:
                isZoomUp = true;
                nowZoomState = zoomState.ZOOM2;
                break;
            case 4:
                // Leaving floor 4: R04PushLadder has already reactivated room 1. Both floor flags
                // are cleared so turns step roomNum again, and the panel stored at depth 1 is
                // hidden through its CanvasGroup.
                isZoomUp = false;
                //nowZoomState ステートを 0の状態に
                nowZoomState = zoomState.NORMAL;
                //次のステージの判定を解除
                isNextStage = false;
                isFloor04 = false;
                //表示していた画像を元に戻す
                fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj01.GetComponent<CanvasGroup>().alpha = 0.0f;


                break;
            case 5:
                // Battery step: the depth-2 panel is hidden at once, and the game screen
                // floor01Zoom03[0] replaces the depth-1 panel through code 6. This works because
                // isMove was reopened above.
                nowZoomState = zoomState.ZOOM1;
                fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj02.GetComponent<CanvasGroup>().alpha = 0.0f;

                fadeInModule(floor01Zoom03[0], 6);
                break;
        }

        //ズームアップしたかどうかでボタンの活性非活性を切り替える
        visibleBtn();
    }

    /// <summary>
    /// Fades tarObj in and hands off to setFadeInConf with fadeNum, which gives the fade its
    /// meaning: 1 to 3 are zoom depths, 4 is floor 4, 6 and 7 are in-place swaps, 11 is the
    /// fireworks result, and the rest are steps of timed animation chains. Input is locked and
    /// navigation buttons hidden here; the chain codes do not call visibleBtn, so the buttons
    /// return only when a later step does.
    /// </summary>
    public void fadeInModule(GameObject tarObj, int fadeNum)
    {

        if (isMove){
            isMove = false;
            //01ー04の際のadfuri広告非表示

            if (!Application.isEditor)
            {
                // Every fade-in except the TV view hides ad2, and every fade-in hides ad1. The TV
                // view gets ad2 back in setFadeInConf.
                if (tarObj.name != "R02_TV00")
                {
                    if (isNowAdfuri2)
                    {

                        isNowAdfuri2 = false;
                        // フェード達で表示するので非表示する。
                        AdfurikunUtility.instance.hideCustomSizeAd(ad2);
                    }
                }
                if (isNowAdfuri)
                {

                    isNowAdfuri = false;
                    // フェード達で表示するので非表示する。
                    AdfurikunUtility.instance.hideCustomSizeAd(ad1);
                }
            }

            //ボタンを非表示にする
            inVisibleBtn();

            tarObj.transform.localPosition = new Vector3(0, 0, 0);
            tarObj.GetComponent<CanvasGroup>().DOFade(1, 0.6f)
                .OnComplete(() => {
                    //フェードインの終了時にボタンの機能を有効にする
                    setFadeInConf(tarObj, fadeNum);
                });

        }
    }

    //fadeInオブジェクトの機能を変更する
    private void setFadeInConf(GameObject tarObj, int zmNum)
    {
        // Makes the new panel tappable and reopens input before the switch, so delayed chain
        // methods can start their own fadeInModule.
        tarObj.GetComponent<CanvasGroup>().interactable = true;
        tarObj.GetComponent<CanvasGroup>().blocksRaycasts = true;
        isMove = true;

        // もし、フェードインをした画像名がR02_TV00だった場合、パネル設置関数（02)を実行する。
        if (tarObj.name == "R02_TV00") {
            // Whatever code brought it in, a finished fade into the TV view shows ad2.
            setAdFuriPanel2();
        }

        Debug.Log("tarObj:"+tarObj.name+" zmNum:"+zmNum);
        //zmNumで動作を判定
        switch (zmNum)
        {
            // Codes 1 to 3 are plain zooms to that depth. The panel is stored so zoomDown can fade
            // it out later.
            case 1:
                isZoomUp = true;
                fadeInObj01 = tarObj;
                nowZoomState = zoomState.ZOOM1;
                visibleBtn();
                break;
            case 2:
                isZoomUp = true;
                fadeInObj02 = tarObj;
                nowZoomState = zoomState.ZOOM2;
                visibleBtn();
                break;
            case 3:
                isZoomUp = true;
                fadeInObj03 = tarObj;
                nowZoomState = zoomState.ZOOM3;
                visibleBtn();
                break;
            // Floor 4 arrival from R01PushLadder: room 1 is deactivated and the panel stored at
            // depth 1 is hidden. FloorPanel04 is stored as fadeInObj01 while the state returns to
            // NORMAL with turn buttons, so turns now swap floors 04 and 05.
            case 4:
                roomObjects[1].SetActive(false);
                fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj01.GetComponent<CanvasGroup>().alpha = 0.0f;

                fadeInObj01 = tarObj;

                isZoomUp = false;
                //nowZoomState ステートを 0の状態に
                nowZoomState = zoomState.NORMAL;

                visibleBtn();
                break;
            // In-place swap at depth 1: the old panel is hidden at once and the new one takes its
            // slot, with nowZoomState unchanged. Puzzles use it to replace an unsolved view with
            // the solved one; for example, R00_Go_Well01 swaps in floor00Zoom01[3], and zoomDown
            // then fades out the new panel.
            case 6:
                //表示中のパネルを入れ替える
                fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj01.GetComponent<CanvasGroup>().alpha = 0.0f;

                fadeInObj01 = tarObj;

                isZoomUp = true;
                //nowZoomState ステートは変更無い

                visibleBtn();
                break;

            // Same swap at depth 2, using fadeInObj02.
            case 7:
                fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj02.GetComponent<CanvasGroup>().alpha = 0.0f;

                fadeInObj02 = tarObj;

                isZoomUp = true;
                visibleBtn();
                break;
            // Codes 8 to 10 and 12 to 24 only schedule the next step by method name after the
            // given delay. Invoke resolves the name at run time, so renaming one of those methods
            // breaks its chain without a compile error.
            case 8:
                Invoke("NextFadeWell",1f);
                break;
            case 9:
                Invoke("getBucket02", 1f);
                break;
            case 10:
                Invoke("goFireWorks", 1.8f);
                break;
            // Fireworks result: it replaces the level-1 panel and hides both fireworks movie frames
            // and their black panel.
            case 11:
                //フェードインオブジェクトの機能をここでなくす
                fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
                fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fadeInObj01.GetComponent<CanvasGroup>().alpha = 0.0f;
                fadeInObj01 = tarObj;
                isZoomUp = true;
                visibleBtn();

                Movie_Fireworks00.SetActive(false);
                Movie_Fireworks01.SetActive(false);
                BlackPanel_Fireworks.SetActive(false);
                break;
            case 12:
                Invoke("GetRedKey",2f);
                break;
            case 13:
                Invoke("movieTv01",1.4f);
                break;
            case 14:
                Invoke("movieBackGame",1.8f);
                break;
            case 15:
                Invoke("movieBlackBoard01",1.6f);
                break;
            case 16:
                Invoke("movieBackBinder",1.8f);
                break;
            case 17:
                Invoke("escapeGame",1.2f);
                break;
            // Bottle chain: movieOpenBottle00 fades Movie_Bottle00 in with code 18,
            // movieOpenBottle01 follows 1.2 s later with code 19, and openBottle runs 1.2 s after
            // that.
            case 18:
                Invoke("movieOpenBottle01",1.2f);
                break;
            case 19:
                Invoke("openBottle",1.2f);
                break;
            case 20:
                Invoke("movieBlackKey",1.2f);
                break;
            case 21:
                Invoke("R02_Go_TVRight00_01",1.2f);
                break;
            case 22:
                Invoke("Movie_Fireworks",1.2f);
                break;
            case 23:
                Invoke("movieFireNote01",1.2f);
                break;
            case 24:
                Invoke("movieFireNote02",1.2f);
                break;
        }
    }




    //配列の中身が正解パターンと同一かどうかを判定出来る関数
    //if分を節約するために作成
    private bool checkArrayNum(int[] checkTarArray, int[] checkAnsArray)
    {
        // Walks the whole target array without stopping at the first mismatch and reads
        // checkAnsArray at the same index, so the answer array must be at least as long. Example:
        // intSofaCt {1,2,0,3} against {1,2,0,3} gives true, and {1,2,0,2} gives false.
        int cnt = 0;
        bool isAns = true;
        foreach (int i in checkTarArray)
        {
            if (i != checkAnsArray[cnt])
            {
                isAns = false;
            }
            cnt++;
        }
        return isAns;
    }

    //####################
    //BOOL値の真偽を判定
    //####################

    //PlayerPrefs.GetIntの値が1ならtrue　それ以外ならfalse
    private bool getBoolCheck(string strBoolName)
    {
        // Only a stored 1 counts as true; a missing key reads as 0.
        if (PlayerPrefs.GetInt(strBoolName) == 1) 
        {
            return true;
        }
        return false;
    }
    //BOOL値を使用できるようデータを格納する際にBOOL値を比較してKEY名で値を保存する
    private void setBoolCheck(string strBoolName, bool isTar)
    {

        if (isTar)
        {
            PlayerPrefs.SetInt(strBoolName, 1);
        }
        else
        {
            PlayerPrefs.SetInt(strBoolName, 0);

        }

        // Saves after every write, so each flag is on disk as soon as it is set.
        PlayerPrefs.Save();
    }


    // 所持アイテムとして格納
    private void getItem(string strItemName)
    {
        // Sets the saved flag first, then adds the item to itemManager's list and plays the pickup
        // sound.
        setBoolCheck(strItemName, true);

        itemManager.setItemList(strItemName);
        SoundManager.Instance.PlayGetItemAudio();

    }
    //元から格納されていたアイテムボタンを削除する
    private void delItem(string strItemName){
        // Removes the item from the list only. Its Item_ flag stays 1, so saveLoad keeps the
        // pickup hidden, and tests such as the duck check in R00_Check_Bucket02 still pass after
        // the item is used.
        itemManager.delItemList(strItemName);
    }

    //nextStageが真ならフロアによって項目が違うため判定する
    private GameObject getZoom0Panel(int zoomNum)
    {
        // Depth-1 panel lookup. On the upper floors isFloor04 chooses between the floor04 and
        // floor05 arrays; otherwise roomNum 0 to 3 picks the floor00 to floor03 array, and zoomNum
        // indexes it directly.
        GameObject retObj = null;

        if (isNextStage)
        {
            if (isFloor04)
            {
                //04F
                retObj = floor04Zoom00[zoomNum];
            }
            else
            {
                //05F
                retObj = floor05Zoom00[zoomNum];
            }
        }
        else
        {
            switch (roomNum)
            {
                case 0:
                    retObj = floor00Zoom00[zoomNum];
                    break;
                case 1:
                    retObj = floor01Zoom00[zoomNum];
                    break;
                case 2:
                    retObj = floor02Zoom00[zoomNum];
                    break;
                case 3:
                    retObj = floor03Zoom00[zoomNum];
                    break;
            }
        }

        return retObj;
    }
    private GameObject getZoom1Panel(int zoomNum)
    {
        // Same selection for depth-2 panels, from the Zoom01 arrays.
        GameObject retObj = null;
        if (isNextStage)
        {
            if (isFloor04)
            {
                //04F
                retObj = floor04Zoom01[zoomNum];
            }
            else
            {
                //05F
                retObj = floor05Zoom01[zoomNum];
            }
        }
        else
        {
            switch (roomNum)
            {
                case 0:
                    retObj = floor00Zoom01[zoomNum];
                    break;
                case 1:
                    retObj = floor01Zoom01[zoomNum];
                    break;
                case 2:
                    retObj = floor02Zoom01[zoomNum];
                    break;
                case 3:
                    retObj = floor03Zoom01[zoomNum];
                    break;
            }
        }
        return retObj;
    }

    //ズームボタンに設置するメソッド
    public void pushZoom00Btn(int zoomNum)
    {
        // A room button zooms to depth 1 and a depth-1 button to depth 2, each picking the panel
        // for the current room or floor.
        fadeInModule(getZoom0Panel(zoomNum), 1);
    }

    public void pushZoom01Btn(int zoomNum)
    {
        fadeInModule(getZoom1Panel(zoomNum), 2);
    }
    public void R01PushLadder()
    {
        // The floor flags are set before the fade, so that once setFadeInConf case 4 restores the
        // room view, turns swap floors 04 and 05.
        isNextStage = true;
        isFloor04 = true;
        fadeInModule(FloorPanel04, 4);
    }

    public void R04PushLadder()
    {
        // Room 1 is reactivated before FloorPanel04 fades out, so it is visible underneath.
        // setFadeOutConf case 4 then clears the floor flags; roomNum is not changed.
        roomObjects[1].SetActive(true);
        fadeOutPanel(FloorPanel04, 4);
    }

    //00-01 手押し式ポンプ取得
    public void R00_Get_Bar_00()
    {
        // Guarded by its flag, so a second tap does nothing; the pickup sets hint 1.
        if(!getBoolCheck("Item_Bar_00")){
            getItem("Item_Bar_00");
            hintManager.setHintCt(1);
            Get_Bar_00.SetActive(false);
        }
    }

    //#0A-00 Zoom03配置オブジェクト

    //00-03用 ボタンを押しイメージを変更し、パターンを確認する関数
    public void R02_Btn_Triangle(int btnNum){

        // Each press toggles one triangle and then the whole state is compared. From all zeros,
        // pressing buttons 0, 3 and 4 once each gives {1,0,0,1,1} and solves it, and a second
        // press on a button undoes it. Once GA_KeyHolder is set, further presses are ignored.
        if (!getBoolCheck("GA_KeyHolder"))
        {
            SoundManager.Instance.PlayPushButtonAudio();

            intTriangleCt[btnNum] = countTriangle(btnNum, intTriangleCt[btnNum]);

            if (checkArrayNum(intTriangleCt, intTriangleAnsCt))
            {
                setBoolCheck("GA_KeyHolder", true);

                // Zoom-down stays hidden during the delayed sequence: delaySound1 runs at 0.6 s,
                // then GA_KeyHolder 0.8 s later swaps in floor02Zoom02[1] at depth 2 through code
                // 7, whose visibleBtn restores the buttons.
                zoomDBtn.SetActive(false);
                Invoke("delaySound1",0.6f);
            }
        }
    }
    private void delaySound1(){
        SoundManager.Instance.PlayCoverOpenAudio();
        //イベントを挿入
        Invoke("GA_KeyHolder", 0.8f);

    }

    // 三角ボタンを押したらカウントを進めてイメージを変更する関数
    private int countTriangle(int btnNum , int tarCt){
        // Flips between 0 and 1 and shows Sprite_Triangle at the new value, at native size.
        tarCt++;//1を超えたら0に戻す
        if(tarCt > 1){
            tarCt = 0;
        }

        Image_Triangle[btnNum].GetComponent<Image>().sprite = Sprite_Triangle[tarCt];
        Image_Triangle[btnNum].GetComponent<Image>().SetNativeSize();

        return tarCt;
    }

    private void GA_KeyHolder()
    {
        fadeInModule(floor02Zoom02[1], 7);
    }
    //GA_KeyHolderが解けているかどうかで表示するパネルを切り替える
    public void R02_Go_TVLeft00()
    {
        if (getBoolCheck("GA_KeyHolder"))
        {
            fadeInModule(floor02Zoom02[1], 2);
        }
        else
        {
            pushZoom01Btn(2);
        }
    }

    //キーホルダー00-05 
    public void R02_Get_KeyHolder_00()
    {
        if (!getBoolCheck("Item_KeyHolder_00"))
        {
            getItem("Item_KeyHolder_00");
            // Hint 4 needs the bar, lever and bottle flags. Those flags stay 1 after the items are
            // used, so having picked them up is enough.
            if (getBoolCheck("Item_Bar_00") && getBoolCheck("Item_Lever_00") && getBoolCheck("Item_Bottle_00"))
            {
                hintManager.setHintCt(4);
            }
            Get_KeyHolder_00.SetActive(false);
        }
    }

    //00-08 ポンプを持って井戸を見るときに使われるイベント要素
    public void R00_Go_Well01()
    {
        //00-01のアイテムは"Item_Bar_00"を選択すること
        if (itemManager.getSelectItemName() == "Item_Bar_00")
        {
            // Needs the bar selected. The bar is consumed, GA_GoWell01 is saved and the pump view
            // is swapped in place at depth 1.
            SoundManager.Instance.PlayBar();
            delItem("Item_Bar_00");
            setBoolCheck("GA_GoWell01", true);

            fadeInModule(floor00Zoom01[3], 6);
        }
    }
    // ポンプを設置済みなら設置後の井戸を表示する
    public void R00_Go_Well()
    {
        if (getBoolCheck("GA_GoWell01"))
        {
            fadeInModule(floor00Zoom01[3], 1);
        }
        else
        {
            pushZoom00Btn(3);
        }
    }
    //00-03
    public void R00_Get_Lever_00()
    {
        if (!getBoolCheck("Item_Lever_00"))
        {
            getItem("Item_Lever_00");
            hintManager.setHintCt(2);
            Get_Lever_00.SetActive(false);
            Get_Lever_00Obj.SetActive(false);
        }
    }
    // Item_Lever_00 を使用したらレバーオブジェクトをアクティブにする処理
    public void R03_Set_Lever_00()
    {
        // Places the lever once, when it is selected. saveLoad restores the same three objects
        // from Set_Item_Lever_00.
        if(!getBoolCheck("Set_Item_Lever_00")){
            if (itemManager.getSelectItemName() == "Item_Lever_00")
            {
                SoundManager.Instance.PlayOpenPetriDishAudio();
                setBoolCheck("Set_Item_Lever_00", true);
                delItem("Item_Lever_00");
                Set_Lever_00.SetActive(true);
                Btn_Left_Lever.SetActive(true);
                Btn_Right_Lever.SetActive(true);

            }
        }

    }
    // ボタンを押してレバーのスプライトを切り替える パターンが合ったらif文 = trueになる
    public void R03_Btn_LeverRL(int btnNum)
    {
        // btnNum, 0 or 1, is both the sprite index and the symbol checked against btnRLPatarn.
        if (getBoolCheck("Set_Item_Lever_00"))
        {
            SoundManager.Instance.PlayPushButtonAudio();
            Set_Lever_00.GetComponent<Image>().sprite = RL_Lever_Sprite[btnNum];
            Set_Lever_00.GetComponent<Image>().SetNativeSize();

            if (checkRLPatarn(btnNum))
            {
                SoundManager.Instance.PlayCoverOpenAudio();
                setBoolCheck("GA_R03_Pipe00_01",true);
                Invoke("R03_Go_Pipe00_01", 1f);

            }
        }
    }

    //押したボタンがbtnRLPatarnの順番通りかを判定する関数
    private bool checkRLPatarn(int intPatarn){
        //引数に対しての代入先配列の判定をしてIsRLPatarnに代入
        if (btnRLPatarn [btnRLCount] != intPatarn)
        {
            // A mismatch clears the flag but the round continues. Example after a reset: presses
            // 1,0,1,0,0 match {1,0,1,0,0}, and the fifth returns true at count 4. Presses 1,1,…
            // fail at the second and still take three more presses before the count wraps to 0 and
            // the flag resets.
            isRLPatarn = false;
        }
        //最後のボタンでかつisRLPatarnがTrue
        if (btnRLCount == btnRLPatarn.Length - 1 && isRLPatarn)
        {
            return true;
        }

        btnRLCount++;

        if (btnRLCount > btnRLPatarn.Length - 1)
        {
            btnRLCount = 0;
            isRLPatarn = true;

        }
        return false;
    }

    private void R03_Go_Pipe00_01()
    {
        fadeInModule(floor03Zoom01[1], 6);

    }

    public void R03_Go_Pipe00()
    {
        //解けていれば解いた後のパネルを表示し、そうでなければ判定をリセットする
        if (getBoolCheck("GA_R03_Pipe00_01"))
        {
            fadeInModule(floor03Zoom01[1], 1);
        }
        else{
            // Opening the unsolved pipe resets the sequence and the lever sprite, so each visit
            // starts a fresh round.
            isRLPatarn = true;
            btnRLCount = 0;
            Set_Lever_00.GetComponent<Image>().sprite = RL_Lever_Sprite[0];
            pushZoom00Btn(2);
        }

    }

    //00-04 水薬取得
    public void R03_Get_Bottle_00()
    {
        if(!getBoolCheck("Item_Bottle_00")){
            
            // Hint cascade: 3 for the bottle, 4 if the key holder was also taken, and 5 if its
            // dials were already solved.
            getItem("Item_Bottle_00");
            hintManager.setHintCt(3);

            if (getBoolCheck("Item_KeyHolder_00"))
            {
                hintManager.setHintCt(4);
                if (getBoolCheck("checkKeyHolder"))
                {
                    hintManager.setHintCt(5);
                }
            }

            Get_Bottle_00.SetActive(false);
        }

    }

    //0A-00 
    public void Btn_KeyHolder(int btnNum){

        // Two dials, each advanced by one per press. {8,5} means dial 0 pressed 8 times and dial 1
        // five times from 0, plus any multiple of 10.
        if (!getBoolCheck("checkKeyHolder"))
        {
            SoundManager.Instance.PlayPushButtonAudio();
            intKeyHCt[btnNum] = countAlphaBtn(btnNum, intKeyHCt[btnNum]);

            if (checkArrayNum(intKeyHCt, intKeyHAnsCt))
            {
                setBoolCheck("checkKeyHolder",true);

                SoundManager.Instance.PlayCoverOpenAudio();
                // Navigation stays hidden until changeKeyHolder runs 1.2 s later and calls
                // visibleBtn.
                inVisibleBtn();
                Invoke("changeKeyHolder", 1.2f);
            }
        }


    }


    // ボタンを押したらカウントを進めてイメージを変更する関数
    private int countAlphaBtn(int btnNum, int tarCt)
    {
        // Counts 0 to 9 and wraps 9 back to 0. Sp_Btn_Num needs at least 10 sprites, and the drum
        // and cabinet dials share it.
        tarCt++;//9を超えたら0に戻す
        if (tarCt > 9)
        {
            tarCt = 0;
        }

        Btn_KeyHolderObj[btnNum].GetComponent<Image>().sprite = Sp_Btn_Num[tarCt];
        Btn_KeyHolderObj[btnNum].GetComponent<Image>().SetNativeSize();

        return tarCt;
    }
    //所持アイテムを入れ替えて再度所持アイテム欄を見えるようにする
    private void changeKeyHolder()
    {
        // Swaps Item_KeyHolder_00 for Item_KeyHolder_01 and reopens the item panel on the new
        // item. Hint 5 needs the bar, lever and bottle flags.
        itemManager.closeItemPanel();

        if (getBoolCheck("Item_Bar_00") && getBoolCheck("Item_Lever_00") && getBoolCheck("Item_Bottle_00"))
        {
            hintManager.setHintCt(5);
        }
        delItem("Item_KeyHolder_00");
        getItem("Item_KeyHolder_01");
        visibleBtn();
        itemManager.visibleItemPanel("Item_KeyHolder_01");

    }
    //0A-06のイベント
    public void tapBottle()
    {
        //キーホルダーアイテムが選択中かどうかの判定
        if (itemManager.getSelectItemName() == "Item_KeyHolder_01")
        {
            // tapBottle and tapKeyHolder start the same movie, so the two items combine whichever
            // one is selected when the other is tapped.
            movieOpenBottle00();

        }
    }

    //0A-07のイベント
    public void tapKeyHolder()
    {
        //ボトルアイテムが選択中かどうかの判定
        if (itemManager.getSelectItemName() == "Item_Bottle_00")
        {
            movieOpenBottle00();

        }
    }

    //Movie_Bottle00を動画として使用する関数
    private void movieOpenBottle00()
    {
        // BackPanel sits behind the movie frames until openBottle hides it.
        itemManager.closeItemPanel();
        BackPanel.SetActive(true);
        fadeInModule(Movie_Bottle00, 18);

    }
    //栓をねじって開けるところ
    private void movieOpenBottle01()
    {
        SoundManager.Instance.PlayOpenCork();
        fadeInModule(Movie_Bottle01, 19);
    }
    //栓を開けたら　表示と消去を促す
    private void openBottle()
    {
        // Both items are consumed and both frames deactivated, then the battery is given and shown
        // in the item panel.
        delItem("Item_Bottle_00");
        delItem("Item_KeyHolder_01");

        Movie_Bottle00.SetActive(false);
        Movie_Bottle01.SetActive(false);

        getItem("Item_Battery_00");

        hintManager.setHintCt(6);
        //現在の動画を無効化
        BackPanel.SetActive(false);
        visibleBtn();
        itemManager.visibleItemPanel("Item_Battery_00");

    }



    //パネルゲームに遷移する時の判定で使用する
    public void R01_Game(){
        // A solved game wins over a placed battery, which wins over the plain zoom. The first two
        // open depth 1 directly.
        if(getBoolCheck("R01_Game00_04")){
            fadeInModule(floor01Zoom04[0], 1);
        }else if (getBoolCheck("Set_Battery_00")){
            fadeInModule(floor01Zoom03[0], 1);
        }else{
            pushZoom00Btn(0);
        }
    }

    //01-01で使用する パネルゲームのズーム演出
    public void R01_Game00_01(){
        fadeInModule(floor01Zoom01[0], 2);
    }
    //01-02で使用する パネルを見えるようにする演出
    public void R01_Game00_02(){
        fadeInModule(floor01Zoom02[0], 3);
    }
    //01ー02のバッテリーがある場合のパネルゲーム01ー03
    public void R01_Set_Battery(){
        // Battery chain: after 1 s the zoom-down runs through fadeOutPanel code 5, whose
        // setFadeOutConf swaps in the powered game screen. The cursor starts blinking now, and
        // saveLoad restarts it on reload.
        if (itemManager.getSelectItemName() == "Item_Battery_00")
        {
            delItem("Item_Battery_00");
            SoundManager.Instance.PlaySwitchOn();
            Set_Battery_00.SetActive(true);
            setBoolCheck("Set_Battery_00",true);
            inVisibleBtn();
            Invoke("R01_Back_Game00_01",1f);
            GameText.GetComponent<CanvasGroup>().DOFade(0.0f, 0.6f).
                SetLoops(-1, LoopType.Yoyo);
        }
    }

    //バッテリーを入れた後の更新に使う
    private void R01_Back_Game00_01()
    {
        //ズームダウンの実装
        fadeOutPanel(floor01Zoom02[0], 5);
    }

    //01-03 R01_GameButton パネルゲームに使う機能 btnNumに入っているのは押されたボタンの番号
    public void R01_BtnGameButton(int btnNum)
    {

        // Ignored once solved, and while a failed round is resetting.
        if (!getBoolCheck("R01_Game00_04"))
        {
            if (isGamePushAble)
            {
                //コマンドが正解だった場合
                if (checkGamePatarn(btnNum))
                {
                    setBoolCheck("R01_Game00_04", true);
                    SoundManager.Instance.PlayCoverOpenAudio();
                    zoomDBtn.SetActive(false);
                    Invoke("openGame", 1.2f);

                }
            }
        }
    }

    //正解の順番に正解が入っているか
    //配列のindexを始めるのが0であるためTrue
    private bool checkGamePatarn(int intPatarn)
    {

        // Pattern {0,1,3,0,5,4,2} reads ← ↑ ↓ ← K P →. The first press of a round replaces the
        // blinking "|" with empty text, and each press appends its symbol. Seven matching presses
        // return true; after seven presses with any miss, input locks, checkNgAction shakes the
        // text at 0.4 s and resetInputGame restores it 0.8 s after that.
        if (btnGameCount <= btnGamePatarn.Length - 1)
        {
            SoundManager.Instance.PlayPushButtonAudio();
            if (GameText.GetComponent<Text>().text == "|")
            {
                GameText.GetComponent<CanvasGroup>().DOKill();
                GameText.GetComponent<CanvasGroup>().alpha = 1.0f;
                GameText.GetComponent<Text>().text = string.Empty;

            }


            switch (intPatarn)
            {
                case 0:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "←";
                    break;
                case 1:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "↑";
                    break;
                case 2:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "→";
                    break;
                case 3:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "↓";
                    break;
                case 4:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "P";
                    break;
                case 5:
                    GameText.GetComponent<Text>().text = GameText.GetComponent<Text>().text + "K";
                    break;
            }

            //ゲームが失敗した場合に効く
            if (btnGamePatarn[btnGameCount] != intPatarn)
            {
                isGamePatarn = false;
            }
        }
        if (btnGameCount == btnGamePatarn.Length - 1 && isGamePatarn)
        {
            return true;
        }
        btnGameCount++;
        if (btnGameCount > btnGamePatarn.Length - 1)
        {
            isGamePushAble = false;

            Invoke("checkNgAction", 0.4f);
        }
        return false;
    }

    //左右ブルブルする処理
    private void checkNgAction()
    {
        //左右にブルブル
        Sequence mySequence = DOTween.Sequence();
        // Each DOLocalMoveX takes a target local X, not an offset, so the text ends at x -7 after
        // 0.4 s.
        mySequence.Append(GameText.GetComponent<RectTransform>().DOLocalMoveX(+10, 0.1f));
        mySequence.Append(GameText.GetComponent<RectTransform>().DOLocalMoveX(-17, 0.1f));
        mySequence.Append(GameText.GetComponent<RectTransform>().DOLocalMoveX(+10, 0.1f));
        mySequence.Append(GameText.GetComponent<RectTransform>().DOLocalMoveX(-7, 0.1f));

        Invoke("resetInputGame", 0.8f);
    }

    //エラー後の命令リセット処理
    private void resetInputGame()
    {
        // Clears the round: the cursor text and blink come back, and the counter and both flags
        // reset.
        GameText.GetComponent<Text>().text = "|";
        GameText.GetComponent<CanvasGroup>().DOFade(0.0f, 0.6f).SetLoops(-1, LoopType.Yoyo);
        btnGameCount = 0;
        isGamePatarn = true;
        isGamePushAble = true;
    }

    private void openGame()
    {
        fadeInModule(floor01Zoom04[0], 6);
    }

    //01-04

    public void R01_Get_BlackKey_00()
    {
        if(!getBoolCheck("Item_BlackKey_00")){
            hintManager.setHintCt(7);
            getItem("Item_BlackKey_00");
            Get_BlackKey_00.SetActive(false);
            Btn_Get_BlackKey_00.SetActive(false);
        }
    }

    //02-01　ズーム状態で展開する
    public void R02_Check_TVRight00_01(){
        //所持アイテムが"Item_BlackKey_00"だった場合のみ適応
        if (itemManager.getSelectItemName() == "Item_BlackKey_00")
        {

            // Black key chain: Movie_BlackKey00 (code 20), then movieBlackKey after 1.2 s (code
            // 21), then R02_Go_TVRight00_01 after 1.2 s, which removes the movie and swaps the
            // opened view in at depth 2.
            delItem("Item_BlackKey_00");
            setBoolCheck("R02_TVRight00_01", true);

            inVisibleBtn();
            BlackPanel_BlackKey00.SetActive(true);
            fadeInModule(Movie_BlackKey00,20);

        }
    }

    private void movieBlackKey()
    {
        SoundManager.Instance.PlayCoverOpenAudio();
        fadeInModule(Movie_BlackKey01, 21);

    }

    private void R02_Go_TVRight00_01()
    {
        //動画用のパネルを下げる
        BlackPanel_BlackKey00.SetActive(false);
        Movie_BlackKey00.SetActive(false);
        Movie_BlackKey01.SetActive(false);
        fadeInModule(floor02Zoom02[2], 7);
    }

    //R02_TVRight
    public void R02_TVRight()
    {
        // R02_TVRight00_01, saved at the start of the black key chain, chooses the opened view.
        if (getBoolCheck("R02_TVRight00_01"))
        {
            fadeInModule(floor02Zoom02[2], 2);
        }
        else
        {
            pushZoom01Btn(3);
        }
    }

    //01-07 ブラシ取得
    public void R02_Get_Brush_00()
    {
        if(!getBoolCheck("Item_Brush_00")){
            getItem("Item_Brush_00");
            hintManager.setHintCt(8);
            Get_Brush_00.SetActive(false);
        }
    }



    //ソファの状態に応じて表示するパネルを切り替える
    public void R01_Go_Sofa00_00()
    {
        //一回目のソファ判定
        if (getBoolCheck("R01_Sofa00_02"))
        {
            // The sofa has three states. Puzzle solved (R01_Sofa00_02) opens the depth-2 result,
            // brushed (R01_Sofa00_01) opens the brushed view, and otherwise the plain depth-2
            // button 3 is used.
            fadeInModule(floor01Zoom03[1], 2);
        }
        else
        {

            if (getBoolCheck("R01_Sofa00_01"))
            {
                fadeInModule(floor01Zoom02[1], 2);
            }
            else
            {
                
                pushZoom01Btn(3);
            }
        }
    }


    //ブラシを使用したらソファの判定を進める
    public void R01_Check_Sofa00_01()
    {
        //ブラシのみ使用可、ほかはNG
        if (itemManager.getSelectItemName() == "Item_Brush_00")
        {
            // The brush is consumed at once. R01_Go_Sofa00_01 runs after 1 s and swaps the brushed
            // view in at depth 2.
            delItem("Item_Brush_00");

            SoundManager.Instance.PlayBrush();
            setBoolCheck("R01_Sofa00_01",true);
            Invoke("R01_Go_Sofa00_01", 1f);
        }
    }
    private void R01_Go_Sofa00_01(){
        // Cuts the brush sound off on the shared audioSource before the swap.
        SoundManager.Instance.audioSource.Stop();
        fadeInModule(floor01Zoom02[1], 7);

    }


    public void R01_Go_Sofa00()
    {
        pushZoom00Btn(3);
    }






    public void R01_Btn_Sofa(int btnNum)
    {
        // Four images each cycle 0 to 3 through countSofa. The answer means one press on image 0,
        // two on image 1, none on image 2 and three on image 3, counted modulo 4.
        if(!getBoolCheck("R01_Sofa00_02")){
            SoundManager.Instance.PlayPushButtonAudio();
            intSofaCt[btnNum] = countSofa(btnNum, intSofaCt[btnNum]);

            if (checkArrayNum(intSofaCt, intSofaAnsCt))
            {
                setBoolCheck("R01_Sofa00_02",true);

                zoomDBtn.SetActive(false);
                Invoke("delaySound2",0.2f);
            }
        }
    }
    private void delaySound2(){
        SoundManager.Instance.PlayCoverOpenAudio();

        Invoke("GA_R01_Sofa00_02", 1.4f);
    }

    //カウントを加算してイメージを切り替える関数
    private int countSofa(int btnNum, int tarCt)
    {
        tarCt++;//3を超えたら0に戻す
        if (tarCt > 3)
        {
            tarCt = 0;
        }

        Image_Sofa[btnNum].GetComponent<Image>().sprite = Sprite_Sofa[tarCt];
        return tarCt;
    }

    private void GA_R01_Sofa00_02()
    {
        fadeInModule(floor01Zoom03[1], 7);
    }

    //01-08 ハサミ取得
    public void R01_Get_Scissors_00()
    {
        if(!getBoolCheck("Item_Scissors_00")){
            getItem("Item_Scissors_00");
            hintManager.setHintCt(9);
            Get_Scissors_00.SetActive(false);
        }
    }

    //01-09

    public void R02_Check_Locker00_01()
    {

        //ロッカーにハサミを使用した場合の処理
        if (itemManager.getSelectItemName() == "Item_Scissors_00")
        {
            // The scissors are consumed and the flag saved now. The cut sound plays at 0.2 s, and
            // the opened locker swaps in at depth 1 one second later.
            delItem("Item_Scissors_00");
            Invoke("delaySound3",0.2f);
            setBoolCheck("R02_Locker00_01", true);


        }
    }
    private void delaySound3(){
        SoundManager.Instance.PlayScissors();
        Invoke("R02_Go_Locker00_01", 1f);

    }
    //ハサミを使用してロッカーを割いた場合、ズームしていき、見えるようにする
    private void R02_Go_Locker00_01()
    {
        fadeInModule(floor02Zoom01[0], 6);
    }

    //R02_Go_Locker00
    public void R02_Go_Locker00()
    {
        if (getBoolCheck("R02_Locker00_01"))
        {
            fadeInModule(floor02Zoom01[0], 1);
        }
        else
        {
            pushZoom00Btn(1);
        }
    }

    //01-10 リボン紐取得
    public void R02_Get_Rope_00()
    {
        if(!getBoolCheck("Item_Rope_00")){
            getItem("Item_Rope_00");
            Get_Rope_00.SetActive(false);
            // Whichever of rope and ladder is picked up second sets hint 10.
            if (getBoolCheck("Item_Ladder_00"))
            {
                hintManager.setHintCt(10);
            }
        }
    }

    // 01-11 脚立取得
    public void R02_Get_Ladder_00()
    {
        if(!getBoolCheck("Item_Ladder_00")){
            getItem("Item_Ladder_00");
            Get_Ladder_00.SetActive(false);
            if (getBoolCheck("Item_Rope_00"))
            {
                hintManager.setHintCt(10);
            }
        }
    }

    //01-12
    public void R01_Check_Ladder00_01()
    {
        //所有アイテムが"Item_Ladder_00"だった場合のみ
        if (itemManager.getSelectItemName() == "Item_Ladder_00")
        {
            // Ladder placed: the flag is saved, the opened view swaps in at depth 1 and the room 1
            // background changes; saveLoad repeats the background change on reload.
            SoundManager.Instance.PlayLadder();
            delItem("Item_Ladder_00");
            hintManager.setHintCt(11);
            setBoolCheck("R01_Ladder00_01", true);
            fadeInModule(floor01Zoom01[1], 6);
            roomObjects[1].GetComponent<Image>().sprite = sprite_Room01_02;
        }
    }
    //はしごを見る
    //R01_Go_Ladder00
    public void R01_Go_Ladder00()
    {
        if (getBoolCheck("R01_Ladder00_01"))
        {
            fadeInModule(floor01Zoom01[1], 1);
        }
        else
        {

            pushZoom00Btn(1);
        }

    }


    //01-13 Marble1個目取得

    public void R04_Get_BlueMarble_00()
    {
        if(!getBoolCheck("Item_BlueMarble_00")){
            getItem("Item_BlueMarble_00");
            Get_BlueMarble_00.SetActive(false);
            Get_BlueMarble_00_1.SetActive(false);
            Get_BlueMarble_00_2.SetActive(false);
        }
    }


    //01-14 ドラム

    public void R05_Btn_Drum(int btnNum)
    {
        // Same scheme as the key holder, with four dials. {5,4,3,5} solves it, and the solved view
        // swaps in at depth 1 after 1.2 s.
        if (!getBoolCheck("R05_Drum00_01"))
        {
            SoundManager.Instance.PlayPushButtonAudio();
            intDrumCt[btnNum] = countDrumNumBtn(btnNum, intDrumCt[btnNum]);

            if (checkArrayNum(intDrumCt, intDrumAnsCt))
            {
                SoundManager.Instance.PlayCoverOpenAudio();
                setBoolCheck("R05_Drum00_01", true);
                Invoke("R05_Go_Drum00_01", 1.2f);
            }
        }
    }

    // ボタンを押したらカウントを進めてイメージを変更する関数
    private int countDrumNumBtn(int btnNum, int tarCt)
    {
        tarCt++;//9を超えたら0に戻す
        if (tarCt > 9)
        {
            tarCt = 0;
        }

        Btn_DrumNumObj[btnNum].GetComponent<Image>().sprite = Sp_Btn_Num[tarCt];
        Btn_DrumNumObj[btnNum].GetComponent<Image>().SetNativeSize();

        return tarCt;
    }
    public void R05_Go_Drum00_01()
    {
        fadeInModule(floor05Zoom01[2], 6);
    }

    public void R05_Go_Drum00()
    {
        if (getBoolCheck("R05_Drum00_01"))
        {
            fadeInModule(floor05Zoom01[2], 1);
        }
        else
        {
            pushZoom00Btn(2);
        }
    }

    //01-15 バケツ取得
    public void R05_Get_Bucket_00()
    {
        if(!getBoolCheck("Item_Bucket_00")){
            getItem("Item_Bucket_00");
            hintManager.setHintCt(12);
            Get_Bucket_00.SetActive(false);
        }
    }

    //01-17
    public void tapRope()
    {
        //バケツを選択していたらロープと組み合わせる
        if (itemManager.getSelectItemName() == "Item_Bucket_00")
        {
            // tapRope and tapBucket both merge rope and bucket into Item_Bucket_01, whichever is
            // selected when the other is tapped.
            setRopeBucket();

        }

    }

    public void tapBucket()
    {
        //ロープを持ってるかどうかを判定
        if (itemManager.getSelectItemName() == "Item_Rope_00")
        {
            setRopeBucket();


        }
    }

    private void setRopeBucket()
    {
        delItem("Item_Bucket_00");
        delItem("Item_Rope_00");

        getItem("Item_Bucket_01");

        itemManager.closeItemPanel();
        itemManager.visibleItemPanel("Item_Bucket_01");

    }

    //バケツ持って井戸に使用する関数
    //01-18		井戸で使用
    public void R00_CheckBucket()
    {
        // Well chain: Movie_Well00 (code 8), NextFadeWell after 1 s (code 9), then getBucket02
        // after 1 s, which clears the movie and gives the filled bucket.
        if (itemManager.getSelectItemName() == "Item_Bucket_01")
        {
            delItem("Item_Bucket_01");
            BackPanel_Well.SetActive(true);


            fadeInModule(Movie_Well00, 8);

        }



    }


    private void NextFadeWell()
    {
        fadeInModule(Movie_Well01, 9);

    }
    private void getBucket02()
    {
        Movie_Well00.SetActive(false);
        Movie_Well01.SetActive(false);

        BackPanel_Well.SetActive(false);

        getItem("Item_Bucket_02");
        itemManager.closeItemPanel();
        itemManager.visibleItemPanel("Item_Bucket_02");
        visibleBtn();
    }




    //06-04　アヒルを取得
    public void Get_Item_Duck_00()
    {
        if(!getBoolCheck("Item_Duck_00")){
            Get_Duck_00.SetActive(false);
            hintManager.setHintCt(13);
            getItem("Item_Duck_00");
        }
    }

    //06-07
    public void R05_Set_Item_Duck_00()
    {
        // Places the duck when it is selected; saveLoad repeats the object swap from
        // Set_DuckImage.
        if (itemManager.getSelectItemName() == "Item_Duck_00")
        {
            SoundManager.Instance.PlayDuck();
            delItem("Item_Duck_00");

            Btn_CheckDuck.SetActive(false);
            Image_Duck00.SetActive(true);

            setBoolCheck("Set_DuckImage", true);
        }
    }

    public void R05_PushDuck(int btnNum)
    {
        if (getBoolCheck("Set_DuckImage"))
        {
            if (!getBoolCheck("R05_Duck00_01"))
            {

                //Se
                SoundManager.Instance.PlayKnobAudio();

                //回る判定
                GameObject duckObj = Image_Duck[btnNum];

                // Quarter-turn count per duck, 0 to 3. With answer {1,3,0,2}, duck 0 needs one
                // tap, duck 1 three, duck 2 none or four, and duck 3 two.
                intDuckCt[btnNum] = intDuckCt[btnNum] + 1;

                if (intDuckCt[btnNum] > 3)
                {
                    intDuckCt[btnNum] = 0;
                }

                
                //90度回転
                // Rotates by the current world Z angle, so the pictures and the counts only agree
                // if every duck starts at a multiple of 90°.
                duckObj.transform.eulerAngles = new Vector3(0, 0, duckObj.transform.eulerAngles.z - 90);


                if (checkArrayNum(intDuckCt, intDuckAnsCt))
                {
                    setBoolCheck("R05_Duck00_01", true);

                    SoundManager.Instance.PlayCoverOpenAudio();
                    Invoke("R05_Go_Duck00_01", 1f);

                }
            }
        }
    }
    private void R05_Go_Duck00_01()
    {
        fadeInModule(floor05Zoom01[3], 6);

    }

    //06-08
    public void R05_Go_Duck00()
    {
        if (getBoolCheck("R05_Duck00_01"))
        {
            fadeInModule(floor05Zoom01[3], 1);
        }
        else
        {
            pushZoom00Btn(3);
        }

    }

    //06-09
    public void R05_Get_Lighter_00()
    {
        if(!getBoolCheck("Item_Lighter_00")){
            Get_Lighter_00.SetActive(false);
            hintManager.setHintCt(14);
            getItem("Item_Lighter_00");
        }
    }

    //06-10
    public void R00_Go_FireWorks00_01()
    {

        // Fireworks chain: Movie_Fireworks00 (code 22), Movie_Fireworks after 1.2 s (code 10),
        // then goFireWorks after 1.8 s, which saves R00_FireWorks00_01 and brings the result in
        // with code 11.
        if (itemManager.getSelectItemName() == "Item_Lighter_00")
        {
            BlackPanel_Fireworks.SetActive(true);
            SoundManager.Instance.PlayLighter();
            fadeInModule(Movie_Fireworks00, 22);
        }
    }

    private void Movie_Fireworks(){
        SoundManager.Instance.PlayFuse();
        fadeInModule(Movie_Fireworks01, 10);

    }


    private void goFireWorks(){
        setBoolCheck("R00_FireWorks00_01", true);
        SoundManager.Instance.PlayFireWorks();
        fadeInModule(floor00Zoom01[1], 11);

    }

    //花火の状態に応じて表示するパネルを切り替える
    public void R00_Go_FireWorks00()
    {
        // Water poured (R00_FireWorks00_02) wins over lit. The lit state plays the fireworks sound
        // again on each visit.
        if (getBoolCheck("R00_FireWorks00_02"))
        {
            fadeInModule(floor00Zoom02[0], 1);
        }
        else if (getBoolCheck("R00_FireWorks00_01"))
        {
            SoundManager.Instance.PlayFireWorks();
            fadeInModule(floor00Zoom01[1], 1);
        }
        else
        {
            pushZoom00Btn(1);
        }
    }

    //06-11
    public void R00_Check_Bucket02()
    {
        //アヒル取得済みで水の入ったバケツを使用した場合
        if (getBoolCheck("Item_Duck_00") && (itemManager.getSelectItemName() == "Item_Bucket_02"))
        {
            // Needs the duck flag, which stays 1 after the duck is placed, plus the filled bucket
            // selected. The wet view swaps in at depth 1 after 0.6 s.
            delItem("Item_Bucket_02");
            setBoolCheck("R00_FireWorks00_02", true);
            SoundManager.Instance.PlayWater();
            Invoke("delay1", 0.6f);
        }
    }



    private void delay1()
    {
        fadeInModule(floor00Zoom02[0], 6);
    }

    //06-15
    public void R00_Get_Carrot_00()
    {
        if(!getBoolCheck("Item_Carrot_00")){
            Get_Carrot_00.SetActive(false);
            hintManager.setHintCt(15);
            getItem("Item_Carrot_00");
        }
    }

    //06-16　赤い鍵を取る
    public void R04_Check_Carrot()
    {
        // Carrot chain: Movie_Rabbit00 with code 12, then GetRedKey after 2 s.
        if (itemManager.getSelectItemName() == "Item_Carrot_00")
        {
            delItem("Item_Carrot_00");
            BackPanel_Rabbit00.SetActive(true);
            SoundManager.Instance.PlayKajiru();
            fadeInModule(Movie_Rabbit00, 12);
        }
    }

    private void GetRedKey()
    {
        // The rabbit movie is hidden through its CanvasGroup rather than deactivated.
        Movie_Rabbit00.GetComponent<CanvasGroup>().interactable = false;
        Movie_Rabbit00.GetComponent<CanvasGroup>().blocksRaycasts = false;
        Movie_Rabbit00.GetComponent<CanvasGroup>().alpha = 0.0f;
        BackPanel_Rabbit00.SetActive(false);


        SoundManager.Instance.PlayRabbit();
        //赤い鍵を取った処理
        getItem("Item_RedKey_00");
        hintManager.setHintCt(16);
        itemManager.visibleItemPanel("Item_RedKey_00");
        visibleBtn();
    }



    //07-05
    public void R05_Check_Cabinet()
    {
        // Saves R05_Go_Cabinet00_01 and swaps the unlocked cabinet in at depth 1 after 1 s.
        // R05_Go_Cabinet00 checks R05_Cabinet00_02 before this flag.
        if (itemManager.getSelectItemName() == "Item_RedKey_00")
        {
            //キャビネットを開けた時の演出
            delItem("Item_RedKey_00");
            setBoolCheck("R05_Go_Cabinet00_01", true);
            SoundManager.Instance.PlayCoverOpenAudio();
            Invoke("R05_Go_Cabinet00_01", 1f);

        }
    }

    private void R05_Go_Cabinet00_01()
    {
        fadeInModule(floor05Zoom01[1], 6);

    }

    //07-06
    public void R05_Go_Cabinet00()
    {
        if (getBoolCheck("R05_Cabinet00_02"))
        {
            fadeInModule(floor05Zoom02[0], 1);
        }
        else if (getBoolCheck("R05_Go_Cabinet00_01"))
        {
            fadeInModule(floor05Zoom01[1], 1);
        }
        else
        {

            pushZoom00Btn(1);
        }
    }




    //07-08
    public void R05_Btn_Cabinet(int btnNum)
    {
        // The cabinet dials use the same 0 to 9 cycle, and {3,1,5,2} solves them.
        if (!getBoolCheck("R05_Cabinet00_02"))
        {
            SoundManager.Instance.PlayPushButtonAudio();
            intCabinetCt[btnNum] = countCabinetNumBtn(btnNum, intCabinetCt[btnNum]);

            if (checkArrayNum(intCabinetCt, intCabinetAnsCt))
            {
                SoundManager.Instance.PlayCoverOpenAudio();
                setBoolCheck("R05_Cabinet00_02", true);
                Invoke("R05_Go_Cabinet00_02", 1.2f);
            }
        }
    }

    // ボタンを押したらカウントを進めてイメージを変更する関数
    private int countCabinetNumBtn(int btnNum, int tarCt)
    {
        tarCt++;//9を超えたら0に戻す
        if (tarCt > 9)
        {
            tarCt = 0;
        }

        Btn_CabinetNumObj[btnNum].GetComponent<Image>().sprite = Sp_Btn_Num[tarCt];
        Btn_CabinetNumObj[btnNum].GetComponent<Image>().SetNativeSize();

        return tarCt;
    }

    //07-09
    public void R05_Go_Cabinet00_02()
    {
        fadeInModule(floor05Zoom02[0], 6);
    }

    //07-010 soft
    public void R05_Get_Software_00()
    {
        if(!getBoolCheck("Item_Software_00")){
            Get_Software_00.SetActive(false);
            getItem("Item_Software_00");
            // Whichever of software and red marble is picked up second sets hint 17.
            if (getBoolCheck("Item_RedMarble_00"))
            {
                hintManager.setHintCt(17);
            }
        }
    }
    //07-11 marble見つかる
    public void R05_Get_RedMarble_00()
    {
        if(!getBoolCheck("Item_RedMarble_00")){
            Get_RedMarble_00.SetActive(false);
            getItem("Item_RedMarble_00");
            if (getBoolCheck("Item_Software_00"))
            {
                hintManager.setHintCt(17);
            }

        }
    }

    //07-14
    public void R01_Check_Software()
    {
        // The software is placed and saved, and GameText2 starts its yoyo fade. saveLoad restarts
        // that fade on reload until the TV game is done.
        if (itemManager.getSelectItemName() == "Item_Software_00")
        {

            delItem("Item_Software_00");
            Set_Software_00.SetActive(true);
            Btn_R01_Check_Software.SetActive(false);
            //ソフトウェアを設置する
            SoundManager.Instance.PlayCoverOpenAudio();
            setBoolCheck("Set_Item_Software_00", true);

            GameText2.GetComponent<CanvasGroup>().DOFade(1.0f, 0.6f).
                SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void R01_BtnGameButton2(int btnNum){
        // Checked in order: not in a failed-round reset, software placed, game not yet solved.
        if (isGamePushAble2)
        {
            //ソフトウェアが設置されているかどうかチェック
            if (getBoolCheck("Set_Item_Software_00"))
            {
                if (!getBoolCheck("checkGameCommand2"))
                {
                    SoundManager.Instance.PlayPushButtonAudio();
                    //コマンドが正解だった場合
                    if (checkGamePatarn2(btnNum))
                    {
                        setBoolCheck("checkGameCommand2", true);

                        SoundManager.Instance.PlayCoverOpenAudio();

                        zoomDBtn.SetActive(false);
                        Invoke("movieTv00", 0.8f);

                    }
                }
            }
        }
    }


    //正解の順番に正解が入っているか
    //配列のindexを始めるのが0であるためTrue
    private bool checkGamePatarn2(int intPatarn)
    {

        // Same mechanics as checkGamePatarn, but for GameText2. Pattern {5,4,1,0,3,2,5} reads K P
        // ↑ ← ↓ → K.
        if (btnGameCount2 <= btnGamePatarn2.Length - 1)
        {
            //現在の文字が"|"だった場合の処理
            if (GameText2.GetComponent<Text>().text == "|")
            {
                GameText2.GetComponent<CanvasGroup>().DOKill();
                GameText2.GetComponent<CanvasGroup>().alpha = 1.0f;
                GameText2.GetComponent<Text>().text = string.Empty;

            }
            SoundManager.Instance.PlayPushButtonAudio();

            switch (intPatarn)
            {
                case 0:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "←";
                    break;
                case 1:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "↑";
                    break;
                case 2:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "→";
                    break;
                case 3:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "↓";
                    break;
                case 4:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "P";
                    break;
                case 5:
                    GameText2.GetComponent<Text>().text = GameText2.GetComponent<Text>().text + "K";
                    break;
            }

            //ゲームが失敗した場合に効く
            if (btnGamePatarn2[btnGameCount2] != intPatarn)
            {
                isGamePatarn2 = false;
            }
        }
        if (btnGameCount2 == btnGamePatarn2.Length - 1 && isGamePatarn2)
        {
            return true;
        }
        btnGameCount2++;
        if (btnGameCount2 > btnGamePatarn2.Length - 1)
        {
            isGamePushAble2 = false;

            Invoke("checkNgAction2", 0.4f);
        }
        return false;
    }

    //左右ブルブルする処理
    private void checkNgAction2()
    {
        //左右にブルブル
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(GameText2.GetComponent<RectTransform>().DOLocalMoveX(+10, 0.1f));
        mySequence.Append(GameText2.GetComponent<RectTransform>().DOLocalMoveX(-17, 0.1f));
        mySequence.Append(GameText2.GetComponent<RectTransform>().DOLocalMoveX(+10, 0.1f));
        mySequence.Append(GameText2.GetComponent<RectTransform>().DOLocalMoveX(-7, 0.1f));

        Invoke("resetInputGame2", 0.8f);
    }

    //エラー後の命令リセット処理
    private void resetInputGame2()
    {
        GameText2.GetComponent<Text>().text = "|";
        GameText2.GetComponent<CanvasGroup>().DOFade(0.0f, 0.6f).SetLoops(-1, LoopType.Yoyo);
        btnGameCount2 = 0;
        isGamePatarn2 = true;
        isGamePushAble2 = true;
    }

    /// <summary>
    /// TV chain: Movie_TV00 (code 13), movieTv01 after 1.4 s (code 14), then movieBackGame after
    /// 1.8 s.
    /// </summary>
    private void movieTv00()
    {
        BackPanel_Game.SetActive(true);
        fadeInModule(Movie_TV00, 13);
    }
    private void movieTv01()
    {
        
        fadeInModule(Movie_TV01, 14);
    }
    private void movieBackGame(){
        //テキストを完了表示にして動画を消去する処理
        GameText2.GetComponent<Text>().text = "Complete!!";
        // The flag is saved last. When it is set, saveLoad shows Complete!! on reload instead of
        // the blink.
        Movie_TV00.SetActive(false);
        Movie_TV01.SetActive(false);
        BackPanel_Game.SetActive(false);
        visibleBtn();
        setBoolCheck("R02_TVBottom00_01", true);
    }

    //R02_Go_TVBottom00
    public void R02_Go_TVBottom00()
    {
        if (getBoolCheck("R02_TVBottom00_01"))
        {
            fadeInModule(floor02Zoom02[0], 2);
        }
        else
        {
            pushZoom01Btn(1);
        }
    }

    //R02_Go_TVBottom02
    public void R02_Go_TVBottom02()
    {
        fadeInModule(floor02Zoom03[0], 3);
    }

    //07-07
    public void R02_Get_Card_00()
    {
        // Whichever of card and yellow marble is picked up second sets hint 18.
        if(!getBoolCheck("Item_Card_00")){
            Get_Card_00.SetActive(false);
            getItem("Item_Card_00");
            if (getBoolCheck("Item_YellowMarble_00"))
            {
                hintManager.setHintCt(18);
            }
        }
    }

    //08-07
    public void R02_Get_YellowMarble_00()
    {
        if(!getBoolCheck("Item_YellowMarble_00")){
            Get_YellowMarble_00.SetActive(false);
            getItem("Item_YellowMarble_00");
            if (getBoolCheck("Item_Card_00"))
            {
                hintManager.setHintCt(18);
            }
        }
    }

    public void R05_Check_Binder00_01()
    {
        //ここで"Item_Card_00"の有無を選別
        if (itemManager.getSelectItemName() == "Item_Card_00")
        {

            // The card is used at the binder with no fade. The depth-1 panel is hidden directly
            // and the current depth-2 panel is promoted to depth 1, so one zoomDown returns to the
            // room. The letter images are then activated.
            delItem("Item_Card_00");
            SoundManager.Instance.PlaySwitchOn();

            setBoolCheck("Set_MarblePanel", true);
            Set_MarblePanel.SetActive(true);

            fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
            fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
            fadeInObj01.GetComponent<CanvasGroup>().alpha = 0.0f;
            nowZoomState = zoomState.ZOOM1;
            fadeInObj01 = fadeInObj02;

            for (int i = 0; i < Image_BinderAlpha.Length;i++){
                Image_BinderAlpha[i].SetActive(true);
            }
        }
    }



    public void R05_Go_Binder()
    {
        if (getBoolCheck("Set_MarblePanel"))
        {
            fadeInModule(floor05Zoom01[0], 1);
        }
        else
        {
            pushZoom00Btn(0);
        }
    }


    public void Btn_BinderAlpha(int btnNum)
    {
        // Works only after the card is placed and until the puzzle is solved. {2,1,0,3} solves it
        // and sets hint 19.
        if (getBoolCheck("Set_MarblePanel"))
        {
            if(!getBoolCheck("checkBinder")){
                SoundManager.Instance.PlayPushButtonAudio();
                intBinderCt[btnNum] = countBinderAlpha(btnNum, intBinderCt[btnNum]);

                if(checkArrayNum(intBinderCt,intBinderAnsCt))
                {
                    setBoolCheck("checkBinder",true);
                    SoundManager.Instance.PlayCoverOpenAudio();
                    zoomDBtn.SetActive(false);
                    hintManager.setHintCt(19);
                    Invoke("movieBlackBoard00", 1.2f);


                }
            }
        }
    }
    // ボタンを押したらカウントを進めてイメージを変更する関数
    private int countBinderAlpha(int btnNum, int tarCt)
    {
        tarCt++;//3を超えたら0に戻す
        if (tarCt > 3)
        {
            tarCt = 0;
        }

        Image_BinderAlpha[btnNum].GetComponent<Image>().sprite = Sp_Binder_Num[tarCt];
        Image_BinderAlpha[btnNum].GetComponent<Image>().SetNativeSize();

        return tarCt;
    }

    //0B-03
    private void movieBlackBoard00()
    {
        // Blackboard chain: Movie_BlackBoard00 (code 15), movieBlackBoard01 after 1.6 s (code 16),
        // then movieBackBinder after 1.8 s, which saves R04_BlackBoard00_01.
        BackPanel_Binder.SetActive(true);
        fadeInModule(Movie_BlackBoard00, 15);
    }
    private void movieBlackBoard01()
    {
        fadeInModule(Movie_BlackBoard01,16);
    }
    private void movieBackBinder(){
        BackPanel_Binder.SetActive(false) ;
        //動画を消去する処理
        Movie_BlackBoard00.SetActive(false);
        Movie_BlackBoard01.SetActive(false);
        visibleBtn();
        setBoolCheck("R04_BlackBoard00_01", true);
    }

    //R04_Go_BlackBoard00
    public void R04_Go_BlackBoard00()
    {
        // Three states, checked most advanced first: marbles solved, board revealed, plain zoom.
        if (getBoolCheck("R04_BlackBoard00_02"))
        {
            fadeInModule(floor04Zoom02[0], 1);
        }
        else if (getBoolCheck("R04_BlackBoard00_01"))
        {
            fadeInModule(floor04Zoom01[0], 1);
        }
        else
        {
            pushZoom00Btn(0);
        }
    }


    //R04_Btn_BlackBoardPanel
    public void R04_Btn_BlackBoardPanel(int btnNum)
    {
        if (!getBoolCheck("R04_BlackBoard00_02"))
        {
            // An empty slot takes the selected marble if it is red, blue or yellow. The slot
            // number plus 1 is saved under that colour so saveLoad can restore it.
            if (intBlackCt[btnNum] == 0)
            {
                if (itemManager.getSelectItemName() == "Item_RedMarble_00")
                {
                    SoundManager.Instance.PlayMoveTestTubeAudio();
                    delItem("Item_RedMarble_00");
                    intBlackCt[btnNum] = 1;
                    Image_Mable[btnNum].GetComponent<Image>().sprite = Sp_Mable[0];
                    Image_Mable[btnNum].GetComponent<Image>().color =
                        new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    PlayerPrefs.SetInt("SetRed", btnNum + 1);

                }

                else if (itemManager.getSelectItemName() == "Item_BlueMarble_00")
                {
                    SoundManager.Instance.PlayMoveTestTubeAudio();
                    delItem("Item_BlueMarble_00");
                    intBlackCt[btnNum] = 2;
                    Image_Mable[btnNum].GetComponent<Image>().sprite = Sp_Mable[1];
                    Image_Mable[btnNum].GetComponent<Image>().color =
                        new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    PlayerPrefs.SetInt("SetBlue", btnNum + 1);

                }

                else if (itemManager.getSelectItemName() == "Item_YellowMarble_00")
                {
                    SoundManager.Instance.PlayMoveTestTubeAudio();
                    delItem("Item_YellowMarble_00");
                    intBlackCt[btnNum] = 3;
                    Image_Mable[btnNum].GetComponent<Image>().sprite = Sp_Mable[2];
                    Image_Mable[btnNum].GetComponent<Image>().color =
                        new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    PlayerPrefs.SetInt("SetYellow", btnNum + 1);
                }


                // Checked even when nothing was placed. intBlackAnsCt wants red in slot 0, blue in
                // 2 and yellow in 4; slots 1, 3 and 5 stay empty.
                if (checkArrayNum(intBlackCt, intBlackAnsCt))
                {
                    SoundManager.Instance.PlayCoverOpenAudio();
                    setBoolCheck("R04_BlackBoard00_02", true);

                    inVisibleBtn();
                    Invoke("R04_Go_BlackBoard00_02", 1.2f);
                }
            }
            else
            {
                // Tapping a filled slot clears its sprite and alpha, gives the marble back and
                // sets its saved position to 0, so each colour sits in at most one slot.
                Image_Mable[btnNum].GetComponent<Image>().sprite = null;
                Image_Mable[btnNum].GetComponent<Image>().color =
                    new Color(1.0f, 1.0f, 1.0f, 0.0f);
                switch(intBlackCt[btnNum]){
                    case 1:
                        getItem("Item_RedMarble_00");
                        PlayerPrefs.SetInt("SetRed",0);
                        break;
                    case 2:
                        getItem("Item_BlueMarble_00");
                        PlayerPrefs.SetInt("SetBlue", 0);
                        break;
                    case 3:
                        getItem("Item_YellowMarble_00");
                        PlayerPrefs.SetInt("SetYellow", 0);
                        break;

                }


                intBlackCt[btnNum] = 0;

            }
        }
    }

    //0C-06
    private void R04_Go_BlackBoard00_02()
    {
        fadeInModule(floor04Zoom02[0], 6);
    }


    //0C-07
    public void R04_Get_LastKey_00()
    {
        if(!getBoolCheck("Item_LastKey_00")){
            hintManager.setHintCt(20);
            Get_LastKey_00.SetActive(false);
            getItem("Item_LastKey_00");
        }
    }

    //0C-09
    public void R04_Go_NoteBook00()
    {
        // Once burned (R04_NoteBook00_02), the burned view opens at depth 2; otherwise the
        // unburned one does.
        if (getBoolCheck("R04_NoteBook00_02"))
        {
            fadeInModule(floor04Zoom02[1], 2);
        }
        else
        {
            fadeInModule(floor04Zoom01[1], 2);
        }
    }

    public void R04_Check_NoteBook00_02(){
        // Lighter on the notebook: the flag is saved, then movieFireNote00 runs at 0.6 s (code
        // 23), movieFireNote01 after 1.2 s (code 24) and movieFireNote02 after 1.2 s, which swaps
        // the burned view in at depth 2.
        if (!getBoolCheck("R04_NoteBook00_02"))
        {
            if (itemManager.getSelectItemName() == "Item_Lighter_00")
            {
                inVisibleBtn();
                setBoolCheck("R04_NoteBook00_02", true);
                Invoke("movieFireNote00", 0.6f);
            }
        }
    }

    private void movieFireNote00(){
        BackPanel_Notebook00.SetActive(true);
        fadeInModule(Movie_Notebook00, 23);
    }
    private void movieFireNote01(){
        fadeInModule(Movie_Notebook01,24);
    }
    private void movieFireNote02(){
        BackPanel_Notebook00.SetActive(false);
        Movie_Notebook00.SetActive(false);
        Movie_Notebook01.SetActive(false);
        fadeInModule(floor04Zoom02[1],7);
    }

    //03-01
    public void R03_Go_PencilCase00_01()
    {
        pushZoom01Btn(0);
    }

    private void escapeGame()
    {
        // Loads CreditScene with a 2 s fade through FadeManager, then records HappyEnd.
        FadeManager.Instance.LoadScene("CreditScene", 2.0f);
        PlayerPrefs.SetInt("HappyEnd", 1);
    }

    public void R00_Go_Door00_01()
    {
        //アイテムを持っていなかった場合は開かない。
        if (itemManager.getSelectItemName() == "Item_LastKey_00")
        {
            // With the last key selected, the music stops, the door opens at depth 1 with code 17
            // and escapeGame runs 1.2 s later. Any other selection plays the locked sound.
            SoundManager.Instance.bgmSource.Stop();
            SoundManager.Instance.PlayOpenDoorAudio();
            fadeInModule(floor00Zoom01[0],17);
        }
        else{
            SoundManager.Instance.PlayDoNotOpenAudio();
        }

    }

    public void R01_Go_Magazine00_01(){
        pushZoom01Btn(2);
    }


}
