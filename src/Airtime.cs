using UnityEngine;

/// <summary>
/// Rides on each bike. It counts the seconds in the air and keeps the top speed, and at the
/// track's end point hands both to General as bonuses and completes the track.
/// </summary>
public class Airtime : MonoBehaviour {
	public static float finalairbonus;
	public static float finalspeedbonus;

	bool inAir;
	float airtime;
	float topspeed;

	// Update is called once per frame
	void Update () {
		if(inAir){
			airtime+=Time.deltaTime;
		}
		float speed=GetComponent<Rigidbody>().velocity.magnitude;
		if(speed>topspeed){
			topspeed=speed;
		}
	}
	void OnCollisionExit(Collision col){
		inAir=true;
	}
	void OnCollisionEnter(Collision col){
		inAir=false;
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Finish"){
			finalairbonus=airtime;
			finalspeedbonus=topspeed;
			General.complete = true;
		}
	}
}
