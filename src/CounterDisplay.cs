/*
 * Keeps on-screen counters in step with shared static state: Start picks the level's checkpoint
 * total from levelId, and Update rewrites each frame the texts whose flags are set.
 */
using UnityEngine;
using UnityEngine.UI;


public class CounterDisplay : MonoBehaviour
{
	/// <summary>
	/// Each flag enables one display in Update, and one component may set several.
	/// </summary>
	public bool CashDisp;
	public bool CoinCounter;
	public bool CandyCounter;
	public bool LapCounter;
	public bool CheckPointCounter;
	public Text TotalText,PickedText,Cashtext;

	void Start ()
	{
		// For a levelId outside 0 to 4, TotalCheckPoints keeps whatever value it held before.
		if (StaticVariables.levelId == 0)
			StaticVariablesN.TotalCheckPoints = 12;
		if (StaticVariables.levelId == 1)
			StaticVariablesN.TotalCheckPoints = 13;
		if (StaticVariables.levelId == 2)
			StaticVariablesN.TotalCheckPoints = 10;
		if (StaticVariables.levelId == 3)
			StaticVariablesN.TotalCheckPoints = 21;
		if (StaticVariables.levelId == 4)
			StaticVariablesN.TotalCheckPoints = 10;
	}

	void Update ()
	{

		if (CashDisp) {
			// GetInt gives 0 when the key is absent.
			Cashtext.text = PlayerPrefs.GetInt (StaticVariables.Cash).ToString ();
		}
		if (CheckPointCounter) {
			TotalText.text = StaticVariablesN.TotalCheckPoints.ToString ();
			// PlayerCPCount rises once per CheckPoint the player enters.
			PickedText.text = StaticVariablesN.PlayerCPCount.ToString ();
		}
		if (LapCounter) {
		}	
	}
}
