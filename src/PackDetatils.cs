using IxlaVel.Gaming.Engine;
using UnityEngine;
using IxlaVel.Shared;
using IxlaVel.Shared.Items;

/// <summary>
/// Holds references to a pack's name and download texts and its status objects. Start is empty.
/// </summary>
public class PackDetatils : MonoBehaviour {
	
	public TextMesh PackName, DownLoadtext;
    public GameObject PackCompleted, DownLoadBG, PurchaseLabel, NewLabel;

	void Start () 
	{
	}
}
