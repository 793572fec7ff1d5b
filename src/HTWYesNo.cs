/*
 * Holds the yes/no popup's message text and buttons, wired by HTW.addWarning.
 */
using UnityEngine;
using UnityEngine.UI;

public class HTWYesNo : MonoBehaviour {
    public Text infoText;
    public Button closeButton;
    public Button okButton;

}
