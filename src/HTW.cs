/*
 * Central popup controller reached through Instance, which finds and caches the HTW in the scene.
 * addWarning and addInput show their window, clear old button listeners and wire new callbacks, so
 * each call replaces the previous handlers. loadLevel shows the loading window, hands it the level
 * index and plays a transition sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Parse;

public class HTW : MonoBehaviour
{
    public GameObject wYesNo;
    public GameObject wLoading;
    public GameObject wInput;
    UnityAction<string> getName;

    // The one and only instance of this singleton.
    private static HTW popupWindow_s;

    public static HTW Instance()
    {
        // Initialize the instance.
        if (!popupWindow_s)
        {
            popupWindow_s = FindObjectOfType(typeof(HTW)) as HTW;
        }

        return popupWindow_s;
    }

    public void addWarning(string content, UnityAction yesEvent, UnityAction closeEvent)
    {
        wYesNo.SetActive(true);
        HTWYesNo w = wYesNo.GetComponent<HTWYesNo>();
        w.okButton.onClick.RemoveAllListeners();
        w.okButton.onClick.AddListener(yesEvent);
        // OK runs the caller's action first and then closes the window. Close does the same with
        // closeEvent.
        w.okButton.onClick.AddListener(ClosePopUp);

        w.closeButton.onClick.RemoveAllListeners();
        w.closeButton.onClick.AddListener(closeEvent);
        w.closeButton.onClick.AddListener(ClosePopUp);

        w.infoText.text = content;
    }
	public void loadLevel(int level)
	{
		wLoading.SetActive(true);
		HTWLoading w = wLoading.GetComponent<HTWLoading>();
		w.Level = level;

        HTSoundEffect.Instance().PlayEffect("79_SfxTransition", 1.0f);
	}
    public void addInput(string content, UnityAction<string> yesEvent, UnityAction closeEvent)
    {
        wInput.SetActive(true);
        HTWInput w = wInput.GetComponent<HTWInput>();
        w.okButton.onClick.RemoveAllListeners();
        w.okButton.onClick.AddListener(inputYes);
        // The callback is kept in getName because OK is wired to inputYes, which reads the field's
        // text and passes it on.
        getName = yesEvent;

        w.closeButton.onClick.RemoveAllListeners();
        w.closeButton.onClick.AddListener(closeEvent);
        w.closeButton.onClick.AddListener(() => wInput.SetActive(false));

        w.infoText.text = content;
    }

    public void inputYes()
    {
        HTWInput w = wInput.GetComponent<HTWInput>();
        // getName is set only by addInput, so addInput must have run before this.
        getName(w.inputName.text);
        wInput.SetActive(false);
    }

    void ClosePopUp()
    {
        wYesNo.SetActive(false);
    }

    public void hideAll()
    {
        wYesNo.SetActive(false);
        wInput.SetActive(false);
        wLoading.SetActive(false);
    }
}
