using UnityEngine;

public class SaveData : MonoBehaviour
{
    // Coins are kept under "Coin", each shop item's stock under the item's object name.
    public int GetCoin() {
        return PlayerPrefs.GetInt("Coin", 0);
    }

    public void RemoveCoin(int coin) {
        PlayerPrefs.SetInt("Coin", GetCoin() - coin);
    }

    public int GetStockItem(string ItemName) {
        return PlayerPrefs.GetInt(ItemName, 0);
    }

    public void AddStockItem(string ItemName, int total) {
        PlayerPrefs.SetInt(ItemName, GetStockItem(ItemName) + total);
    }
}
