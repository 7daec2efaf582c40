/*
 * Tab bar that puts one of three panels on screen. Each tab action first parks all panels off
 * screen, resets every tab button to white and plays the button sound. It then centres its own
 * panel and darkens its button to grey. The leaderboard tab opens the Social leaderboard UI
 * instead of a panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class Navigation : MonoBehaviour
{
    //panel
    public Image KoleksiPanel;
    public Image RoomPanel;
    public Image ShopPanel;


    //button
    public Button KoleksiButton;
    public Button RoomButton;
    public Button LeaderboardButton;
    public Button ShopButton;

    // Start is called before the first frame update
    void Start()
    {
        // Opening on the Koleksi tab also plays the button sound once at start, through
        // ResetButton.
        KoleksiAction();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ResetButton() {
        KoleksiButton.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        RoomButton.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        LeaderboardButton.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        ShopButton.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

        // Requires a scene object named buttonPushSound with an AudioSource.
        GameObject.Find("buttonPushSound").GetComponent<AudioSource>().Play();
    }

    public void KoleksiAction()
    {
        HideAllPanel();
        ResetButton();
        KoleksiPanel.transform.position = new Vector3(Screen.width/2, Screen.height/2,0);
        KoleksiButton.GetComponent<Image>().color = new Color32(144, 144, 144, 255);
        
    }

    public void RoomAction()
    {
        HideAllPanel();
        ResetButton();
        RoomPanel.transform.position = new Vector3(Screen.width/2, Screen.height/2,0);
        RoomButton.GetComponent<Image>().color = new Color32(144, 144, 144, 255);
    }

    public void ShopAction()
    {
        HideAllPanel();
        ResetButton();
        ShopPanel.transform.position = new Vector3(Screen.width/2, Screen.height/2,0);
        ShopButton.GetComponent<Image>().color = new Color32(144, 144, 144, 255);
    }

    /// <summary>
    /// Moves the panels below and left of the screen, at negative width and height, instead of
    /// disabling them.
    /// </summary>
    void HideAllPanel()
    {
        //panel
        KoleksiPanel.transform.position = new Vector3(Screen.width * -1, Screen.height * -1,0);
        RoomPanel.transform.position = new Vector3(Screen.width * -1, Screen.height * -1,0);
        ShopPanel.transform.position = new Vector3(Screen.width * -1, Screen.height * -1,0);
    }

    public void LeaderboardAction()
    {
        // Leaves the panels and button colours as they are.
        Social.ShowLeaderboardUI();
    }
}
