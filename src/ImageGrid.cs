using UnityEngine;
using IxlaVel.Gaming.SharedComponents.CrossWord;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Gaming.Engine;

public class ImageGrid : MonoBehaviour 
{
	public GameObject gridplane;
	public Camera m_cam;
	 RaycastHit hit;
	GameObject[,] tiles;
	public int gridsize=8;
	void Awake ()
	{
		// Invoke with zero delay defers gridform to a later frame, after Start has sized the array
		// tiles; calling it directly here would index a null array.
		Invoke("gridform",(0f));
	}
	// Use this for initialization
	void Start ()
	{
		// Pack 0 uses an 8x8 grid, every other pack 10x10; tiles is sized from this, so gridsize must
		// not change after Start.
		if (GS.packNum == 0) {
			gridsize = 8;
		} else {
			gridsize = 10;
		}
		tiles= new GameObject[gridsize, gridsize];
		NotificationCentre.AddObserver(this,"GridFormNew");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Taps are ignored only while both the helper and the grid are active at once.
		if (DetectionAndSwipe.isHelperActive && DetectionAndSwipe.isGridActive) return;
		if (Input.GetMouseButtonDown (0)) 
		{
			if (Physics.Raycast (m_cam.ScreenPointToRay (Input.mousePosition), out hit, 100f)) 
			{
				GameObject hitObject = hit.collider.gameObject;
				// Only untagged tiles react, and only when no helper is open and the in-app layer
				// is not showing.
				if (hitObject.tag == "Untagged" && !MenuActionsBase.isHelper && IxlaVel.Gaming.Engine.GameEngine.CurrentLayer != "In-Apps" )
				{
						// The loops only re-find the hit tile's own row and column from its
						// GetPosition; exactly one pass matches.
						for (int row = 0; row < gridsize; row++) 
						{
							for (int Column = 0; Column < gridsize; Column++) 
							{
								if (row == (hitObject.GetComponent<GetPosition> ().Row) &&  Column == (hitObject.GetComponent<GetPosition> ().Column) )
								{
									if (hitObject.GetComponent<Renderer> ().enabled) 
									{


										if(GS.PlayerSelection.IsShowHelp)
										{
											// The check is against 3 coins but the charge is
											// RequiredCoinForRemoveTileFromImage; if that value
											// exceeds 3 the balance can go negative.
											if (GS.PlayerSelection.Coins >= 3) 
											{
												NotificationCentre.PostNotification (new Notification (this, "AudioPlaySFX", 2));
												hitObject.GetComponent<Renderer> ().enabled = false;
												GS.PlayerSelection.Coins -= GS.RequiredCoinForRemoveTileFromImage;
												GS.GridSelectedHoverTiles[row][Column] = false;
												
												GS.SavePlayerPrefabs();
			
											}
											else
											{
												
												
												// Not enough coins opens the In-Apps popup instead
												// of lifting the tile.
												NotificationCentre.PostNotification(new Notification( this, "PopupIn", new ButtonEventArgs(this,"In-Apps",this.gameObject)));
												
											}
											
										}

										}		
								} 
							}
						
					}

				// Runs on every raycast hit, even when no tile was lifted, so the current word's
				// tile state always mirrors GS.
				DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles = GS.GridSelectedHoverTiles;
				GS.SavePlayerPrefabs();
			}
				
			}
		}
				
	}
	
	public void gridform()
	{
		
		for (int i=0; i<=gridsize-1; i = i + 1) 
		{
			for (int j= 0; j<=gridsize-1; j = j + 1) 
			{
				// Tiles are spaced 1.33 units apart, stepping in negative x and y and sitting 0.8
				// in front of the parent.
				GameObject tile = Instantiate (gridplane, gameObject.transform.position + new Vector3 ((1.33f) * -i, (1.33f) * -j, -0.8f), Quaternion.Euler (0f, 0f, 0f));
				tiles [i, j] = tile;
				tile.transform.parent = transform;
				tile.GetComponent<GetPosition>().Row=i;
				tile.GetComponent<GetPosition>().Column=j;
				// Every tile goes on layer 8.
				tiles[i,j].layer=8;
			}
		}
		// Rotating the parent 180 degrees about y mirrors the negative x layout back across the
		// picture.
		transform.localEulerAngles= new Vector3(0f,180f,0f);
	}
	public void GridFormNew()
	{
		for (int i=0; i<gridsize; i = i + 1) 
		{
			for (int j= 0; j<gridsize; j = j + 1) 
			{
				if (GS.GridSelectedHoverTiles [i] [j] == false)
				{
					tiles [i, j].GetComponent<MeshRenderer> ().enabled = false;
				}
				else
				{
					tiles [i, j].GetComponent<MeshRenderer> ().enabled = true;
				}
			
			}
		}
		
		// A word opened again keeps the tiles saved for it, lifted ones included. Only a word
		// opened for the first time gets every tile hidden and then its border covered.
		if (DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles != null && DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles.Count > 0)
			return;
		for (int i=0; i<gridsize; i = i + 1) 
		{
			for (int j= 0; j<gridsize; j = j + 1) 
			{
				tiles [i, j].GetComponent<MeshRenderer> ().enabled = false;
			}	
		}
		Revealed();
		GS.SavePlayerPrefabs();
	}
			
	public void Revealed()
	{
		// Covers the border of the whole grid (row or column 0 or gridsize-1) and records it in
		// the saved tile state, so a lifted tile stays lifted when the word is opened again.
		for (int i=0; i<gridsize; i = i + 1) 
		{
			for (int j= 0; j<gridsize; j = j + 1) 
			{

				if (i== 0 ||i== gridsize-1||j== 0||j== gridsize-1) {
					tiles [i, j].GetComponent<MeshRenderer> ().enabled = true;
					GS.GridSelectedHoverTiles[i][j] = true;
				

			
				}
			}	
		}
		
		// Copies the shared tile state reference onto the current word.
		DetectionAndSwipe.currentPuzzle.WordList[DetectionAndSwipe.currentWordIndex[GS.packNum]].GridSelectedHoverTiles = GS.GridSelectedHoverTiles;
	}
}
