/*
 * Debug buttons that assign playIt to the AudioSource and play it at normal pitch or at half
 * pitch.
 */
using UnityEngine;

public class SoundChange : MonoBehaviour
{
	public AudioClip playIt;

	void Start()
	{
		GetComponent<AudioSource>().clip = playIt;
	}

	void Update()
	{

	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 100, 50), "start"))
		{
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().Play();
		}

		if (GUI.Button(new Rect(10, 60, 100, 50), "pitch"))
		{
			GetComponent<AudioSource>().pitch = 0.5f;
			GetComponent<AudioSource>().Play();
		}

	}
}
