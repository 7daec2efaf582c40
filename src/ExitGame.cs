using UnityEngine;
using UnityEngine.UI;

public class ExitGame : MonoBehaviour {

    void Start() {
        
    }

    void Update() {
        if (Input.GetKey(KeyCode.Escape)) Show();
    }

    public void Close() {
        transform.position = new Vector3(Screen.width*-1, Screen.height/2, 0);
    }

    public void Show() {
        transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
    }

    public void Exit() {
        #if UNITY_ANDROID || UNITY_IOS
            Application.Quit();
        #else
            Debug.Log("exit");
        #endif
    }
}
