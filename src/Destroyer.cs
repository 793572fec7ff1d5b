/*
 * Destroys any object whose collider enters this object's trigger area.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D c) {
		Destroy(c.gameObject);
	}

}
