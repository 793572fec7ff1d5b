using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One shop cell; id indexes PlayerInfos.SKIN, so it must be 0 to 9.
/// </summary>
public class SelecItem : MonoBehaviour {

	public int id;
	public int price;
	public GameObject selectedImage;
	public Text priceText;
	public Text btnText;

	// Use this for initialization
	void Start () {
		// PlayerInfos.Init must run first, else every entry reads 0 and looks unlocked.
		if (PlayerInfos.SKIN [id] != -1) {
			//Already Unlock
			btnText.text = "Use";
			priceText.gameObject.SetActive(false);
		} else {
			//newww Not unlock;
			priceText.text = "" + price;
			btnText.text = "Unlock";
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerInfos.selectedSkin == id) {
			//Toggle on
			selectedImage.SetActive(true);
		} else {
			//toggle off
			selectedImage.SetActive(false);
		}
	}

	public void btnClicked() {
		HTSoundEffect.Instance().PlayBtnClick ();
		//check gem
		if (PlayerInfos.SKIN [id] == -1) {
			//check for buy
			if(PlayerInfos.TOTAL_GEM > price) {
				PlayerInfos.TOTAL_GEM -= price;
				PlayerInfos.saveTotalGem();
				PlayerInfos.unlockSkin(id);
				btnText.text = "Use";
				priceText.gameObject.SetActive(false);
			}

		} else {
			//select
			PlayerInfos.selectedSkin = id;
		}
	}
}
