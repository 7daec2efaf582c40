/*
 * Drives the game's scripts through the Unity stub. Each test loads Login, which signs in and goes
 * on to Main, and then clicks buttons by path, runs frames with Program.Run, and reads back texts,
 * positions, red channels and the saved preferences file. The constructor points PlayerPrefs at a
 * fresh temporary file, signs in as Ana with the network up, captures the console and registers
 * the layouts. Dispose deletes the file. Sounds, the leaderboard call and exiting are seen only
 * through console output.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time over the engine stand-in's static state.
public class JobTests : IDisposable
{
    /// <summary>
    /// (360, 640, 0), which is where a shown panel sits.
    /// </summary>
    static readonly Vector3 Centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    /// <summary>
    /// Created empty for each test. PlayerPrefs reads an empty file as holding no keys, so every
    /// test starts with no coins and no stock.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        Environment.SetEnvironmentVariable("GUNDU_PREFS", prefs);
        Environment.SetEnvironmentVariable("GUNDU_ACCOUNT", "Ana");
        // Set explicitly so that a test doesn't depend on this machine's network.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Captured so tests can check "AudioSource.Play", "Social.ShowLeaderboardUI" and "exit"
        // lines.
        Console.SetOut(console);
        Scenes.Register();
    }

    public void Dispose() => File.Delete(prefs);

    static void StartGame()
    {
        SceneManager.LoadScene("Login");
        Program.Run();
    }

    /// <summary>
    /// An unknown path makes Find return null and the test fail with an exception. The frames after
    /// the click let any scene it asked for load.
    /// </summary>
    static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        Program.Run();
    }

    static string Shown(string path) => GameObject.Find(path).GetComponent<Text>().text;
    static Vector3 At(string path) => GameObject.Find(path).transform.position;
    /// <summary>
    /// The red channel: 144 marks the chosen tab's button, and 255 is the default white.
    /// </summary>
    static byte Grey(string path) => GameObject.Find(path).GetComponent<Image>().color.r;
    static Sprite SpriteOf(string path) => GameObject.Find(path).GetComponent<Image>().sprite;
    /// <summary>
    /// The raw key=value lines, so a test can check for a substring such as "roomke=2".
    /// </summary>
    string Saved => File.ReadAllText(prefs);

    [Fact]
    public void SignIn_WelcomesTheAccountAndLoadsMain()
    {
        // Clears the configuration, so the assertion below proves that Login set it.
        PlayGamesPlatform.InitializeInstance(null);
        SceneManager.LoadScene("Login");
        // A single frame lays out and starts Login. Main is only pending after it, so Login's
        // texts can still be read.
        Engine.Frame();
        Assert.Equal("Version 1.0", Shown("AppVersion"));
        Assert.Equal("Welcome Ana", Shown("Message"));
        Assert.True(PlayGamesPlatform.Configuration.SavedGames);
        Program.Run();
        Assert.Equal("Main", Engine.Scene);
    }

    [Fact]
    public void SignIn_WithNoAccountOrNoNetwork_BringsTheRetryButtonBack()
    {
        Vector3 retry = new Vector3(Screen.width / 2, Screen.height / 4, 0);
        // With no account, Authenticate reports false.
        Environment.SetEnvironmentVariable("GUNDU_ACCOUNT", null);
        StartGame();
        Assert.Equal("Failed", Shown("Message"));
        Assert.Equal(retry, At("RestartButton"));

        Environment.SetEnvironmentVariable("GUNDU_ACCOUNT", "Ana");
        Application.internetReachability = NetworkReachability.NotReachable;
        Click("RestartButton");
        Assert.Equal("Check Internet Connection....", Shown("Message"));
        Assert.Equal(retry, At("RestartButton"));
    }

    [Fact]
    public void Menu_ShowsTheSavedCoins()
    {
        PlayerPrefs.SetInt("Coin", 120);
        StartGame();
        Assert.Equal("120", Shown("CoinText"));
    }

    [Fact]
    public void Profile_ShowsTheSignedInNameAndPicture()
    {
        StartGame();
        Assert.Equal("Ana", Shown("UsernameText"));
        Assert.Same(Social.localUser.image, SpriteOf("UserImage").texture);
    }

    [Fact]
    public void Tabs_CentreTheChosenPanelAndGreyItsButton()
    {
        StartGame();
        Assert.Equal(Centre, At("KoleksiPanel"));
        Assert.Equal(144, Grey("KoleksiButton"));
        // Clearing the console means the check below sees only what this click printed.
        console.GetStringBuilder().Clear();
        Click("ShopButton");
        Assert.Equal(Centre, At("ShopPanel"));
        Assert.NotEqual(Centre, At("KoleksiPanel"));
        Assert.NotEqual(Centre, At("RoomPanel"));
        Assert.Equal(144, Grey("ShopButton"));
        Assert.Equal(255, Grey("KoleksiButton"));
        Assert.Contains("AudioSource.Play buttonPushSound", console.ToString());
    }

    [Fact]
    public void Leaderboard_AsksForThePlatformUIAndLeavesTheTabs()
    {
        StartGame();
        Click("LeaderboardButton");
        Assert.Contains("Social.ShowLeaderboardUI", console.ToString());
        Assert.Equal(Centre, At("KoleksiPanel"));
        Assert.Equal(144, Grey("KoleksiButton"));
        Assert.Equal(255, Grey("LeaderboardButton"));
    }

    [Fact]
    public void MarbleDetail_ShowsTheClickedMarbleAndCloses()
    {
        StartGame();
        Click("KoleksiPanel/GunduBiru");
        Assert.Contains("GunduPlayer=GunduBiru", Saved);
        Assert.Equal("Gundu Biru", Shown("GunduTitleText"));
        Assert.Equal("A heavy blue stone marble.", Shown("GunduDetailText"));
        // The detail panel shows the clicked marble's very sprite, not a copy.
        Assert.Same(SpriteOf("GunduBiru/GunduImage"), SpriteOf("GunduDetailPanel/GunduImage"));
        Assert.Equal(Centre, At("GunduDetailPanel"));
        Click("GunduDetailPanel/CloseButton");
        Assert.NotEqual(Centre, At("GunduDetailPanel"));
    }

    [Fact]
    public void Practice_MarksPracticeAndLoadsPlayGame()
    {
        StartGame();
        Click("KoleksiPanel/GunduMerah");
        Click("GunduDetailPanel/PracticeButton");
        Assert.Contains("isPractice=1", Saved);
        Assert.Equal("PlayGame", Engine.Scene);
    }

    [Fact]
    public void Room_SavesTheRoomAndMarbleThenLoadsPlayGame()
    {
        StartGame();
        Click("RoomButton");
        Assert.Equal(Centre, At("RoomPanel"));
        Click("RoomPanel/Room2");
        Assert.Contains("roomke=2", Saved);
        Assert.Equal(Centre, At("PilihGunduPanel"));
        Click("PilihGunduPanel/CloseButton");
        Assert.NotEqual(Centre, At("PilihGunduPanel"));
        Click("PilihGunduPanel/GunduBiru");
        Assert.Contains("NamaGundu=GunduBiru", Saved);
        Assert.Contains("isPractice=0", Saved);
        Assert.Equal("PlayGame", Engine.Scene);
    }

    [Fact]
    public void ShopItem_ShowsItsStockAndDetail()
    {
        PlayerPrefs.SetInt("GunduEmas", 3);
        StartGame();
        Assert.Equal("3", Shown("GunduEmas/stock/Text"));
        Assert.Equal("0", Shown("Kapur/stock/Text"));
        Click("ShopPanel/GunduEmas");
        Assert.Equal("Gundu Emas", Shown("ItemTitleText"));
        Assert.Equal("A golden marble.", Shown("ItemDetailText"));
        Assert.Equal("Buy (150 Coins)", Shown("BuyButton/Text"));
        Assert.Equal(Centre, At("ShopDetailPanel"));
        Click("ShopDetailPanel/CloseButton");
        Assert.NotEqual(Centre, At("ShopDetailPanel"));
    }

    [Fact]
    public void Buy_TakesThePriceWhileCoinsCoverIt_AndKeepsCoinsAndStockForTheNextStart()
    {
        // Traced: 100 coins, then 50 after the first buy and 0 after the second. The third buy
        // costs 150 - 100 = 50 more than the coins held, so it changes nothing.
        PlayerPrefs.SetInt("Coin", 100);
        StartGame();
        Click("ShopPanel/Kapur");
        Click("BuyButton");
        Assert.Equal("50", Shown("CoinText"));
        Assert.Equal("1", Shown("Kapur/stock/Text"));
        Click("BuyButton");
        Assert.Equal("0", Shown("CoinText"));
        Assert.Equal("2", Shown("Kapur/stock/Text"));
        string saved = Saved;
        Click("BuyButton");
        Assert.Equal("0", Shown("CoinText"));
        Assert.Equal("2", Shown("Kapur/stock/Text"));
        // The refused buy must leave the file byte for byte unchanged.
        Assert.Equal(saved, Saved);
        // Loading the scenes again builds new objects, which read coins and stock back from the
        // file.
        StartGame();
        Assert.Equal("0", Shown("CoinText"));
        Assert.Equal("2", Shown("Kapur/stock/Text"));
    }

    [Fact]
    public void ExitDialog_ShowsOnEscapeClosesAndExits()
    {
        StartGame();
        Assert.NotEqual(Centre, At("ExitDialog"));
        // Held directly, since there is no command loop here. It is cleared straight after the
        // frames so later ones don't see Escape.
        Input.Held.Add(KeyCode.Escape);
        Program.Run();
        Input.Held.Clear();
        Assert.Equal(Centre, At("ExitDialog"));
        Click("ExitDialog/CloseButton");
        Assert.NotEqual(Centre, At("ExitDialog"));
        console.GetStringBuilder().Clear();
        Click("ExitDialog/ExitButton");
        Assert.Equal("exit", console.ToString().Trim());
    }

    [Fact]
    public void GameLog_IsClearedAtStartAndStaysOff()
    {
        StartGame();
        Assert.Equal("", Shown("GameLog"));
        GameLog.Log("hello");
        // Logging after start still leaves the text empty.
        Assert.Equal("", Shown("GameLog"));
    }
}
