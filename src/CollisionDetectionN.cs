/*
 * Runs the player's side of a race from physics events. Named triggers start the countdown, count
 * checkpoints and advance the current level's script. Reaching EndRace before any opponent plays
 * the win animation and then ends the race. Hurdle collisions slow the player for half a second.
 * Progress lives in static StaticVariablesN fields that opponents' handlers also read and set, and
 * coroutines time each step to animation clip lengths.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetectionN : MonoBehaviour
{

	public Level1 FirstLevel;
	public Level2 SecondLevel;
	public Level3 ThirdLevel;
	public Level4 ForthLevel;
	public Level5 FifthLevel;
	public GameObject CountDownAnimationGO;
	public Animation CountDownAnimation;
	public GameObject HoverCamera;
	public GameObject AnimCamera;
	public GameObject Dogcontroller;
	public GameObject UiCanvas;
	public GameManager RunAfterCD;
	public GameObject CoinSound, WinSound;
	public GameObject PauseButton;
	public Fading Fade;
	public GameObject Coins;
	public GameObject[] RandomPaths;
	public GameObject PlayerSpeedSet;
	public GameObject WinAnim;
	public Animation WinAnimAnimation;
	public GameObject WinAnimationPosition;
	public GameObject Trooper;
	public GameManager WinGame;
	bool IsWinAnimEnded = true;
	GameObject Other;
	public GameObject EndCollider;

	void Start ()
	{
	
	}

	void Update ()
	{
	}

	void OnCollisionEnter (Collision Other)
	{
		if (Other.gameObject.name == "HurdleForPlayer") {
			StaticVariablesN.IsCollideWithHurdle = true;
			// Speed drops by 1 and ForceDelay adds it back after 0.5 s; a second hit inside that
			// window stacks another drop, each restored by its own coroutine.
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed - 1;
			StartCoroutine (ForceDelay ());
			Debug.Log ("name=" + Other.gameObject.name);
		}
	}

	void OnTriggerEnter (Collider Other)
	{

		this.Other = Other.gameObject;


		if (Other.name == "HurdleForPlayer") {
			StaticVariables.HurdleCross++;
		}
		// Each level's start marker is switched off once touched so it fires only once.
		if (Other.name == "Level1StartPosition" || Other.name == "Level2StartPosition" || Other.name == "Level3StartPosition" || Other.name == "Level4StartPosition" || Other.name == "Level5StartPosition") {
			Other.gameObject.SetActive (false);

		}

		if (Other.name == "StartRaceAnimation") {
			

			// Controls, UI and the player's mesh stay hidden while the countdown plays;
			// AnimationcontrollTime restores them when the clip ends.
			Dogcontroller.SetActive (false);
			UiCanvas.SetActive (false);
			Other.gameObject.SetActive (false);
			CountDownAnimationGO.SetActive (true);

			// The countdown trigger counts toward SubObj too, alongside every CheckPoint and
			// StartRace.
			StaticVariablesN.SubObj++;
			StartCoroutine (AnimationcontrollTime ());

			gameObject.transform.GetComponentInChildren<SkinnedMeshRenderer> ().enabled = false;
		}

		if (Other.name == "CheckPoint" || Other.name == "StartRace") {
			Other.gameObject.SetActive (false);
			StaticVariablesN.SubObj++;
			// Only CheckPoint raises PlayerCPCount; StartRace advances SubObj alone.
			if (Other.name == "CheckPoint") {
				StaticVariablesN.PlayerCPCount++;
			}
			Debug.Log ("sub obj=" + StaticVariablesN.SubObj);
			if (StaticVariables.levelId == 4) {
				// On level 4 the end collider turns on only when SubObj equals exactly 14, counted
				// over all the triggers above.
				if (StaticVariablesN.SubObj == 14) {
					EndCollider.GetComponent<BoxCollider> ().enabled = true;
				}
			}

			// The current level's script is called on every pass; a levelId above 4 calls none.
			if (StaticVariables.levelId == 0) {
				FirstLevel.FirstLevel ();
			}

			if (StaticVariables.levelId == 1) {
				SecondLevel.SecondLevel ();
			}

			if (StaticVariables.levelId == 2) {
				ThirdLevel.ThirdLevel ();
			}

			if (StaticVariables.levelId == 3) {
				ForthLevel.ForthLevel ();
			}

			if (StaticVariables.levelId == 4) {
				FifthLevel.FifthLevel ();
			}
		}

		// A win only if no opponent reached the finish first; turning isTrigger off makes the line
		// solid and stops further trigger entries from it.
		if (Other.name == "EndRace" && !StaticVariablesN.IsOpponentReached) {
			Other.gameObject.GetComponent<BoxCollider> ().isTrigger = false;
			StaticVariablesN.IsPlayerReached = true;
			Debug.Log ("played0" + Time.deltaTime);
			RunAfterCD.PlayerWinAnimationController ();
			Dogcontroller.SetActive (false);
			WinAnim.SetActive (true);

			StartCoroutine (WinAnimDelay ());
		}
			
	}

	IEnumerator AnimationcontrollTime ()
	{
		// Waiting the clip's length hands control back exactly as the countdown animation ends.
		yield return new WaitForSeconds (CountDownAnimation.clip.length);
		CountDownAnimationGO.SetActive (false);
		Debug.Log ("AnimationStop=" + CountDownAnimationGO.activeInHierarchy);
		gameObject.transform.GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
		Dogcontroller.SetActive (true);
		UiCanvas.SetActive (true);
		StaticVariablesN.IsAnimPlaying = false;
		RunAfterCD.Delay ();
		// Starting speed is 2.0 on levels 0 and 2 and 2.5 on levels 1, 3 and 4.
		if (StaticVariables.levelId == 0) {
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = 2.0f;
			FirstLevel.FirstLevel ();
		}
		if (StaticVariables.levelId == 1) {
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = 2.5f;
			SecondLevel.SecondLevel ();
		}
		if (StaticVariables.levelId == 2) {
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = 2.0f;
			ThirdLevel.ThirdLevel ();
		}
		if (StaticVariables.levelId == 3) {
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = 2.5f;
			ForthLevel.ForthLevel ();
		}
		if (StaticVariables.levelId == 4) {
			PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = 2.5f;
			FifthLevel.FifthLevel ();
		}
		// The race is flagged as started only after speed and level setup are done.
		StaticVariablesN.IsRaceStart = true;
	}

	IEnumerator FadingDelay ()
	{
		yield return new WaitForSeconds (1);

		StaticVariablesN.IsAnimPlaying = true;
		StartCoroutine (AnimationcontrollTime ());
	}

	IEnumerator ForceDelay ()
	{
		yield return new WaitForSeconds (0.5f);
		PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed = PlayerSpeedSet.GetComponent<PlayerJoyStick> ().playerSpeed + 1;
		StaticVariablesN.IsCollideWithHurdle = false;
	}

	IEnumerator CoinSoundDelay ()
	{
		yield return new WaitForSeconds (1);
	
		CoinSound.SetActive (false);
	}

	IEnumerator WinAnimDelay ()
	{
		// The race ends only after the win clip has played in full.
		yield return new WaitForSeconds (WinAnimAnimation.clip.length);
		WinAnim.SetActive (false);
		RunAfterCD.EndRace ();
	}
}
