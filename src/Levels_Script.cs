/*
 * Sets up the race at scene start and owns the countdown that General shows. In scene 1 the static
 * levelNo (1 to 5, set by MainMenu) picks which start and end markers to enable, where to place
 * the object tagged "Player" and which effects to hide. Scenes 2 to 9 only get a starting time.
 * Update lowers the shared static timer and raises General.failed when it reaches zero.
 */
using UnityEngine;

public class Levels_Script : MonoBehaviour {
	public GameObject TukTuk;
	/// <summary>
	/// Set by MainMenu's Level09 to Level13 buttons before scene 1 loads; read here and by General.
	/// </summary>
	public static int levelNo;
	/// <summary>
	/// Seconds left, shared with General; the remaining value becomes the completion points.
	/// </summary>
	public static float leveltimer;

	public GameObject[] starting_points;
	public GameObject[] end_Points;
	public GameObject[] unneeded_Effects;
	public GameObject[] PreviousEffects;

	// Use this for initialization
	void Start () {
		// The player is looked up by tag, so exactly one "Player"-tagged object must exist when
		// this runs or the moves below fail.
		TukTuk=GameObject.FindGameObjectWithTag("Player");
		// levelNo n uses index n-1 of all four arrays, so each must hold at least five entries.
		if(Application.loadedLevel == 1){
			switch(levelNo){
			case 1:
				leveltimer=30;
				starting_points[0].SetActive(true);
				end_Points[0].SetActive(true);
				TukTuk.transform.position=starting_points[0].transform.position;
				TukTuk.transform.rotation=starting_points[0].transform.rotation;
				unneeded_Effects[0].SetActive(false);
				PreviousEffects[0].SetActive(false);
				break;
			case 2:
				leveltimer=40;
				starting_points[1].SetActive(true);
				end_Points[1].SetActive(true);
				TukTuk.transform.position=starting_points[1].transform.position;
				TukTuk.transform.rotation=starting_points[1].transform.rotation;
				unneeded_Effects[1].SetActive(false);
				PreviousEffects[1].SetActive(false);
				break;
			case 3:
				leveltimer=40;
				starting_points[2].SetActive(true);
				end_Points[2].SetActive(true);
				TukTuk.transform.position=starting_points[2].transform.position;
				TukTuk.transform.rotation=starting_points[2].transform.rotation;
				unneeded_Effects[2].SetActive(false);
				PreviousEffects[2].SetActive(false);
				break;
			case 4:
				leveltimer=40;
				starting_points[3].SetActive(true);
				end_Points[3].SetActive(true);
				TukTuk.transform.position=starting_points[3].transform.position;
				TukTuk.transform.rotation=starting_points[3].transform.rotation;
				unneeded_Effects[3].SetActive(false);
				PreviousEffects[3].SetActive(false);
				break;
			case 5:
				leveltimer=40;
				starting_points[4].SetActive(true);
				end_Points[4].SetActive(true);
				TukTuk.transform.position=starting_points[4].transform.position;
				TukTuk.transform.rotation=starting_points[4].transform.rotation;
				unneeded_Effects[4].SetActive(false);
				PreviousEffects[4].SetActive(false);
				break;
			}
		}
		else{
		// Times per scene match the slider maxima General sets; a scene without a case keeps the
		// last scene's leftover timer.
		switch(Application.loadedLevel){
			case 2:
				leveltimer=80;
				break;
			case 3:
				leveltimer=90;
				break;
			case 4:
				leveltimer=120;
				break;
			case 5:
				leveltimer=90;
				break;
			case 6:
				leveltimer=90;
				break;
			case 7:
				leveltimer=110;
				break;
			case 8:
				leveltimer=90;
				break;
			case 9:
				leveltimer=110;
				break;						
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Uses scaled time, so a timeScale of 0 during pause, completion or failure freezes the
		// countdown.
		if(leveltimer>0){
			leveltimer-=Time.deltaTime;
		}
		// Runs on every frame after time is up, so General.failed stays true until General.Start
		// clears it.
		if(leveltimer<=0){
			General.failed = true;
		}
	}
}
