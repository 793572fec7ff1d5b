/*
 * End-screen buttons, each playing a click sound first: replay loads scene 2, rank submits the
 * saved best score and shows the leaderboard, and rate opens a store page.
 */
using UnityEngine;

public class EndGamePanel : MonoBehaviour {

	public void btnPlay() {
		HTSoundEffect.Instance().PlayBtnClick ();
		Application.LoadLevel (2);
	}

	public void btnRank() {
		HTSoundEffect.Instance().PlayBtnClick ();
		UM_GameServiceManager.instance.Connect ();
		UM_GameServiceManager.instance.SubmitScore("UM_LeaderBoar" , PlayerInfos.BEST_SCORE);
		UM_GameServiceManager.instance.ShowLeaderBoardUI("UM_LeaderBoar");
	}

	public void btnRate() {
		HTSoundEffect.Instance().PlayBtnClick ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=taltatro.ninjajump");
	}
}
