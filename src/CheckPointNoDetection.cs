/*
 * Handles an opponent racer's triggers: finishing sets a shared flag and fails the level if the
 * player hasn't finished, and each checkpoint passed adds to the count for this opponent.
 */
using UnityEngine;

public class CheckPointNoDetection : MonoBehaviour
{
	public GameManager gamemanager;

	// Use this for initialization
	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.name == "EndRaceOpp") {
			StaticVariablesN.IsOpponentReached = true;
			if (!StaticVariablesN.IsPlayerReached) {
				gamemanager.LevelFail ();
			}
		}
		if (other.name == "CheckPoint" || other.name == "Start" || other.name == "EndRace") {
			// Names must match exactly, spelled with three p's; any other name counts nothing.
			if (gameObject.name == "Oppponent1") {
				StaticVariablesN.Opp1CPCount++;
			}
			if (gameObject.name == "Oppponent2") {
				StaticVariablesN.Opp2CPCount++;
			}
			if (gameObject.name == "Oppponent3") {
				StaticVariablesN.Opp3CPCount++;
			}
			if (gameObject.name == "Oppponent4") {
				StaticVariablesN.Opp4CPCount++;
			}
		}

	}
}
