/*
 * Sets pack-tile badges when the scene starts: completion markers from IsPackCompleted, "new"
 * markers for packs at index NoOfOldPacks or higher, and hides coin labels for purchased packs.
 */
using UnityEngine;
using IxlaVel.Gaming.CrossWord;

public class SetIsComplete : MonoBehaviour
{
	public GameObject[] packCompleted;
	public GameObject[] NewAdded;
	public GameObject[] CoinsLabel;
	void Start()
	{
		checkPackCompleted();
		checkNewAdded();
	}

	void Update()
	{

	}

	void checkPackCompleted()
	{
		for (int i = 0; i < packCompleted.Length; i++)
		{
			if (GS.PlayerSelection.IsPackCompleted[i])
			{
				packCompleted[i].SetActive(true);
			}
			else
			{
				packCompleted[i].SetActive(false);
			}


		}
	}

	void checkNewAdded()
	{
		if (GS.PlayerSelection.NoOfOldPacks > 0)
		{
			for (int i = GS.PlayerSelection.NoOfOldPacks; i < NewAdded.Length; i++)
			{
				if (GS.PlayerSelection.isAnyPacksAdded[i])
				{
					NewAdded[i].SetActive(true);
				}
			}
		}


		// Packs 5 to 7 map onto CoinsLabel entries 0 to 2.
		for (int i = 5; i < 8; i++)
		{
			if (GS.PlayerSelection.IsPurchasedPack[i] && i <= 8)
			{
				CoinsLabel[i - 5].SetActive(false);
			}
		}
	}
}
