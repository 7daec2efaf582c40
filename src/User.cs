/*
 * At Start, activates the Play Games platform and, if the local user is already authenticated,
 * shows their name. When a profile image is available, it is turned into a sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class User : MonoBehaviour
{
    public Image UserImage;
    public Text UsernameText;
    private Texture2D imageLocalUser;

    // Start is called before the first frame update
    void Start()
    {
        PlayGamesPlatform.Activate();
        if(Social.localUser.authenticated)
        {
            UsernameText.text = Social.localUser.userName;

            imageLocalUser = Social.localUser.image;
            if (imageLocalUser != null)
            {
                // Full texture rect, centred pivot, 100 pixels per unit.
                Rect rectangleImg = new Rect(0, 0, imageLocalUser.width, imageLocalUser.height);
                UserImage.sprite = Sprite.Create(imageLocalUser, rectangleImg, new Vector2(0.5f, 0.5f), 100f);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
