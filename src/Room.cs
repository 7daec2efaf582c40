/*
 * MasukRoom stores the chosen room number in PlayerPrefs under roomke and shows the
 * PilihGunduPanel. PilihGundu stores the chosen name under NamaGundu, sets isPractice to 0 and
 * loads the PlayGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Room : MonoBehaviour
{
    public GameObject PilihGunduPanel;
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MasukRoom(int RoomKe) {
        PlayerPrefs.SetInt("roomke", RoomKe);
        PilihGunduPanel.transform.position = new Vector3(Screen.width/2, Screen.height/2,0);
    }

    public void ClosePilihGunduPanel()
    {
        // Moved off screen, down and left, rather than deactivated.
        PilihGunduPanel.transform.position = new Vector3(Screen.width * -1, Screen.height * -1,0);
    }

    public void PilihGundu(string namaGundu) {
        PlayerPrefs.SetString("NamaGundu", namaGundu);
        CreateQuick();
    }

    void CreateQuick() {
        PlayerPrefs.SetInt( "isPractice" , 0);
        SceneManager.LoadScene("PlayGame");
    }

    public void CreateWithInvitationScreen() {
        
    }
}
