/*
 * Shows the coin count read from SaveData on the SaveDataScript object, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    public Text CoinText;

    void Start() {
        CoinText.text = GameObject.Find("SaveDataScript").GetComponent<SaveData>().GetCoin().ToString();
    }

    void Update() {
        
    }
}
