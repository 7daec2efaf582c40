/*
 * Detail panel that caches its child image and two text fields by path at Start. It is filled
 * through Init and slides on or off screen. Practice sets isPractice to 1 and loads the PlayGame
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GunduDetail : MonoBehaviour
{
    private Image GunduImage;
    private Text GunduTitleText;
    private Text GunduDetailText;

    void Start() {
        GunduImage = GameObject.Find(gameObject.name+"/GunduImage").GetComponent<Image>();
        GunduTitleText = GameObject.Find(gameObject.name+"/GunduTitleText").GetComponent<Text>();
        GunduDetailText = GameObject.Find(gameObject.name+"/GunduDetailText").GetComponent<Text>();
    }

    void Update() {
        
    }

    public void Close() {
        // Hidden by moving it off the left edge, not by deactivating it.
        transform.position = new Vector3(Screen.width*-1, Screen.height/2, 0);
    }

    public void Show() {
        transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
    }

    public void Init(string title, string detail) {
        GunduTitleText.text = title;
        GunduDetailText.text = detail;
    }

    public void Practice() {
        PlayerPrefs.SetInt( "isPractice" , 1);
        SceneManager.LoadScene("PlayGame");
    }
}
