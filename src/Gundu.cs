/*
 * Turns a button into an entry. When clicked, it stores its object name in PlayerPrefs under
 * GunduPlayer. It then fills the GunduDetailPanel with its own title text, Detail string and
 * sprite, and shows the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gundu : MonoBehaviour
{
    public string Detail;
    private Button click;
    private GameObject go;
    private Image GunduImage;

    void Start() {
        go = gameObject;
        click = GetComponent<Button>();
        click.onClick.AddListener( ShowDetail );
    }

    void Update() {
        
    }

    void ShowDetail() {
        PlayerPrefs.SetString("GunduPlayer", go.name);
        Debug.Log("Gundu Player "+go.name);
        // Lookups go by hierarchy path, so this object needs children named GunduText and
        // GunduImage.
        GameObject.Find("GunduDetailPanel").GetComponent<GunduDetail>().Init(GameObject.Find(go.name+"/GunduText").GetComponent<Text>().text, Detail);
        GameObject.Find("GunduDetailPanel").GetComponent<GunduDetail>().Show();
        GameObject.Find("GunduDetailPanel/GunduImage").GetComponent<Image>().sprite = GameObject.Find(go.name+"/GunduImage").GetComponent<Image>().sprite;
    }
}
