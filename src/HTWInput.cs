/*
 * Holds the input popup's text, field and buttons, which HTW wires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HTWInput : MonoBehaviour {
    public Text infoText;
    public InputField inputName;
    public Button closeButton;
    public Button okButton;   
}
