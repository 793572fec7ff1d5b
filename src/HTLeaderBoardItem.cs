using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View for one leaderboard row; it only exposes three Text references.
/// </summary>
public class HTLeaderBoardItem : MonoBehaviour {
    public Text stt;
    public Text name;
    public Text score;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
