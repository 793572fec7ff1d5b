/*
 * Main menu: Start loads saved progress before other scenes read it and shows a banner. Each
 * button plays a click and then starts scene 1, opens a store page, or submits the best score and
 * shows the leaderboard.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerInfos.Init ();

		HTAdMob.LoadBanner ();
		HTAdMob.ShowBanner ();
	}

	public void btnPlay() {
		HTSoundEffect.Instance().PlayBtnClick ();
		Application.LoadLevel (1);
	}

	public void btnRate() {
		HTSoundEffect.Instance().PlayBtnClick ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=taltatro.ninjajump");
	}

	public void btnTop() {
		HTSoundEffect.Instance().PlayBtnClick ();
		UM_GameServiceManager.instance.Connect ();
		UM_GameServiceManager.instance.SubmitScore("UM_LeaderBoar" , PlayerInfos.BEST_SCORE);
		UM_GameServiceManager.instance.ShowLeaderBoardUI("UM_LeaderBoar");
	}

}
