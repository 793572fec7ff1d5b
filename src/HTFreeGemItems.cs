/*
 * Represents one free-gem offer row. A stored flag keyed by id marks the offer as taken, which
 * shows the "geted" image on start and after the first click, and each click opens the store link
 * for the running platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class HTFreeGemItems : MonoBehaviour
{
    public Text textDes;
    public Text textValue;
    public Image geted;
    public string id;
    public int value;
    public string linkAndroid;
    public string linkIOS;
    public string linkWP;

    public void Start()
    {
        if (HTSecuredPlayerPrefs.getInt(id,0) != 0)
        {
            geted.gameObject.SetActive(true);
        }
    }
    public void btnClicked()
    {
        // The flag is written only on the first click, and later clicks just open the link again.
        if (HTSecuredPlayerPrefs.getInt(id) == 0)
        {
            geted.gameObject.SetActive(true);
            HTSecuredPlayerPrefs.setInt(id, 99);
        }
        // On any platform other than these three, no link is opened.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL(linkIOS);
                break;
            case RuntimePlatform.Android:
                Application.OpenURL(linkAndroid);
                break;
            case RuntimePlatform.WP8Player:
                Application.OpenURL(linkWP);
                break;
        }
    }
}
