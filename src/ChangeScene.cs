/*
 * Frees unused assets and memory, then asynchronously loads the level named by GS.NextLevel.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

    // Use this for initialization
    void Start () 
	{
		UnityEngine.Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		Application.LoadLevelAsync (GS.NextLevel);
	}
	
	
}
