/*
 * Purchase panel that is filled by a shop item. Start caches the child image and text fields by
 * path. ShopItem calls Init to load the title, detail, price and stock key, then calls Show. Buy
 * checks the coin balance from SaveData. If there are enough coins, it adds one to the stock,
 * removes the price and refreshes the coin label and the item's stock label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemDetail : MonoBehaviour
{
    private Image ItemImage;
    private Text ItemTitleText;
    private Text ItemDetailText;
    private Text ItemPriceText;
    private int ItemPrice;
    private string ItemStockName;
    private GameObject go;

    void Start() {
        go = gameObject;
        ItemImage = GameObject.Find(go.name+"/ItemImage").GetComponent<Image>();
        ItemTitleText = GameObject.Find(go.name+"/ItemTitleText").GetComponent<Text>();
        ItemDetailText = GameObject.Find(go.name+"/ItemDetailText").GetComponent<Text>();
        ItemPriceText = GameObject.Find(go.name+"/BuyButton/Text").GetComponent<Text>();
        
    }

    void Update() {
        
    }

    public void Close() {
        transform.position = new Vector3(Screen.width*-1, Screen.height/2, 0);
    }

    public void Show() {
        transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
    }

    public void Init(string title, string detail, string StockName, int price) {
        ItemTitleText.text = title;
        ItemDetailText.text = detail;
        // Example: a price of 50 shows "Buy (50 Coins)".
        ItemPriceText.text = "Buy ("+price.ToString()+" Coins)";
        ItemPrice = price;
        ItemStockName = StockName;
    }

    public void Buy() {
        SaveData SaveDataScript = GameObject.Find("SaveDataScript").GetComponent<SaveData>();
        int CoinNow = SaveDataScript.GetCoin();
        // An equal balance is enough: 50 coins buy a 50-coin item and leave 0. Otherwise Buy does
        // nothing and shows no message.
        if(CoinNow >= ItemPrice) {
            SaveDataScript.AddStockItem(ItemStockName, 1);
            SaveDataScript.RemoveCoin(ItemPrice);
            GameObject.Find("CoinText").GetComponent<Text>().text = SaveDataScript.GetCoin().ToString();
            GameObject.Find(ItemStockName+"/stock/Text").GetComponent<Text>().text = SaveDataScript.GetStockItem(ItemStockName).ToString();
        }
    }
}
