/*
 * Signs the player in through the Google Play Games platform at startup and shows progress in the
 * message text. While an attempt runs, the restart button sits above the top of the screen. It
 * returns to its original height when the device is offline or sign-in fails, and clicking it
 * calls ActLogin again. Success loads the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour {
    public Text message;
    public Text AppVersion;
    public Button RestartButton;
    private float RestartPosY;

    // Start is called before the first frame update
    void Start() {
        AppVersion.text = "Version "+Application.version;
        RestartButton.onClick.AddListener(ActLogin);
        // Saved before ActLogin moves the button, so a failure can put it back.
        RestartPosY = RestartButton.transform.position.y;
        ActLogin();
    }

    public void ActLogin()
    {
        message.text = "Signin...";
        RestartButton.transform.position = new Vector3(Screen.width/2, Screen.height*2, 0);
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            message.text = "Check Internet Connection....";
            RestartButton.transform.position = new Vector3(Screen.width/2, RestartPosY, 0);
            return;
        }
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        // The result arrives in a callback, and only success leaves this scene.
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                message.text = "Welcome "+Social.localUser.userName;
                SceneManager.LoadScene("Main");
            } else {
                message.text = "Failed";
                RestartButton.transform.position = new Vector3(Screen.width/2, RestartPosY, 0);
            }
        });
    }

    // Update is called once per frame
    void Update() {
        
    }
}
