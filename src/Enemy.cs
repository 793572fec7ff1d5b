/*
 * Patrols an enemy left and right, turning on a timer and wrapping across the screen edges. Start
 * picks a random first direction, then FixedUpdate keeps stepping in the facing direction stored
 * in theScale.x and flips that direction whenever turnTime runs out.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public float MoveSpeed;

	private Vector3 theScale;
	private bool canMove;
	private Camera cam;
	private float camWidth;
	private Animator animator;
	/// <summary>
	/// These are hard limits on x; at a limit the move is skipped, so the enemy stands still until
	/// the timer turns it.
	/// </summary>
	private float MIN_X = -8.5f;
	private float MAX_X = 8.5f;
	public int TYPE;
	public float MaxStandTime = 2f;
	public float MaxMoveTime = 3f;
	private float turnTime;

	// Use this for initialization
	void Start () {
		theScale = transform.localScale;
		animator = GetComponent<Animator> ();
		canMove = true;
		cam = Camera.main;
		camWidth = cam.orthographicSize * cam.aspect;

		turnTime = MaxMoveTime;

		if (Random.Range (0, 2) == 0) {
			moveRight ();
		} else {
			moveLeft ();
		}

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Inside FixedUpdate, deltaTime is the fixed step, so a MaxMoveTime of 3 means a turn
		// every 3 seconds.
		turnTime -= Time.deltaTime;
		if (turnTime <= 0f) {
			turnTime = MaxMoveTime;
			if(theScale.x == -1f) {
				moveRight();
			} else {
				moveLeft ();
			}
		}

		if (theScale.x == -1f) {
			moveLeft ();
		} else {
			moveRight ();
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
				// Wraps the enemy to the opposite edge: with camWidth 5, stepping to -5.01 puts it
				// at x 5.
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
}
