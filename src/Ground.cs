/*
 * Recycles a ground platform: when the camera is over 2.5 units above it, it moves 4.9 units up,
 * turns back into a trigger and spawns enemies and a diamond above itself; the first object
 * leaving the trigger afterwards makes it solid and adds one point.
 */
using UnityEngine;

public class Ground : MonoBehaviour 
{
	public GameObject[] enemies;
	public GameObject diamond;
	private BoxCollider2D box;
	public bool calculated;

	// Use this for initialization
	void Start() 
	{
		box = GetComponent<BoxCollider2D>();
	}

	/// <summary>
	/// Only the first exit after each move scores, because FixedUpdate resets calculated.
	/// </summary>
	public void OnTriggerExit2D(Collider2D c)
	{
		box.isTrigger = false;
		if(calculated == false)
		{
			HTSoundEffect.Instance().PlayEffect("_win", 1);
			Debug.Log("Increase score!");
			GamePlay.Score ++;
			calculated = true;
		}
	}
	
	void FixedUpdate() 
	{
		if(GamePlay.mainCamera.transform.position.y - this.transform.position.y > 2.5f)
		{
			Vector3 position = this.transform.position;
			position.y += 4.9f;
			this.transform.position = position;
			box.isTrigger = true;
			calculated = false;
			position.y += 0.05f;

			int count = 1;
			if(GamePlay.Score > 10)
			{
				count = 2;
			}

			for(int i = 0; i < count; i ++)
			{
				position.x = Random.Range(-GamePlay.camWidth, GamePlay.camWidth);
				// Integer Random.Range excludes 4, so prefab indices 0 to 3 are picked.
				GameObject enemyGO = Instantiate(enemies[Random.Range(0, 4)], position, this.transform.rotation) 
					as GameObject;
				Enemy enemy = enemyGO.GetComponent<Enemy>();
				enemy.MoveSpeed = 0.01f;
				enemy.MaxMoveTime = Random.Range(3, 10);
				// Later checks override earlier ones, so score 12 gives 0.02.
				if(GamePlay.Score > 5)
				{
					enemy.MoveSpeed = 0.015f;
				}
				if(GamePlay.Score > 10)
				{
					enemy.MoveSpeed = 0.02f;
				}
				if(GamePlay.Score > 15)
				{
					enemy.MoveSpeed = 0.025f;
				}
				if(GamePlay.Score > 20)
				{
					enemy.MoveSpeed = 0.03f;
				}
			}
			
			position.x = Random.Range(0f, GamePlay.camWidth * 2f) - GamePlay.camWidth;
			position.y += 0.2f;
			Instantiate(diamond, position, this.transform.rotation);
		}
	}
}
