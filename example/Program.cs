// The example: plays the engine's part for the game's scripts. Scenes lays out the Login and Main
// scenes as the engine's scene files would hold them; Program loads Login, then reads commands, one a
// line (click PATH, key NAME, show), and runs a frame after each.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects when Engine loads that scene by name. Register must run before the
/// first LoadScene, because Frame looks the layout up by scene name, and a name with no layout
/// gives an empty scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The parent sets the object's path, such as "KoleksiPanel/GunduBiru", which is what Find
    /// matches against. The parent takes no part in position.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return new GameObject(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A button is an object that has both an Image and a Button. When onClick is null, the
    /// delegate stays empty and clicking the button does nothing.
    /// </summary>
    static Button Wire(string name, GameObject parent, Action onClick = null)
    {
        Button button = Add<Image>(name, parent).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static void Hide(Component panel)
    {
        // Moves the panel to (-720, -1280, 0), which is off the 720 by 1280 screen. The tests
        // count a panel as shown only when it sits at the screen centre.
        panel.transform.position = new Vector3(Screen.width * -1, Screen.height * -1, 0);
    }

    /// <summary>Art is a blank placeholder.</summary>
    static Sprite Blank()
    {
        // Each call makes a new sprite, so every marble's image is its own instance, and a test
        // can compare the detail panel's image with it by reference.
        return Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100f);
    }

    public static void Register()
    {
        Engine.Layouts["Login"] = LayLogin;
        Engine.Layouts["Main"] = LayMain;
    }

    static void LayLogin()
    {
        Login login = Add<Login>("Login");
        login.message = Add<Text>("Message");
        login.AppVersion = Add<Text>("AppVersion");
        login.RestartButton = Wire("RestartButton", null);
        // (360, 320, 0), from 720 / 2 and 1280 / 4. A failed sign-in must leave the button here.
        login.RestartButton.transform.position = new Vector3(Screen.width / 2, Screen.height / 4, 0);
    }

    /// <summary>
    /// Frame collects scripts in the order their objects were made, so the Start methods run in the
    /// order of the Add calls below.
    /// </summary>
    static void LayMain()
    {
        Add<SaveData>("SaveDataScript");
        Add<MainMenu>("MainMenu").CoinText = Add<Text>("CoinText");
        User user = Add<User>("User");
        user.UserImage = Add<Image>("UserImage");
        user.UsernameText = Add<Text>("UsernameText");
        // Its object name is what the tab test looks for in "AudioSource.Play buttonPushSound".
        Add<AudioSource>("buttonPushSound");
        Text log = Add<Text>("GameLog");
        // The test expects this to read empty once the scene has started.
        log.text = "Log";
        log.gameObject.AddComponent<GameLog>();

        Navigation navigation = Add<Navigation>("Navigation");
        navigation.KoleksiPanel = Add<Image>("KoleksiPanel");
        navigation.RoomPanel = Add<Image>("RoomPanel");
        navigation.ShopPanel = Add<Image>("ShopPanel");
        // Method groups bind to this navigation instance.
        navigation.KoleksiButton = Wire("KoleksiButton", null, navigation.KoleksiAction);
        navigation.RoomButton = Wire("RoomButton", null, navigation.RoomAction);
        navigation.LeaderboardButton = Wire("LeaderboardButton", null, navigation.LeaderboardAction);
        navigation.ShopButton = Wire("ShopButton", null, navigation.ShopAction);

        // Each marble is a button under KoleksiPanel. Its Gundu component holds the detail text,
        // the child GunduText holds the title, and the child GunduImage holds a blank sprite.
        void Marble(string name, string title, string detail)
        {
            GameObject marble = Wire(name, navigation.KoleksiPanel.gameObject).gameObject;
            marble.AddComponent<Gundu>().Detail = detail;
            Add<Text>("GunduText", marble).text = title;
            Add<Image>("GunduImage", marble).sprite = Blank();
        }
        Marble("GunduMerah", "Gundu Merah", "A light red glass marble.");
        Marble("GunduBiru", "Gundu Biru", "A heavy blue stone marble.");
        GunduDetail gunduDetail = Add<GunduDetail>("GunduDetailPanel");
        Hide(gunduDetail);
        // "GunduImage" now names three objects, and a bare Find returns the first marble's. That
        // is why the tests ask for "GunduDetailPanel/GunduImage".
        Add<Image>("GunduImage", gunduDetail.gameObject);
        Add<Text>("GunduTitleText", gunduDetail.gameObject);
        Add<Text>("GunduDetailText", gunduDetail.gameObject);
        Wire("CloseButton", gunduDetail.gameObject, gunduDetail.Close);
        Wire("PracticeButton", gunduDetail.gameObject, gunduDetail.Practice);

        // Room sits under RoomPanel, but PilihGunduPanel is a top-level object, so it is hidden on
        // its own.
        Room room = Add<Room>("Room", navigation.RoomPanel.gameObject);
        room.PilihGunduPanel = Add<Image>("PilihGunduPanel").gameObject;
        Hide(room.PilihGunduPanel.transform);
        Wire("Room1", navigation.RoomPanel.gameObject, () => room.MasukRoom(1));
        Wire("Room2", navigation.RoomPanel.gameObject, () => room.MasukRoom(2));
        // These names repeat the marbles under KoleksiPanel, which were made first. A bare
        // Find("GunduBiru") therefore returns the Koleksi button, not this one.
        Wire("GunduMerah", room.PilihGunduPanel, () => room.PilihGundu("GunduMerah"));
        Wire("GunduBiru", room.PilihGunduPanel, () => room.PilihGundu("GunduBiru"));
        Wire("CloseButton", room.PilihGunduPanel, room.ClosePilihGunduPanel);

        // Each item is a button under ShopPanel. Its object name is also the key under which
        // SaveData keeps its stock. The title goes in the child "Text", and "NAME/stock/Text" is
        // left empty for the stock count.
        void Item(string name, string title, int price, string detail)
        {
            GameObject item = Wire(name, navigation.ShopPanel.gameObject).gameObject;
            ShopItem shopItem = item.AddComponent<ShopItem>();
            shopItem.Price = price;
            shopItem.Detail = detail;
            Add<Text>("Text", item).text = title;
            Add<Text>("Text", new GameObject("stock", item));
        }
        Item("Kapur", "Kapur", 50, "Chalk for a steadier shot.");
        Item("GunduEmas", "Gundu Emas", 150, "A golden marble.");
        ShopItemDetail shopDetail = Add<ShopItemDetail>("ShopDetailPanel");
        Hide(shopDetail);
        Add<Image>("ItemImage", shopDetail.gameObject).sprite = Blank();
        Add<Text>("ItemTitleText", shopDetail.gameObject);
        Add<Text>("ItemDetailText", shopDetail.gameObject);
        // The Buy button's label is its child Text. For "Gundu Emas" the test expects it to read
        // "Buy (150 Coins)".
        Add<Text>("Text", Wire("BuyButton", shopDetail.gameObject, shopDetail.Buy).gameObject);
        Wire("CloseButton", shopDetail.gameObject, shopDetail.Close);

        ExitGame exit = Add<ExitGame>("ExitDialog");
        Hide(exit);
        Wire("CloseButton", exit.gameObject, exit.Close);
        Wire("ExitButton", exit.gameObject, exit.Exit);
    }
}

public static class Program
{
    /// <summary>
    /// LoadScene only marks Login as pending. Run then loads and starts it, and keeps running
    /// frames while any Start asks for another scene.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Login");
        Run();
        // Reads until the end of input, where ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null; )
        {
            // Splitting into at most two parts keeps the rest of the line as the argument. For
            // example, "click KoleksiPanel/GunduBiru" gives "click" and the path.
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                // "key" accepts only KeyCode names, that is Escape. "click" needs the object found
                // at that path to carry a Button. Anything else is reported and still followed by
                // a frame.
                if (words[0] == "show") Show();
                else if (words[0] == "key" && Enum.TryParse(argument, out KeyCode key)) Input.Held.Add(key);
                else if (words[0] == "click" && GameObject.Find(argument)?.GetComponent<Button>() is Button button) button.onClick.Invoke();
                else Console.WriteLine("No such command, key or button: " + line);
                // A frame runs after every command, so a click that asks for a scene loads and
                // starts it before the next line is read.
                Run();
            }
            catch (Exception e)
            {
                // Call invokes with DoNotWrapExceptions, so this prints the script's own exception
                // and the loop carries on.
                Console.WriteLine(e);
            }
            // Clearing here, including after an exception, means a key is held only for the frames
            // of the command that pressed it.
            Input.Held.Clear();
        }
    }

    /// <summary>One frame, and more while a scene loads, so that its objects have started.</summary>
    public static void Run()
    {
        // A loading frame lays the scene out and starts its scripts. If a Start calls LoadScene,
        // as a successful sign-in in Login does, Pending is set again and another frame runs.
        do Engine.Frame(); while (Engine.Pending != null);
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Engine.Scene);
        foreach (GameObject o in Engine.Objects)
        {
            // Prints path, position, then the Text's text, or the Image's colour when there is no
            // Text. For example: "KoleksiPanel/GunduBiru (0, 0, 0) RGBA(255, 255, 255, 255)".
            Console.WriteLine(o.Path + " " + o.transform.position + " " + (o.GetComponent<Text>()?.text ?? o.GetComponent<Image>()?.color.ToString()));
        }
    }
}
