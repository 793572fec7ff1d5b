/*
 * Controls the player character: keyboard keys or GamePlay's buttons move it sideways with screen
 * wrapping and make it jump when grounded, while the camera climbs to stay level with it. Touching
 * an Enemy starts the death animation and turns the collider into a trigger. When the object is
 * later destroyed, OnDestroy saves the best score and gem total and sets GamePlay.isGameEnded,
 * which shows the end panel.
 */
using UnityEngine;

public class Hero : MonoBehaviour {

	public GameObject bulletNormal;
	public GameObject buleltUlti;
	
	public float MoveSpeed;
	public float force;
	private Camera cam;
	private float camWidth;
	private Animator animator;
	private Vector3 theScale;
	private bool canMove;
	public int id;
	private float MIN_X = -8.5f;
	private float MAX_X = 8.5f;
	public Transform groundCheck;
	public float groundCheckRadius;
	public LayerMask whatIsGround;
	private bool isOnGround;
	private BoxCollider2D boxCollider2D;

	// Use this for initialization
	void Start () {
		theScale = transform.localScale;
		animator = GetComponent<Animator> ();
		canMove = true;
		cam = Camera.main;
		camWidth = cam.orthographicSize * cam.aspect;
		Debug.Log (camWidth);

		boxCollider2D = GetComponent<BoxCollider2D> ();

	}
	
	void OnCollisionEnter2D (Collision2D c) {
		Debug.Log ("Coliision!");
		if (c.gameObject.tag.Equals ("Enemy")) {
			HTSoundEffect.Instance().PlayEffect("_hit", 1f);
			// Sound names join s, the id and a digit: id 3 gives s32 here and s31 on jump.
			HTSoundEffect.Instance().PlayEffect("s" + id + "" + 2, 1f);
			Debug.Log ("End Game");
			// As a trigger, the hero no longer collides physically with platforms and falls
			// through them.
			boxCollider2D.isTrigger = true;
			animator.SetTrigger ("Death");
		}
	}
	
	void OnDestroy() {
		if (PlayerInfos.BEST_SCORE < GamePlay.Score) {
			PlayerInfos.BEST_SCORE = GamePlay.Score;
			PlayerInfos.saveBestScore ();
		}
		
		// Diamonds from this run are added to the saved total every time, even without a new best
		// score.
		PlayerInfos.TOTAL_GEM += GamePlay.Diamond;
		PlayerInfos.saveTotalGem ();
		
		GamePlay.isGameEnded = true;
		
		HTAdMob.ShowBanner ();
		HTAdMob.ShowInterAd ();
	}
	
	void OnTriggerEnter2D(Collider2D c) {
		if (c.gameObject.tag.Equals ("Diamond")) {
			HTSoundEffect.Instance().PlayEffect("_point", 1f);
			GamePlay.Diamond += 1;
			Destroy (c.gameObject);
		}
	}

	// Update is called once per frame
	void FixedUpdate () {
		// The hero counts as grounded when any whatIsGround collider lies within groundCheckRadius
		// of groundCheck, and jump depends on this.
		isOnGround = Physics2D.OverlapCircle(groundCheck.position ,groundCheckRadius, whatIsGround);
		if (Input.GetKey (KeyCode.A)) {
			moveLeft();
		}

		if (Input.GetKey (KeyCode.D)) {
			moveRight();
		}

		if (Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp (KeyCode.D)) {
			stopMove();
		}

		if (Input.GetKeyDown (KeyCode.Space)) {
			jump ();
		}

		// The camera climbs by MoveSpeed per step only while it is below the hero and never moves
		// down, so a faster score tier also speeds up the camera.
		if (cam.transform.position.y < transform.position.y) {
			cam.transform.Translate(new Vector3(0f, MoveSpeed, 0f));
		}
	}

	public void jump() {
		if (isOnGround == true) {
			HTSoundEffect.Instance().PlayEffect("s" + id + "" + 1, 1f);
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, force), ForceMode2D.Impulse);
			animator.SetTrigger ("Jump");
		}
	}

	public void moveLeft() {
		if (canMove == true) {
			//if we can move continously to the left
			if (transform.position.x > MIN_X) {
				transform.Translate (new Vector3 (-MoveSpeed, 0f, 0f));
				theScale.x = -1f;
				transform.localScale = theScale;
				animator.SetBool ("Move", true);


				Vector3 tempPos = transform.position;
				if(transform.position.x <= -camWidth) {
					tempPos.x = camWidth;
					transform.position = tempPos;
				}

			}
		}
	}

	public void moveRight() {
		if (canMove == true) {
			//if we can move continously to the right
			if (transform.position.x < MAX_X) {
				transform.Translate (new Vector3 (MoveSpeed, 0f, 0f));
				theScale.x = 1f;
				transform.localScale = theScale;
				animator.SetBool ("Move", true);

				Vector3 tempPos = transform.position;
				if(transform.position.x >= camWidth) {
					tempPos.x = -camWidth;
					transform.position = tempPos;
				}
			}
		}
	}

	public void stopMove() {
		animator.SetBool ("Move", false);
	}

	public void SkillDone() {
		canMove = true;
	}
}
