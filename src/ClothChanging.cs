/*
 * Replaces the first material on Dog's renderer with the HoverBikeMaterials entry chosen by
 * StaticVariables.CharachterId.
 */
using UnityEngine;

public class ClothChanging : MonoBehaviour {

	public Material[] HoverBikeMaterials;
	public GameObject Dog;
	
	void Start () {
	
	}

	void Update () {
	}

	public void ChangingCloths(){
		
		Renderer rend = Dog.GetComponent<Renderer>();
		Material[] mats = rend.materials;
		mats[0] = HoverBikeMaterials[StaticVariables.CharachterId];
		// The edited array must be assigned back for the change to show.
		rend.materials = mats;
		}
}
