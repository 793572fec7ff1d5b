/*
 * Runs a play session: it spawns the chosen hero skin, turns held UI buttons into hero movement
 * each physics step, and raises hero speed as the score grows. Once the hero's destruction flags
 * the game as ended, it shows the end panel with stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	public GameObject[] heroes;

	private Hero hero;
	public int selected;

	private int move;


	public static int Score;
	public Text ScoreText;
	public static int Diamond;
	public Text DiamondText;

	public static Camera mainCamera;
	public static float camWidth;


	public GameObject endgamePanel;
	public Text endScoreText;
	public Text endBestText;
	public Text endDiamond;
	public GameObject[] stars;

	//Call By Destroye;
	public static bool isGameEnded;

	// Use this for initialization
	void Start () {
		//set time scale = 1
		Time.timeScale = 1f;

		mainCamera = Camera.main;
		camWidth = mainCamera.orthographicSize * mainCamera.aspect;

		// Score and Diamond are static and outlive scene reloads, so they are cleared here.
		Score = 0;
		Diamond = 0;


		selected = PlayerInfos.selectedSkin;


		GameObject go = Instantiate(heroes[selected]) as GameObject;	
		hero = go.GetComponent<Hero>();
		// Ids start at 1, and Hero uses the id to build its sound names.
		hero.id = selected + 1;

		hero.MoveSpeed = 0.01f;

		//Ads
		isGameEnded = false;
		HTAdMob.HideBanner ();
		HTAdMob.LoadInterAd ();

	}

	void FixedUpdate() {
		if (hero != null) {
			switch(move) {
			case 0:
				hero.stopMove();
				// -2 is an idle state, so stopMove fires once per release rather than every step.
				move = -2;
				break;
			
			case -1:
				hero.moveLeft();
				break;

			case 1:
				hero.moveRight();
				break;
			}
		}

		ScoreText.text = "" + Score;
		DiamondText.text = "" + Diamond;

		// Later checks overwrite earlier ones, so a Score of 12 ends at 0.02.
		if (Score > 5) {
			hero.MoveSpeed = 0.015f;
		}

		if (Score > 10) {
			hero.MoveSpeed = 0.02f;
		}

		if (Score > 15) {
			hero.MoveSpeed = 0.025f;
		}

		if (Score > 20) {
			hero.MoveSpeed = 0.03f;
		}

		//Xet diem Sao cho panel
		if (isGameEnded == true) {
			endgamePanel.SetActive(true);
			// With time frozen, FixedUpdate stops running, so this block does not repeat.
			Time.timeScale = 0f;
			endScoreText.text = "" + Score;
			endBestText.text = "" + PlayerInfos.BEST_SCORE;
			endDiamond.text = "" + Diamond;
			
			// Stars add up: a Score of 30 shows stars 0 and 1.
			if(Score > 40) {
				stars[2].SetActive(true);
			}
			
			if(Score > 25) {
				stars[1].SetActive(true);
			}
			
			if(Score > 10) {
				stars[0].SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel(1);
			return;
		}
	}
	
	public void btnMoveDown(bool isLeft) {
		if (isLeft == true) {
			move = -1;
		} else {
			move = 1;
		}
	}

	public void btnMoveUp() {
		move = 0;
	}

	public void btnJump() {
		hero.jump();
	}
}
