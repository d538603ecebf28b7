using UnityEngine;

public class Obstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any contact with a Player-tagged object fails the level, and General then runs its grace
	/// countdown.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Player"){
			General.failed = true;
		}
	}
	void OnTriggerEnter(Collider col2){
		if(col2.gameObject.tag == "Player"){
			General.failed = true;
		}
	}
}
