using UnityEngine;

public class ChangeTextColor : MonoBehaviour
{
	public Material[] differentColors;
	public GameObject buttonObj;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Texture name decides colour: index 1 if the button texture name contains "Hover", else
		// 0. Runs every frame.
		if (buttonObj.GetComponent<MeshRenderer>().material.mainTexture.name.Contains("Hover"))
		{
			gameObject.GetComponent<MeshRenderer>().material = differentColors[1];
		}
		else
		{
			gameObject.GetComponent<MeshRenderer>().material = differentColors[0];
		}
	}
}
