/*
 * Xunit tests that play the game end to end through Host, one temporary PlayerPrefs file per test.
 * Each test loads a fresh game, or seeds saved flags and held items with resume, and replays a
 * comma-separated script of tap names with play. It then checks what is on screen, what the item
 * bar holds, the hint count, the ad banners, the sounds played and the saved prefs. Visibility
 * always goes through seen: an object counts only when it is active and its CanvasGroup alpha is
 * above zero, and floor and moviesOver build on that test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// PlayerPrefs, the engine and the ad stand-ins are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's loader, frames and taps, on a PlayerPrefs file of its own.
public class GameTests : IDisposable
{
    /// <summary>
    /// Taps from the start room that turn right, go to the ladder and push it; it is only used with
    /// R01_Ladder00_01 set. Per the ladder test it ends on FloorPanel04, and a following turnR
    /// reaches FloorPanel05.
    /// </summary>
    private const string climb = "turnR,R01_Go_Ladder00,R01PushLadder";
    /// <summary>
    /// Xunit builds a new instance for each test, so this initializer gives every test its own
    /// empty file with a unique name.
    /// </summary>
    private string prefs = Path.GetTempFileName();

    public void Dispose()
    {
        // Xunit calls Dispose after each test, so no saved progress is left on disk for later
        // tests.
        File.Delete(prefs);
    }

    // A game resumed from saved progress: flags (1 unless "=n" follows) and the items held.
    private void resume(string flags, string held = "")
    {
        // The game is loaded on this test's file before the values below are set. After Save, it
        // is loaded again so play starts from them as resumed progress.
        Host.load(prefs);
        foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // "SetBlue=3" stores SetBlue as 3, while a bare "R01_Ladder00_01" stores 1. An empty
            // flags string sets nothing, because empty entries are removed.
            string[] pair = flag.Split('=');
            PlayerPrefs.SetInt(pair[0], pair.Length > 1 ? int.Parse(pair[1]) : 1);
        }
        // Held items are stored as given, comma separated, for example
        // "Item_Bottle_00,Item_Rope_00". An empty string means the bar starts empty.
        PlayerPrefs.SetString("ItemList", held);
        PlayerPrefs.Save();
        Host.load(prefs);
    }

    // Taps, comma-separated: "tap*n" taps n times, "select X" taps the bar's slot that holds X.
    private static void play(string taps)
    {
        foreach (string line in taps.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            // "Btn_KeyHolder 0*8" splits into the tap "Btn_KeyHolder 0" and the count 8. A line
            // without '*' is tapped once.
            string[] repeat = line.Split('*');
            for (int i = 0; i < (repeat.Length > 1 ? int.Parse(repeat[1]) : 1); i++)
            {
                // The slot index for "select X" is looked up when that tap is made, so it reflects
                // items gained or used by earlier taps in the same script. Host.tap returns null
                // on success and a message otherwise, as the last test shows, so any unknown or
                // rejected tap fails the test right here.
                Assert.Null(Host.tap(repeat[0].StartsWith("select ") ?
                    "pushItemBtn " + items.IndexOf(repeat[0].Substring(7)) : repeat[0]));
            }
        }
    }

    private static bool seen(string name)
    {
        GameObject obj = Host.find(name);
        // activeSelf only reflects the object's own flag, not its parents', so a panel faded to
        // alpha zero still counts as hidden.
        return obj.activeSelf && obj.GetComponent<CanvasGroup>().alpha > 0;
    }

    // The room or floor panels in view.
    private static string floor
    {
        // Every visible FloorPanel is joined, so two panels showing at once give
        // "FloorPanel00,FloorPanel01" and fail a single-name check. This is what lets the turn
        // tests catch a half-finished slide.
        get { return string.Join(",", Host.objects.Where(obj => obj.name.StartsWith("FloorPanel") && seen(obj.name)).Select(obj => obj.name)); }
    }

    private static List<string> items { get { return Host.itemManager.itemList; } }
    private static int hint { get { return Host.game.hintManager.hintCt; } }
    private static List<AdfurikunUtility.Banner> banners { get { return AdfurikunUtility.instance.banners; } }
    /// <summary>
    /// One bool per banner, in the order the banners list holds them. The list grows as banners are
    /// made: one after reaching room 2, two after the menu or TV zoom.
    /// </summary>
    private static IEnumerable<bool> bannersShown { get { return banners.Select(banner => banner.shown); } }
    private static IEnumerable<string> sounds
    {
        // Names of the clips played, oldest first, so Last gives the most recent sound.
        get { return SoundManager.Instance.audioSource.played.Select(clip => clip.name); }
    }

    // No movie frame or back panel is left on screen, and the buttons are back.
    private static void moviesOver()
    {
        // The pattern matches any name that begins with Movie_, BackPanel or BlackPanel.
        Assert.DoesNotContain(Host.objects, obj => Regex.IsMatch(obj.name, "^(Movie_|BackPanel|BlackPanel)") && seen(obj.name));
        // Either button coming back means play has left the movie: zoomDBtn inside a zoom view,
        // turnRBtn in a room.
        Assert.True(seen("zoomDBtn") || seen("turnRBtn"));
    }

    [Fact]
    public void newGameShowsTurnButtonsAfterTwoSeconds()
    {
        Host.load(prefs);
        // Loading runs the engine until idle, and a new game must settle between 2 and 2.1
        // seconds, when the turn buttons appear.
        Assert.InRange(Engine.time, 2f, 2.1f);
        Assert.True(seen("turnLBtn") && seen("turnRBtn"));
        Assert.False(seen("zoomDBtn"));
        // Both ads are requested at start, banner before interstitial.
        Assert.Equal(new[] { "banner", "interstitial" }, AdMobManager.Instance.requested);
        Assert.True(SoundManager.Instance.bgmSource.isPlaying);
        Assert.Equal(0, hint);
    }

    [Fact]
    public void restartKeepsPickupsItemsInstalledCardAndHint()
    {
        // Progress starts with the ladder placed and a card held. Five pickups follow, then a
        // climb to the binder, where the card is used.
        resume("R01_Ladder00_01", "Item_Card_00");
        play("R00_Get_Bar_00,R00_Get_Lever_00,R05_Get_Software_00,R05_Get_RedMarble_00,R04_Get_LastKey_00");
        play(climb + ",turnR,pushZoom00Btn 0,pushZoom01Btn 0,select Item_Card_00,R05_Check_Binder00_01");
        Host.load(prefs);
        // After reloading, none of the picked-up objects reappears. The bar holds the five items
        // in pickup order, and the used card is gone.
        Assert.DoesNotContain(new[] { "Get_Bar_00", "Get_Lever_00", "Get_Lever_00Obj", "Get_Software_00",
            "Get_RedMarble_00", "Get_LastKey_00" }, seen);
        Assert.Equal(new[] { "Item_Bar_00", "Item_Lever_00", "Item_Software_00", "Item_RedMarble_00",
            "Item_LastKey_00" }, items);
        Assert.True(seen("Set_MarblePanel") && seen("Image_BinderAlpha[0]"));
        Assert.Equal(20, hint);
    }

    [Fact]
    public void restartPutsBackWhatWasInstalled()
    {
        // SetRed, SetBlue and SetYellow take the values 1, 3 and 5, which are checked below
        // against the sprites of marble slots 0, 2 and 4.
        resume("Set_Item_Lever_00 Set_DuckImage Set_Item_Software_00 R01_Ladder00_01 Set_Battery_00 SetRed=1 SetBlue=3 SetYellow=5");
        Assert.All(new[] { "Set_Lever_00", "Btn_Left_Lever", "Btn_Right_Lever", "Image_Duck00", "Set_Software_00" },
            name => Assert.True(seen(name)));
        // Once the duck and the software are installed, their check buttons are no longer shown.
        Assert.False(seen("Btn_CheckDuck") || seen("Btn_R01_Check_Software"));
        // With the ladder placed, room 1 shows its second background, the same sprite the ladder
        // test expects.
        Assert.Equal("sprite_Room01_02", Host.find("FloorPanel01").GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "Sp_Mable[0]", "Sp_Mable[1]", "Sp_Mable[2]" }, new[] { 0, 2, 4 }.Select(i =>
            Host.find("Image_Mable[" + i + "]").GetComponent<Image>().sprite.name));
        // The battery's text and the software's text blink.
        float[] before = { Host.find("GameText").GetComponent<CanvasGroup>().alpha, Host.find("GameText2").GetComponent<CanvasGroup>().alpha };
        // A single engine step must change both alphas, so the blinking restarts right after
        // loading.
        Engine.step();
        Assert.NotEqual(before[0], Host.find("GameText").GetComponent<CanvasGroup>().alpha);
        Assert.NotEqual(before[1], Host.find("GameText2").GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void turnsGoRoundTheRoomsBothWaysAndDropTapsDuringAMove()
    {
        Host.load(prefs);
        // The four rooms form a ring: right from 0 goes to 1, left from 0 goes to 3.
        play("turnR");
        Assert.Equal("FloorPanel01", floor);
        play("turnL");
        Assert.Equal("FloorPanel00", floor);
        // After a slide back, panel 0 ends exactly at x 0.
        Assert.Equal(0, Host.find("FloorPanel00").transform.localPosition.x);
        play("turnL");
        Assert.Equal("FloorPanel03", floor);
        play("turnR");
        Assert.Equal("FloorPanel00", floor);
        // These two turns are called directly, with no frames between them. The second arrives
        // while the first move is still under way and is dropped, so after Host.play only one turn
        // has happened: room 1, not room 2.
        Host.game.turnR();
        Host.game.turnR();
        Host.play();
        Assert.Equal("FloorPanel01", floor);
    }

    [Fact]
    public void zoomOpensEachLevelAndZoomDownGoesBackOne()
    {
        resume("GA_GoWell01");
        // With GA_GoWell01 set, tapping zoom 1 and then zoom 2 opens the second-level view.
        // Turning is hidden while the zoom-down button shows.
        play("pushZoom00Btn 1,pushZoom01Btn 2");
        Assert.True(seen("floor00Zoom01[2]") && seen("zoomDBtn"));
        Assert.False(seen("turnRBtn"));
        play("zoomDown,zoomDown,turnR,R01_Game,R01_Game00_01,R01_Game00_02");
        Assert.True(seen("floor01Zoom02[0]"));
        // Each zoomDown goes back exactly one level. Here zoom 02 returns to zoom 01, and two more
        // return to the room with the turn button.
        play("zoomDown");
        Assert.False(seen("floor01Zoom02[0]"));
        Assert.True(seen("floor01Zoom01[0]"));
        play("zoomDown,zoomDown");
        Assert.False(seen("floor01Zoom00[0]") || seen("zoomDBtn"));
        Assert.True(seen("turnRBtn"));
        play("turnL,R00_Go_Well");
        // With the well flag set, R00_Go_Well opens the fourth view of the well zoom.
        Assert.True(seen("floor00Zoom01[3]"));
    }

    [Fact]
    public void menuHidesTheRoomBannerAndShowsItAgainOnClose()
    {
        Host.load(prefs);
        play("turnR,turnR,menuOpen");
        Assert.True(seen("MenuCanvas"));
        // Opening the menu in room 2 adds a second banner and hides the room's own. Closing the
        // menu reverses both.
        Assert.Equal(new[] { false, true }, bannersShown);
        play("menuClose");
        Assert.False(seen("MenuCanvas"));
        Assert.Equal(new[] { true, false }, bannersShown);
    }

    [Fact]
    public void menuOverTheTvHidesBanner2AndShowsItAgainOnClose()
    {
        Host.load(prefs);
        play("turnR,turnR,pushZoom00Btn 0,menuOpen");
        // Over the TV the list already holds two banners, and the menu's becomes the third. Only
        // the last-opened layer's banner is shown.
        Assert.Equal(new[] { false, false, true }, bannersShown);
        play("menuClose");
        Assert.Equal(new[] { false, true, false }, bannersShown);
    }

    [Fact]
    public void room2ShowsBanner1AndTheTvBanner2WithIdsInOrder()
    {
        Host.load(prefs);
        play("turnR,turnR");
        // The room banner shows only in room 2. It is hidden when the player turns away or zooms
        // into another view, and returns on the way back.
        Assert.Equal(new[] { true }, bannersShown);
        play("turnR");
        Assert.Equal(new[] { false }, bannersShown);
        play("turnL");
        Assert.Equal(new[] { true }, bannersShown);
        play("pushZoom00Btn 1");
        Assert.Equal(new[] { false }, bannersShown);
        play("zoomDown");
        Assert.Equal(new[] { true }, bannersShown);
        play("pushZoom00Btn 0");
        Assert.Equal(new[] { false, true }, bannersShown);
        play("menuOpen");
        // The three ad getters return 0, 1 and 2 in order.
        Assert.Equal(new[] { 0, 1, 2 }, new[] { Host.game.getAd1(), Host.game.getAd2(), Host.game.getAd3() });
    }

    // The panel is 600x100 at y; the screen is twice the 1136-high reference.
    [Theory]
    [InlineData(RuntimePlatform.Android, 200, 40, 636, 1200, 200)]
    [InlineData(RuntimePlatform.Android, -300, 40, 1636, 1200, 200)]
    [InlineData(RuntimePlatform.IPhonePlayer, 200, 20, 318, 600, 100)]
    [InlineData(RuntimePlatform.IPhonePlayer, -300, 20, 818, 600, 100)]
    public void bannerSitsOverItsPanel(RuntimePlatform platform, float panelY, float left, float top, float width, float height)
    {
        Host.load(prefs);
        Application.platform = platform;
        // 2272 is twice the 1136 reference height, so the scale is 2. Android values are in
        // pixels: width 600×2=1200, height 200, left (1280−1200)/2=40. For panelY 200 the panel's
        // top edge sits at 250, which is 568−250=318 reference units below the top, times 2 = 636;
        // for −300, (568+250)×2 = 1636. The iPhone cases expect exactly half of each Android
        // value.
        Screen.width = 1280;
        Screen.height = 2272;
        Host.find("panelObj").transform.localPosition = new Vector3(0, panelY, 0);
        Host.find("panelObj").GetComponent<RectTransform>().sizeDelta = new Vector2(600, 100);
        play("turnR,turnR");
        Assert.Equal(new[] { left, top, width, height }, new[] { banners[0].x, banners[0].y, banners[0].width, banners[0].height });
    }

    [Fact]
    public void pickupHidesItsObjectsFillsTheBarAndIsSaved()
    {
        Host.load(prefs);
        // The lever and the blue marble are each tapped twice. The second taps add nothing, and
        // all three of the marble's objects vanish.
        play("R00_Get_Lever_00,R04_Get_BlueMarble_00,R04_Get_BlueMarble_00,R00_Get_Lever_00");
        Assert.DoesNotContain(new[] { "Get_Lever_00", "Get_Lever_00Obj", "Get_BlueMarble_00", "Get_BlueMarble_00_1",
            "Get_BlueMarble_00_2" }, seen);
        Assert.Equal(new[] { "Item_Lever_00", "Item_BlueMarble_00" }, items);
        // Two pickups leave the hint count at 2.
        Assert.Equal(2, hint);
        Host.load(prefs);
        // After a reload, the pickup is saved as 1 under the item's own name.
        Assert.Equal(1, PlayerPrefs.GetInt("Item_BlueMarble_00"));
    }

    // Each spot, tapped with no item and with another one, then with its own (more in the puzzles and movies).
    [Theory]
    [InlineData("", "Item_Bar_00", "pushZoom00Btn 3", "R00_Go_Well01", "floor00Zoom01[3]")]
    [InlineData("", "Item_Scissors_00", "turnR,turnR,R02_Go_Locker00", "R02_Check_Locker00_01", "floor02Zoom01[0]")]
    [InlineData("Item_Duck_00 R00_FireWorks00_01", "Item_Bucket_02", "R00_Go_FireWorks00", "R00_Check_Bucket02", "floor00Zoom02[0]")]
    public void onlyTheRightItemWorksOnASpot(string progress, string item, string way, string spot, string changes)
    {
        // The carrot is only there to be the wrong item. The spot is tapped with nothing selected,
        // then with the carrot, and neither tap uses an item or changes the view.
        resume(progress, item + ",Item_Carrot_00");
        play(way + "," + spot + ",select Item_Carrot_00," + spot);
        Assert.Equal(2, items.Count);
        Assert.False(seen(changes));
        // Only the matching item is used up, leaving the carrot alone on the bar.
        play("select " + item + "," + spot);
        Assert.Equal(new[] { "Item_Carrot_00" }, items);
        Assert.True(seen(changes));
    }

    [Fact]
    public void itemViewsTurnTheKeyHolderAndCombineItems()
    {
        resume("", "Item_KeyHolder_00,Item_Bottle_00,Item_Rope_00,Item_Bucket_00");
        // Selecting an item already selected opens its close-up panel.
        play("select Item_KeyHolder_00,select Item_KeyHolder_00");
        Assert.True(seen("itemPanel"));
        Assert.Equal("Item_KeyHolder_00", Host.itemManager.panelItemName);
        // Eight presses of dial 0 and five of dial 1 turn the key holder into its _01 form.
        play("Btn_KeyHolder 0*8,Btn_KeyHolder 1*5");
        Assert.Equal("Item_KeyHolder_01", Host.itemManager.panelItemName);
        // Selecting another item while a panel is open and tapping the panel item combines the
        // two. The bottle and key holder give a battery; the rope and bucket give Bucket_01.
        play("select Item_Bottle_00,tapKeyHolder");
        Assert.Equal("Item_Battery_00", Host.itemManager.panelItemName);
        play("select Item_Rope_00,select Item_Rope_00,select Item_Bucket_00,tapRope");
        Assert.Equal("Item_Bucket_01", Host.itemManager.panelItemName);
        Assert.Equal(new[] { "Item_Battery_00", "Item_Bucket_01" }, items);
    }

    // Each puzzle: the way to it (using the item it needs), a wrong input that does not open it, then the right one.
    [Theory]
    [InlineData("", "", "turnR,turnR,pushZoom00Btn 0,R02_Go_TVLeft00", "R02_Btn_Triangle 1",
        "R02_Btn_Triangle 1,R02_Btn_Triangle 0,R02_Btn_Triangle 3,R02_Btn_Triangle 4", "GA_KeyHolder", "floor02Zoom02[1]")]
    [InlineData("", "Item_KeyHolder_00", "select Item_KeyHolder_00,select Item_KeyHolder_00", "Btn_KeyHolder 0*5",
        "Btn_KeyHolder 0*3,Btn_KeyHolder 1*5", "checkKeyHolder", "itemPanel")]
    [InlineData("", "Item_Lever_00", "turnL,R03_Go_Pipe00,select Item_Lever_00,R03_Set_Lever_00", "R03_Btn_LeverRL 0*5",
        "R03_Btn_LeverRL 1,R03_Btn_LeverRL 0,R03_Btn_LeverRL 1,R03_Btn_LeverRL 0*2", "GA_R03_Pipe00_01", "floor03Zoom01[1]")]
    [InlineData("", "Item_Battery_00", "turnR,R01_Game,R01_Game00_01,R01_Game00_02,select Item_Battery_00,R01_Set_Battery",
        "R01_BtnGameButton 0*7",
        "R01_BtnGameButton 0,R01_BtnGameButton 1,R01_BtnGameButton 3,R01_BtnGameButton 0,R01_BtnGameButton 5,R01_BtnGameButton 4,R01_BtnGameButton 2",
        "R01_Game00_04", "floor01Zoom04[0]")]
    [InlineData("Set_Battery_00 R01_Game00_04", "Item_Software_00", "turnR,R01_Game,select Item_Software_00,R01_Check_Software",
        "R01_BtnGameButton2 0*7",
        "R01_BtnGameButton2 5,R01_BtnGameButton2 4,R01_BtnGameButton2 1,R01_BtnGameButton2 0,R01_BtnGameButton2 3,R01_BtnGameButton2 2,R01_BtnGameButton2 5",
        "R02_TVBottom00_01", "GameText2")]
    [InlineData("", "Item_Brush_00", "turnR,R01_Go_Sofa00,R01_Go_Sofa00_00,select Item_Brush_00,R01_Check_Sofa00_01", "R01_Btn_Sofa 0",
        "R01_Btn_Sofa 1*2,R01_Btn_Sofa 3*3", "R01_Sofa00_02", "floor01Zoom03[1]")]
    [InlineData("R01_Ladder00_01", "", climb + ",turnR,R05_Go_Drum00", "R05_Btn_Drum 0",
        "R05_Btn_Drum 0*4,R05_Btn_Drum 1*4,R05_Btn_Drum 2*3,R05_Btn_Drum 3*5", "R05_Drum00_01", "floor05Zoom01[2]")]
    [InlineData("R01_Ladder00_01", "Item_Duck_00", climb + ",turnR,R05_Go_Duck00,select Item_Duck_00,R05_Set_Item_Duck_00", "R05_PushDuck 2",
        "R05_PushDuck 2*3,R05_PushDuck 0,R05_PushDuck 1*3,R05_PushDuck 3*2", "R05_Duck00_01", "floor05Zoom01[3]")]
    [InlineData("R01_Ladder00_01", "Item_RedKey_00", climb + ",turnR,R05_Go_Cabinet00,select Item_RedKey_00,R05_Check_Cabinet",
        "R05_Btn_Cabinet 1",
        "R05_Btn_Cabinet 0*3,R05_Btn_Cabinet 2*5,R05_Btn_Cabinet 3*2", "R05_Cabinet00_02", "floor05Zoom02[0]")]
    [InlineData("R01_Ladder00_01 Set_MarblePanel", "", climb + ",turnR,R05_Go_Binder", "Btn_BinderAlpha 1",
        "Btn_BinderAlpha 0*2,Btn_BinderAlpha 3*3", "R04_BlackBoard00_01", "floor05Zoom01[0]")]
    [InlineData("R01_Ladder00_01 R04_BlackBoard00_01", "Item_RedMarble_00,Item_BlueMarble_00,Item_YellowMarble_00",
        climb + ",R04_Go_BlackBoard00", "select Item_RedMarble_00,R04_Btn_BlackBoardPanel 1",
        "R04_Btn_BlackBoardPanel 1,select Item_RedMarble_00,R04_Btn_BlackBoardPanel 0,select Item_BlueMarble_00,R04_Btn_BlackBoardPanel 2,select Item_YellowMarble_00,R04_Btn_BlackBoardPanel 4",
        "R04_BlackBoard00_02", "floor04Zoom02[0]")]
    public void puzzleOpensOnItsAnswerOnly(string progress, string held, string way, string wrong, string right, string solved, string opens)
    {
        resume(progress, held);
        // The wrong input comes first, and the right input continues from it. For the key holder,
        // 5 presses plus 3 more make the same 8 as in the item view test.
        play(way + "," + wrong);
        // The solved flag still reads 0 after the wrong input and 1 after the right one.
        Assert.Equal(0, PlayerPrefs.GetInt(solved));
        play(right);
        Assert.Equal(1, PlayerPrefs.GetInt(solved));
        Assert.True(seen(opens));
        // Any movie the solution starts must have ended, with the controls back.
        moviesOver();
    }

    [Theory]
    [InlineData("Set_Battery_00", "R01_BtnGameButton", "GameText")]
    [InlineData("Set_Battery_00 R01_Game00_04 Set_Item_Software_00", "R01_BtnGameButton2", "GameText2")]
    public void wrongCommandRunShakesAndResetsTheText(string progress, string button, string text)
    {
        resume(progress);
        // Each button press adds a symbol to the text. Buttons 0 then 3 give "←↓".
        play("turnR,R01_Game," + button + " 0," + button + " 3");
        Assert.Equal("←↓", Host.find(text).GetComponent<Text>().text);
        play(button + " 4*5");
        // After five presses of button 4, the text is back to the bare "|", and its x ends at −7.
        Assert.Equal("|", Host.find(text).GetComponent<Text>().text);
        Assert.Equal(-7, Host.find(text).transform.localPosition.x);
    }

    [Fact]
    public void ladderClimbsBetweenRoom1AndFloors4And5()
    {
        resume("", "Item_Ladder_00");
        // Placing the ladder switches room 1 to its second background, as in the restart test.
        play("turnR,R01_Go_Ladder00,select Item_Ladder_00,R01_Check_Ladder00_01");
        Assert.Equal("sprite_Room01_02", Host.find("FloorPanel01").GetComponent<Image>().sprite.name);
        play("R01PushLadder");
        // Floors 4 and 5 are reached only by the ladder. They turn into each other, and
        // R04PushLadder returns to room 1, whose ring of turns still works.
        Assert.Equal("FloorPanel04", floor);
        Assert.True(seen("turnRBtn"));
        play("turnR");
        Assert.Equal("FloorPanel05", floor);
        play("turnL");
        Assert.Equal("FloorPanel04", floor);
        play("R04PushLadder");
        Assert.Equal("FloorPanel01", floor);
        play("turnR");
        Assert.Equal("FloorPanel02", floor);
    }

    // Each movie: the way to it and the tap that starts it; its frames come into view in order.
    [Theory]
    [InlineData("GA_GoWell01", "Item_Bucket_01", "R00_Go_Well,select Item_Bucket_01", "R00_CheckBucket", "Movie_Well00,Movie_Well01")]
    [InlineData("", "Item_KeyHolder_01,Item_Bottle_00", "select Item_KeyHolder_01,select Item_KeyHolder_01,select Item_Bottle_00",
        "tapKeyHolder", "Movie_Bottle00,Movie_Bottle01")]
    [InlineData("", "Item_BlackKey_00", "turnR,turnR,pushZoom00Btn 0,R02_TVRight,select Item_BlackKey_00",
        "R02_Check_TVRight00_01", "Movie_BlackKey00,Movie_BlackKey01")]
    [InlineData("", "Item_Lighter_00", "R00_Go_FireWorks00,select Item_Lighter_00", "R00_Go_FireWorks00_01",
        "Movie_Fireworks00,Movie_Fireworks01")]
    [InlineData("R01_Ladder00_01", "Item_Carrot_00", climb + ",select Item_Carrot_00", "R04_Check_Carrot", "Movie_Rabbit00")]
    [InlineData("R01_Ladder00_01", "Item_Lighter_00", climb + ",R04_Go_BlackBoard00,R04_Go_NoteBook00,select Item_Lighter_00",
        "R04_Check_NoteBook00_02", "Movie_Notebook00,Movie_Notebook01")]
    public void moviePlaysItsFramesInOrderThenLeaves(string progress, string held, string way, string start, string frames)
    {
        resume(progress, held);
        play(way);
        List<string> order = new List<string>();
        // The start method is found by name among GameManager's public methods and called with no
        // arguments. This skips the tap layer, so no frame passes before recording begins.
        typeof(GameManager).GetMethod(start).Invoke(Host.game, null);
        while (Engine.busy)
        {
            Engine.step();
            // Each listed frame is recorded the first time it is seen. Frames not in the list are
            // ignored, so the check is that every listed frame shows, in the listed order.
            order.AddRange(frames.Split(',').Where(frame => seen(frame) && !order.Contains(frame)));
        }
        Assert.Equal(frames.Split(','), order);
        moviesOver();
    }

    [Fact]
    public void hintCountFollowsProgressAndIsSaved()
    {
        Host.load(prefs);
        play("R00_Get_Bar_00");
        // Per the case below, bar, then lever and key holder, then bottle move the hint count 1,
        // 2, 4. The count survives a reload.
        Assert.Equal(1, hint);
        play("R00_Get_Lever_00,R02_Get_KeyHolder_00");
        Assert.Equal(2, hint);
        play("R03_Get_Bottle_00");
        Assert.Equal(4, hint);
        Host.load(prefs);
        Assert.Equal(4, hint);
    }

    [Theory]
    [InlineData("Item_Bar_00 Item_Lever_00 Item_Bottle_00", "R02_Get_KeyHolder_00", 4)]
    [InlineData("Item_KeyHolder_00 checkKeyHolder", "R03_Get_Bottle_00", 5)]
    [InlineData("", "R02_Get_Rope_00", 0)]
    [InlineData("Item_Rope_00", "R02_Get_Ladder_00", 10)]
    public void hintCountTakesTheBranchOfWhatIsHeld(string progress, string taps, int expected)
    {
        resume(progress);
        // The hint count after a pickup depends on what was picked up before. For example, the key
        // holder with bar, lever and bottle already held gives 4, while a rope picked up first
        // gives 0.
        play(taps);
        Assert.Equal(expected, hint);
    }

    [Fact]
    public void lastKeyOpensTheDoorToTheCredits()
    {
        resume("", "Item_LastKey_00");
        play("pushZoom00Btn 0,R00_Go_Door00_01");
        // Without the key, the door only plays doNotOpenAudio, and no scene is loaded.
        Assert.Equal("doNotOpenAudio", sounds.Last());
        Assert.Null(SceneManager.GetActiveScene().name);
        play("select Item_LastKey_00,R00_Go_Door00_01");
        // With the key, the door plays openDoorAudio, stops the background music, loads
        // CreditScene and saves HappyEnd as 1.
        Assert.Contains("openDoorAudio", sounds);
        Assert.False(SoundManager.Instance.bgmSource.isPlaying);
        Assert.Equal("CreditScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("HappyEnd"));
    }

    [Fact]
    public void unknownTapOrBadArgumentIsSaidAndTheGameGoesOn()
    {
        Host.load(prefs);
        // An unknown tap name is reported with a trailing newline. A non-numeric argument and an
        // out-of-range argument both start with "bad argument". Play then carries on, as the
        // following turn shows.
        Assert.Equal("no tap named fly\n", Host.tap("fly"));
        Assert.StartsWith("bad argument", Host.tap("pushZoom00Btn x"));
        Assert.StartsWith("bad argument", Host.tap("pushZoom00Btn 12"));
        play("turnR");
        Assert.Equal("FloorPanel01", floor);
    }
}
