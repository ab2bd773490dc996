/*
 * Builds the vertically scrolling pack menu and moves it with mouse or touch drags. Start
 * registers four notification handlers by method name, lays out the default and downloaded pack
 * tiles on a two-column grid, moves completed packs under a separate parent, and sets the scroll
 * limit MaxPos from the number of occupied grid slots. Update drags the object between MinPos and
 * MaxPos, flings it with iTween on release, and refreshes the text of the first queued download.
 * The static Scrolling flag goes up once a drag has travelled more than 30 pixels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.Engine.IO;
using IxlaVel.Gaming.CrossWord;

public class MenuScroll : MonoBehaviour
{
	bool ScrollStart;

	/// <summary>
	/// Static, so it can be read without a reference to this component. It is true while the
	/// current gesture counts as a drag rather than a tap.
	/// </summary>
	public static bool Scrolling;

	float startY;
	float stopY;

	float startTime;
	float stopTime;

	float diff;
	float timeDif;

	public float MinPos;
	public float MaxPos;

	public Camera UseCamera;

	/// <summary>
	/// While true, Update ignores all input.
	/// </summary>
	public static bool StopScroll;

	public GameObject CompletedPacksParent;
	public GameObject PackPrefab;
	public GameObject CompletedPackPrefab;

	public GameObject ProgressDownloading;

	public GameObject[] DefaultPacks;

	private float StartPix;
	private float MidPix;
	private float EndPix;


	/// <summary>
	/// Static, and rebuilt in Start, so it only holds the tiles from the most recent menu build.
	/// </summary>
	public static List<GameObject> completedPacks = new List<GameObject>();
	void Start()
	{
		ScrollStart = false;
		StopScroll = false;
		Scrolling = false;
		completedPacks = new List<GameObject>();

		// The registered names match handlers defined in this class; each handler takes its
		// argument as a string.
		NotificationCentre.AddObserver(this, "setTheIcon");
		NotificationCentre.AddObserver(this, "setThePackText");
		NotificationCentre.AddObserver(this, "ShowDownloadProgress");
		NotificationCentre.AddObserver(this, "setScrollValues");



		SetPackDefaults();

		if (GS.DownloadingPackages.Count > 0)
		{
			// Download indices are zero-based, while tile names are one-based: index 2 is shown on
			// the tile named "Pack3".
			ShowDownloadProgress("Pack" + (GS.DownloadingPackages[0] + 1));
		}
		StartCoroutine(MakeScrollTrue());
	}


	/// <summary>
	/// Input stays ignored until this coroutine, one second after Start, switches the current layer
	/// to "Base".
	/// </summary>
	IEnumerator MakeScrollTrue()
	{
		yield return new WaitForSeconds(1);
		StopScroll = false;
		GameEngine.CurrentLayer = "Base";
		ScrollStart = true;
	}



	void Update()
	{
		// Dragging only works while the current layer is "Base" and StopScroll is false.
		if (StopScroll || GameEngine.CurrentLayer != "Base")
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			if (gameObject != null)
			{
				// A press cancels any running fling tween, so the drag takes over from the current
				// position.
				iTween.Stop(gameObject);
			}

			ScrollStart = true;
			StartPix = Input.mousePosition.y;
			startY = UseCamera.ScreenToWorldPoint(Input.mousePosition).y;
			startTime = Time.time;
		}


		if (ScrollStart)
		{
			if (Input.GetMouseButton(0))
			{
				if (gameObject != null)
				{
					iTween.Stop(gameObject);
				}
				stopY = UseCamera.ScreenToWorldPoint(Input.mousePosition).y;
				MidPix = Input.mousePosition.y;
				stopTime = Time.time;
			}

			// diff is the world-space distance the pointer moved since the previous frame, because
			// startY is reset to stopY after every step.
			diff = stopY - startY;

			timeDif = stopTime - startTime;

			// Vector3.Lerp clamps t to 1, so at about 60 fps, where 0.016 × 80 ≈ 1.3, each frame
			// jumps straight to the clamped target.
			timeDif *= 80;

			Vector3 v = transform.position;

			float tempY = v.y + diff;

			tempY = Mathf.Clamp(tempY, MinPos, MaxPos);

			v = new Vector3(v.x, (tempY), v.z);


			// The 30-pixel threshold separates a tap from a drag. It is measured from the pixel
			// where the press began.
			if (Mathf.Abs(MidPix - StartPix) > 30 && !Scrolling)
			{
				Scrolling = true;
			}

			transform.position = Vector3.Lerp(transform.position, v, timeDif);

			startY = stopY;
			startTime = stopTime;
		}


		// On release, a gesture that moved 30 pixels or less ends here with no fling. The early
		// return also skips the download text update for that frame.
		if (Input.GetMouseButtonUp(0) && ScrollStart)
		{
			if (gameObject != null)
			{
				iTween.Stop(gameObject);
			}
			stopY = UseCamera.ScreenToWorldPoint(Input.mousePosition).y;
			stopTime = Time.time;
			ScrollStart = false;
			Scrolling = false;

			EndPix = Input.mousePosition.y;


			diff = stopY - startY;

			if (Mathf.Abs(EndPix - StartPix) > 30 && !Scrolling)
			{
				Scrolling = true;
			}
			else
			{
				Scrolling = false;
				return;
			}


			// Scrolling is held true for 0.1 s after a fling starts and is then cleared, unless a
			// new drag has begun.
			StartCoroutine(scrollingFalse());

			timeDif = stopTime - startTime;

			timeDif *= 80;
			// The last frame's movement is multiplied by 25 to give the fling distance: a 0.2-unit
			// flick carries the menu 5 units further, clamped to MinPos..MaxPos.
			diff *= 25;


			float tempY = transform.position.y + diff;

			tempY = Mathf.Clamp(tempY, MinPos, MaxPos);

			iTween.MoveTo(gameObject, iTween.Hash("y", tempY, "time", timeDif));
		}

		if (GS.DownloadingPackages.Count > 0)
		{
			// Only the first queued download has its progress shown. Values below 100 show the
			// percentage and speed; anything else shows "Extracting..".
			string tempPath = transform.name + "/" + "Pack" + (GS.DownloadingPackages[0] + 1);
			GameObject packGo = GameObject.Find(tempPath);

			if (GS.downloadData < 100)
			{
				packGo.GetComponent<PackDetatils>().DownLoadtext.text = "Downloading\n" + GS.downloadData.ToString() + "% @ " + GS.DownLoadSpeed;
			}
			else
			{
				packGo.GetComponent<PackDetatils>().DownLoadtext.text = "Extracting..";
			}
		}
	}

	IEnumerator scrollingFalse()
	{
		yield return new WaitForSeconds(0.1f);
		if (!ScrollStart)
		{
			Scrolling = false;
		}
	}

	/// <summary>
	/// Grid slots alternate between two columns: even slots at x = 3.76 and odd slots at x = −1.68.
	/// Rows step down 5 units from y = 4.4. For example, slot 3 sits at x = −1.68 and y = 4.4 − 5 ×
	/// 1 = −0.6.
	/// </summary>
	void SetPackDefaults()
	{
		int tempLocation = 0;
		for (int i = 0; i < DefaultPacks.Length; i++)
		{
			float x = 0;
			float y = 0;

			if (tempLocation % 2 == 0)
			{
				x = 3.76f;
			}
			else
			{
				x = -1.68f;
			}

			y = 4.4f - (5 * (tempLocation / 2));

			// A completed pack does not use up a grid slot. setCompletedScreen repositions it
			// later under CompletedPacksParent.
			if (!GS.PlayerSelection.IsPackCompleted[i])
			{
				tempLocation++;
			}
			else
			{
				completedPacks.Add(DefaultPacks[i]);
			}
			DefaultPacks[i].transform.localPosition = new Vector3(x, y, 0);
		}


		// Downloaded pack tiles are built from the last pack index down to the first one after the
		// default packs.
		for (int i = GS.PlayerSelection.AllPacksNames.Count - 1; i >= DefaultPacks.Length; i--)
		{
			// These indices get no tile and take no grid slot.
			if (i == 18 || i == 12 || i == 13 || i == 15 || i == 21 || i == 22 || i == 23)
			{
				continue;
			}
			float x = 0;
			float y = 0;



			GameObject temppack = Instantiate(PackPrefab) as GameObject;
			Button packButton = temppack.GetComponentInChildren<Button>();
			packButton.Click[0].EventData.Data = GS.PlayerSelection.EveryPackInfo[i].Split(',')[0];
			packButton.camMain = GameObject.FindGameObjectWithTag("ScrollCam").GetComponent<Camera>();
			temppack.transform.parent = transform;
			temppack.name = "Pack" + (i + 1);

			if (tempLocation % 2 == 0)
			{
				x = 3.76f;
			}
			else
			{
				x = -1.68f;
			}
			y = 4.4f - (5 * (tempLocation / 2));

			temppack.transform.localPosition = new Vector3(x, y, 0);

			PackDetatils packScript = temppack.GetComponent<PackDetatils>();
			if (bool.Parse(GS.PlayerSelection.EveryPackInfo[i].Split(',')[1]))
			{
				packScript.DownLoadtext.text = string.Empty;
				packScript.DownLoadBG.SetActive(false);
			}
			else
			{
				packScript.DownLoadtext.text = "Download";
			}
			packScript.PackName.text = GS.PlayerSelection.AllPacksNames[i];
			packScript.PackCompleted.SetActive(false);
			if (GS.PlayerSelection.IsPackCompleted[i])
			{

				packScript.PackCompleted.SetActive(true);
				completedPacks.Add(temppack);
			}
			else
			{
				tempLocation++;
			}

			if (GS.PlayerSelection.IsPurchasedPack[i])
			{
				packScript.PurchaseLabel.SetActive(false);
			}

			if (GS.PlayerSelection.isAnyPacksAdded[i])
			{
				packScript.NewLabel.SetActive(true);
			}

			setTheIcon(i.ToString());
		}

		// The completed-packs tile takes the next free slot, so it counts toward the scroll limit.
		if (completedPacks.Count > 0)
		{
			GameObject comppack = Instantiate(CompletedPackPrefab) as GameObject;
			comppack.transform.parent = transform;
			Button completedButton = comppack.GetComponentInChildren<Button>();
			completedButton.camMain = GameObject.FindGameObjectWithTag("ScrollCam").GetComponent<Camera>();
			float x = 0;
			float y = 0;



			if (tempLocation % 2 == 0)
			{
				x = 3.76f;
			}
			else
			{
				x = -1.68f;
			}
			y = 4.4f - (5 * (tempLocation / 2));
			tempLocation++;



			comppack.transform.localPosition = new Vector3(x, y, 0);


			setCompletedScreen();

		}

		// Seven slots fit without scrolling. Every two extra slots add 5.5 units to MaxPos: 12
		// slots give floor(5 / 2) = 2, so 11 units. Six slots give floor(−0.5) = −1, which sets
		// MaxPos to MinPos and stops scrolling.
		tempLocation -= 7;
		tempLocation = (int)Mathf.Floor(tempLocation / 2f);

		if (tempLocation > 0)
		{
			MaxPos += tempLocation * 5.5f;
		}
		else if (tempLocation < 0)
		{
			MaxPos = MinPos;
		}
	}

	/// <summary>
	/// Lays the completed tiles out from slot 0 on the same two-column grid, under their own
	/// parent.
	/// </summary>
	void setCompletedScreen()
	{
		for (int i = 0; i < completedPacks.Count; i++)
		{
			float x = 0;
			float y = 0;

			if (i % 2 == 0)
			{
				x = 3.76f;
			}
			else
			{
				x = -1.68f;
			}
			y = 4.4f - (5 * (i / 2));

			completedPacks[i].transform.parent = CompletedPacksParent.transform;
			completedPacks[i].transform.localPosition = new Vector3(x, y, 0);
		}
	}

	/// <summary>
	/// Slides the parent container horizontally to x = 0 or x = 15, depending on
	/// MenuActionsBase.isShownCompletedPacks. It then rebuilds MaxPos from the slot count in No,
	/// using the same formula as SetPackDefaults but from a base of 5.39, and moves the menu back
	/// to MinPos.
	/// </summary>
	void setScrollValues(string No)
	{

		if (MenuActionsBase.isShownCompletedPacks)
		{
			iTween.MoveTo(transform.parent.gameObject, iTween.Hash("x", 0, "time", 0.5f));
		}
		else
		{
			iTween.MoveTo(transform.parent.gameObject, iTween.Hash("x", 15, "time", 0.5f));
		}


		int id = int.Parse(No);

		id -= 7;
		id = (int)Mathf.Floor(id / 2f);

		if (id > 0)
		{
			MaxPos = 5.39f;
			MaxPos += id * 5.5f;
		}
		else if (id < 0)
		{
			MaxPos = MinPos;
		}
		else if (id == 0)
		{
			MaxPos = 5.39f;
		}

		Vector3 t1 = transform.position;
		t1.y = MinPos;
		transform.position = t1;
	}

	void setTheIcon(string packNo)
	{
		int id = int.Parse(packNo);
		string tempPath = transform.name + "/" + "Pack" + (id + 1) + "/" + "ImageIcon";
		GameObject icon = GameObject.Find(tempPath);
		// Loads icon.jpg from the pack's one-based folder and puts it on the tile's ImageIcon
		// child.
		string path = File.DataPath() + "Packs/" + (id + 1) + "/";
		Texture2D tempIcon = Image.LoadTextrure(path, "icon.jpg");
		icon.GetComponent<Renderer>().material.mainTexture = tempIcon;
	}

	void setThePackText(string packNo)
	{
		int id = int.Parse(packNo);
		string tempPath = transform.name + "/" + "Pack" + (id + 1);
		GameObject packGO = GameObject.Find(tempPath);
		packGO.GetComponent<PackDetatils>().DownLoadtext.text = string.Empty;
		packGO.GetComponent<PackDetatils>().DownLoadBG.SetActive(false);
		packGO.GetComponent<PackDetatils>().PackName.text = GS.PlayerSelection.AllPacksNames[id];
	}

	/// <summary>
	/// packName is a tile name such as "Pack3". A progress object named "Download" is attached to
	/// that tile at a fixed local offset.
	/// </summary>
	void ShowDownloadProgress(string packName)
	{
		string tempPath = transform.name + "/" + packName;
		GameObject packGO = GameObject.Find(tempPath);
		packGO.GetComponent<PackDetatils>().DownLoadtext.text = "Downloading";

		GameObject packdownloading = Instantiate(ProgressDownloading) as GameObject;
		packdownloading.transform.parent = packGO.transform;
		packdownloading.transform.localPosition = new Vector3(-1, -1.8f, 0.25f);
		packdownloading.name = "Download";

	}
}
