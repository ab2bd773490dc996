using UnityEngine;

public class UpdateCoins : MonoBehaviour {
	
	public TextMesh CoinsText;
	
	// Use this for initialization
	void Start () 
	{
		// The balance is read only once, so later changes do not update this text.
		CoinsText.text = GS.PlayerSelection.Coins.ToString ();
	}

}
