using UnityEngine;

/// <summary>
/// Has no behaviour; pickups are recognised in Hero by the "Diamond" tag, not by this component.
/// </summary>
public class Diamond : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
