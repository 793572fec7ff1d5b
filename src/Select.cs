/*
 * Skin selection screen: it shows the gem total each frame, F1 adds 100 saved gems, Escape returns
 * to scene 0, and play loads scene 2.
 */
using UnityEngine;

public class Select : MonoBehaviour {
	public UnityEngine.UI.Text gemText;

	public void btnPlay() {
		HTSoundEffect.Instance().PlayBtnClick ();
		Application.LoadLevel (2);
	}

	// Update is called once per frame
	void Update () {
		gemText.text = "" + PlayerInfos.TOTAL_GEM;
		if (Input.GetKeyDown (KeyCode.F1)) {
			PlayerInfos.TOTAL_GEM += 100;
			PlayerInfos.saveTotalGem();
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel(0);
			return;
		}
	}
}
