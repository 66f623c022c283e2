/*
 * Copies titreTexte into the titre Text component once, on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitreExistance : MonoBehaviour {
	
	public Text titre;
	public string titreTexte;
	void Start () {
		titre.text = titreTexte;
	}
	
	void Update () {
	
	}
}
