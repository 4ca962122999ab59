/*
 * Shows a cash award that counts up on screen to a target set by level: Start zeroes both values
 * and picks the target from StaticVariables.levelId, then each frame adds 500 until the target is
 * reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashAwarded : MonoBehaviour
{
	public Text CashAward;
	public static int TargetValue;

	int CurrentValue;
	// Use this for initialization
	void Start ()
	{
		CurrentValue = 0;
		TargetValue = 0;
		TargetvaluesSet ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Targets run from 50000 to 275000, all multiples of 500, so the count lands exactly;
		// level 0 takes 100 frames.
		if (CurrentValue < TargetValue) {
			CurrentValue += 500;
		} else {
			CurrentValue = TargetValue;
		}
		CashAward.text = CurrentValue.ToString ();
	}

	public void TargetvaluesSet ()
	{
		// A levelId outside 0 to 9 matches no case and leaves the target at 0.
		switch (StaticVariables.levelId) {
		case 0:
			TargetValue = 50000;
			break;
		case 1:
			TargetValue = 75000;
			break;
		case 2:
			TargetValue = 100000;
			break;
		case 3:
			TargetValue = 125000;
			break;
		case 4:
			TargetValue = 150000;
			break;
		case 5:
			TargetValue = 175000;
			break;
		case 6:
			TargetValue = 200000;
			break;
		case 7:
			TargetValue = 225000;
			break;
		case 8:
			TargetValue = 250000;
			break;
		case 9:
			TargetValue = 275000;
			break;
		}
	}
}
