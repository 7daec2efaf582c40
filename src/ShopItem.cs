/*
 * Shop entry that at Start reads its stock count from SaveData, keyed by its object name, and
 * shows it in the child stock/Text. A click passes its title text, Detail, name and Price to the
 * ShopDetailPanel and shows that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    private Button button;
    private Text StockText;
    private int Stock;
    public int Price;
    public string Detail;
    private GameObject go;

    void Start() {
        go = gameObject;
        // Runs before StockText is found, so the count is ready when the label is first set.
        UpdateStockData();
        button = GetComponent<Button>();
        button.onClick.AddListener(Click);
        StockText = GameObject.Find(go.name+"/stock/Text").GetComponent<Text>();
        StockText.text = Stock.ToString();
    }

    void Update() {
        
    }

    void UpdateStockData() {
        Stock = GameObject.Find("SaveDataScript").GetComponent<SaveData>().GetStockItem(gameObject.name);
    }

    void Click() {
        ShopItemDetail ShopDetail = GameObject.Find("ShopDetailPanel").GetComponent<ShopItemDetail>();
        string title =  GameObject.Find(go.name+"/Text").GetComponent<Text>().text;
        
        ShopDetail.Init(title, Detail, go.name, Price);
        ShopDetail.Show();
    }
}
