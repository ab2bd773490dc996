/*
 * Marks crossword cells along a straight line while the mouse button is held. A marked cell gets
 * EmptyTex in "_SecondTex" and a yellow tint. The drag is anchored at the pressed cell. Each frame
 * it extends or shrinks the marked run toward the hit cell, and it clears every mark when the
 * pointer goes off the anchor's row and column, onto a "Grey" cell, or into an invalid state.
 * Releasing the button clears every cell still tinted with that yellow. Cells whose "_SecondTex"
 * holds any other texture are never marked or unmarked by the drag.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Shared.Items;
using IxlaVel.Shared;
using IxlaVel.Shared.Touch;

public class SwipeColor: MonoBehaviour
{
	/// <summary>
	/// Camera used to turn the mouse position into the raycast that finds the cell under the
	/// pointer.
	/// </summary>
	public Camera cam;  
	public int gridSize = 8;
	public Texture EmptyTex;
	/// <summary>
	/// Static, so every instance shares one grid. Start only allocates it, and each cell must hold
	/// a GameObject with a Renderer before Update indexes it.
	/// </summary>
	public static GameObject[,] GridObj ;
   
	/// <summary>
	/// Anchor is the drag's start cell. It is -1 after a release until the next press.
	/// </summary>
	private int anchorRow = 0;
	private int anchorCol = 0; 
	/// <summary>
	/// Last cell reached, used to find which cells to unmark when the drag shrinks back toward the
	/// anchor.
	/// </summary>
	private int lastRow= 0;
	private int lastCol= 0;
	/// <summary>
	/// Direction flags: "increase" means the hit cell is right of or below the anchor, "decrease"
	/// means left of or above.
	/// </summary>
	private bool isMoveIncrease = false;
	private bool isMoveDecrease = false;
   
	private bool isSwipeSoundPlay= false;
    
	
	private DetectionAndSwipe dNs;
	/// <summary>
	/// True blocks the whole drag logic; see the check after the first press handler.
	/// </summary>
	bool swipeTrue; 
	private float swipedEndTime;
	private float swipeStartTime; 
	// Use this for initialization
	void Start ()
	{
		// Pack 0 uses an 8×8 grid and every other pack 10×10, and the size also bounds every loop
		// below.
		if(GS.packNum==0)
		gridSize=8;
		else
			gridSize=10;
		GridObj = new GameObject[gridSize,gridSize];
		swipeTrue= false; 
		// Needs an object named "SwipeObj" carrying DetectionAndSwipe, because Update reads its
		// isMoving flag every frame.
		dNs = GameObject.Find("SwipeObj").GetComponent<DetectionAndSwipe>();
	}
	
	// Update is called once per frame
	void Update ()
	{
        // While the current level is past the pack's last level, each frame marks the pack
        // completed, saves and skips all input.
        if (GS.PlayerSelection.CurrentPackLevel[GS.packNum] > GS.PlayerSelection.TotalPackLevels[GS.packNum])
        {
            GS.PlayerSelection.IsPackCompleted[GS.packNum] = true;
            GS.SavePlayerPrefabs();
            return;
        }
        // No dragging while another layer is current, while DetectionAndSwipe reports movement, or
        // while its helper is active.
        if ( IxlaVel.Gaming.Engine.GameEngine.CurrentLayer != "Base" || dNs.isMoving || DetectionAndSwipe.isHelperActive)
			return;

		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Outside help mode, a drag may start only on the cell at GridFormer.rowNo and colNo. A
		// press on any other unblocked cell sets swipeTrue.
		if(!GS.PlayerSelection.IsShowHelp)
		{
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
				if(hit.collider.tag=="UnBlock")
				{
					anchorRow=hit.collider.GetComponent<GetPosition>().Row;
					anchorCol=hit.collider.GetComponent<GetPosition>().Column;
					if(anchorRow==GridFormer.rowNo && anchorCol==GridFormer.colNo)
					{
						swipeTrue=false; 
					}
					else
						swipeTrue=true; 
				}
			}
		}
		else
		{
			// Help mode always allows dragging from any unblocked cell.
			swipeTrue=false; 
		}
		// Once swipeTrue is set, every frame returns here, including the release reset below,
		// until a press on the allowed cell or help mode clears it.
		if(swipeTrue)
			return; 
	
		// The start cell becomes both the anchor (anchorRow/anchorCol) and the last visited cell
		// (lastRow/lastCol). It is tinted only if it has no _SecondTex, so cells already marked
		// keep theirs.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			if(hit.collider.tag=="UnBlock")
			{   
				// Start time of the drag, compared with the end time in the swipe-sound check.
				swipeStartTime = Time.realtimeSinceStartup;
				anchorRow=hit.collider.GetComponent<GetPosition>().Row;
				anchorCol=hit.collider.GetComponent<GetPosition>().Column;
				lastRow=hit.collider.GetComponent<GetPosition>().Row;
				lastCol=hit.collider.GetComponent<GetPosition>().Column; 

				// The red channel 0.970 of this tint is what the release handler uses to find
				// marked cells.
				if( hit.collider.GetComponent<Renderer>().material.GetTexture("_SecondTex")==null)
				{
					hit.collider.GetComponent<Renderer>().material.color =new Color(0.970f, 0.835f, 0.250f,1);
					hit.collider.GetComponent<Renderer>().material.SetTexture("_SecondTex",EmptyTex);
				}

			}
		
		}
		if (Input.GetMouseButton(0) && Physics.Raycast(ray, out hit)) {
		    // && binds tighter than ||, so "UnBlock" cells always pass, while "Grey" cells pass
		    // only when MenuActionsBase.isHelper is false and the layer is "Base".
		    if((hit.collider.tag=="UnBlock" || (hit.collider.tag=="Grey" && !MenuActionsBase.isHelper) && (IxlaVel.Gaming.Engine.GameEngine.CurrentLayer == "Base")))
			{
                if( hit.collider.tag != "Grey" && !DetectionAndSwipe.isInvalid)
				{
					if (anchorRow!=lastRow && anchorCol==lastCol || anchorRow==lastRow && anchorCol!=lastCol)
					{
						swipedEndTime = Time.realtimeSinceStartup;
						// Sets isSwipeSoundPlay at most once per drag, when the pointer is off the
						// anchor along its row or column within 0.3 s of the press and the hit
						// cell is marked. Release clears it.
						if(swipedEndTime - swipeStartTime < 0.3f && !isSwipeSoundPlay && hit.collider.GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
						{
							isSwipeSoundPlay= true; 
						}

					}
				}

				#region empty string assignment.................................
				
				// Only unblocked hit cells change the marked run. A "Grey" hit falls through to
				// the clearing step below.
				if(hit.collider.tag=="UnBlock")
				{
						// After a release, anchorRow/anchorCol are -1 until the next press. This check
						// keeps them usable as GridObj indices.
						if(anchorRow>=0 && anchorCol>=0 &&anchorRow<gridSize &&anchorCol<gridSize)
						{
							if(hit.collider.GetComponent<Renderer>().material.GetTexture("_SecondTex")==null || hit.collider.GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
							{
								
								// Hitting the anchor cell itself matches neither test, so the
								// direction from the previous frame is kept.
								if(hit.collider.GetComponent<GetPosition>().Row==anchorRow && hit.collider.GetComponent<GetPosition>().Column>anchorCol || hit.collider.GetComponent<GetPosition>().Column==anchorCol && hit.collider.GetComponent<GetPosition>().Row>anchorRow)
								{
									isMoveIncrease= true; 
									isMoveDecrease= false;
								}
								if(hit.collider.GetComponent<GetPosition>().Row==anchorRow && hit.collider.GetComponent<GetPosition>().Column<anchorCol || hit.collider.GetComponent<GetPosition>().Column==anchorCol && hit.collider.GetComponent<GetPosition>().Row<anchorRow)
								{
									isMoveDecrease= true; 
									isMoveIncrease= false;
								}
								// Runs for an increasing drag and also before any direction is
								// set. The else branch handles decreasing drags.
								if(!isMoveDecrease)
								{
									// Shrink: the pointer moved back toward the anchor. Example:
									// anchor (2,1), last (2,5), hit (2,3): columns 5 and 4 are
									// unmarked, while column 3 is kept and remarked by the fill
									// below.
									if(hit.collider.GetComponent<GetPosition>().Row==anchorRow  && hit.collider.GetComponent<GetPosition>().Column<lastCol )
									{
										for(int i=lastCol; i>hit.collider.GetComponent<GetPosition>().Column; i--)
										{
											// Outside help mode, horizontal steps run only when
											// GridFormer.directonOf is true and vertical steps
											// only when it is false, which limits the drag to one
											// axis.
											if(!GS.PlayerSelection.IsShowHelp && !GridFormer.directonOf)
												break;
											
											if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
											{
												GridObj[anchorRow,i].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
												GridObj[anchorRow,i].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
											}
										}
								
										
									} else if(hit.collider.GetComponent<GetPosition>().Column==anchorCol  && hit.collider.GetComponent<GetPosition>().Row<lastRow)
									{
										for(int i=lastRow; i>hit.collider.GetComponent<GetPosition>().Row; i--)
										{
											if(!GS.PlayerSelection.IsShowHelp && GridFormer.directonOf)
												break;
											
											if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
											{
												GridObj[i,anchorCol].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
												GridObj[i,anchorCol].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
											}
										}
								    }
								    // Fill from the anchor to the hit cell, both included. Cells
								    // whose "_MainTex" is named "Grey", or that carry another
								    // second texture, are skipped.
								    if(hit.collider.GetComponent<GetPosition>().Row==anchorRow  && hit.collider.GetComponent<GetPosition>().Column>anchorCol )
									{
										
									    for(int i=anchorCol; i<=hit.collider.GetComponent<GetPosition>().Column; i++)
										{
											if(!GS.PlayerSelection.IsShowHelp && !GridFormer.directonOf)
												break;

											// "Grey" here is read from the main texture's name,
											// not from the collider tag.
											if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_MainTex").name!="Grey")
										    {
											    if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==null || GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
											    {   
												    GridObj[anchorRow,i].GetComponent<Renderer>().material.SetTexture("_SecondTex",EmptyTex);
												    GridObj[anchorRow,i].GetComponent<Renderer>().material.color =new Color(0.970f, 0.835f, 0.250f,1);
											    }

										    }
										}

									} else if(hit.collider.GetComponent<GetPosition>().Column==anchorCol  && hit.collider.GetComponent<GetPosition>().Row>anchorRow)
									{
									     for(int i=anchorRow; i<=hit.collider.GetComponent<GetPosition>().Row; i++)
										{
											if(!GS.PlayerSelection.IsShowHelp  && GridFormer.directonOf)
												break;

										    if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_MainTex").name!="Grey")
											{
												if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==null || GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
												{
											    GridObj[i,anchorCol].GetComponent<Renderer>().material.SetTexture("_SecondTex",EmptyTex);
												GridObj[i,anchorCol].GetComponent<Renderer>().material.color =new Color(0.970f, 0.835f, 0.250f,1);
												}

											}
											
										}
								     }
								}
								else if(!isMoveIncrease)
								{
									// Mirror of the shrink above for a leftward or upward drag.
									// These loops have no help-mode axis break, so they unmark
									// along either axis.
									if(hit.collider.GetComponent<GetPosition>().Row==anchorRow &&  hit.collider.GetComponent<GetPosition>().Column>lastCol )
									{
							
										for(int i=lastCol; i<hit.collider.GetComponent<GetPosition>().Column; i++)
										{
											if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
											{
												GridObj[anchorRow,i].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
												GridObj[anchorRow,i].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
											}
										}
									} 
									else if(hit.collider.GetComponent<GetPosition>().Column==anchorCol  && hit.collider.GetComponent<GetPosition>().Row>lastRow)
									{
										for(int i=lastRow; i<hit.collider.GetComponent<GetPosition>().Row; i++)
										{
											if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
											{
												GridObj[i,anchorCol].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
												GridObj[i,anchorCol].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
											}
								    	}
								    }
									// Fill from the anchor down to the hit cell, both included,
									// for a drag going left or up.
									if(hit.collider.GetComponent<GetPosition>().Row==anchorRow && hit.collider.GetComponent<GetPosition>().Column<anchorCol)
									{
							
										for(int i=anchorCol; i>=hit.collider.GetComponent<GetPosition>().Column; i--)
										{
											if(!GS.PlayerSelection.IsShowHelp && !GridFormer.directonOf)
												break;

											if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_MainTex").name!="Grey")
											{
												if(GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==null || GridObj[anchorRow,i].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
												{  
													GridObj[anchorRow,i].GetComponent<Renderer>().material.SetTexture("_SecondTex",EmptyTex);
													GridObj[anchorRow,i].GetComponent<Renderer>().material.color =new Color(0.970f, 0.835f, 0.250f,1);
												
												}
                                            }
									 	}
									} 
									else if(hit.collider.GetComponent<GetPosition>().Column==anchorCol && hit.collider.GetComponent<GetPosition>().Row<anchorRow)
									{
										for(int i=anchorRow; i>=hit.collider.GetComponent<GetPosition>().Row; i--)
										{
											if(!GS.PlayerSelection.IsShowHelp && GridFormer.directonOf)
												break;

											if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_MainTex").name!="Grey")
											{
												if(GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==null || GridObj[i,anchorCol].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex)
												{  
													GridObj[i,anchorCol].GetComponent<Renderer>().material.SetTexture("_SecondTex",EmptyTex);
													GridObj[i,anchorCol].GetComponent<Renderer>().material.color =new Color(0.970f, 0.835f, 0.250f,1);
												}
                                            }
			                            }
				                    }
								}
								// Updated only when the hit cell is blank or already marked, so
								// the next frame's shrink starts from the last cell the drag
								// accepted.
								lastRow=hit.collider.GetComponent<GetPosition>().Row;
								lastCol=hit.collider.GetComponent<GetPosition>().Column;
						    }
				        } 
			    }
			#endregion
			
			#region Empty string
				// Clears every mark when the hit cell shares neither row nor column with the
				// anchor, is a "Grey" cell, or DetectionAndSwipe flags the drag invalid. With the
				// anchor at -1, any hit cell meets the first test.
				if(hit.collider.GetComponent<GetPosition>().Row!=anchorRow  && hit.collider.GetComponent<GetPosition>().Column!=anchorCol || hit.collider.GetComponent<Renderer>().material.GetTexture("_MainTex").name=="Grey" ||  DetectionAndSwipe.isInvalid)
				{
					for(int j=0; j<gridSize; j++)
					{
						for(int k=0; k<gridSize; k++)
						{
							
							// "Grey" cells are skipped so only cells this drag marked lose their
							// marks.
							if(GridObj[j,k].GetComponent<Renderer>().material.GetTexture("_SecondTex")== EmptyTex && GridObj[j,k].GetComponent<Renderer>().material.GetTexture("_MainTex").name !="Grey")
							{

								GridObj[j,k].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
								GridObj[j,k].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
							}
						}
					}


				}	    
			#endregion
			}
		}
	
		// Release ends the drag. The anchor goes to -1 so the bounds check above blocks marking
		// until the next press.
		if(Input.GetMouseButtonUp(0) )
		{
			isMoveDecrease = false; 
			isMoveIncrease = false; 
			isSwipeSoundPlay= false; 
			anchorCol = -1;
			anchorRow	= -1;
			// Skips the sweep until the grid exists, since GridObj is null before Start.
			if(GridObj != null && GridObj.Length > 5)
			{
				for(int i=0; i<gridSize; i++)
				{
					for(int j=0; j<gridSize; j++)
					{
						if(GridObj[i,j].gameObject != null)
						{
							// Matches by the 0.970 red channel of the marking tint. A cell with
							// any second texture and that tint is reset, so marks set with a
							// different colour survive the release.
							if(GridObj[i,j].GetComponent<Renderer>().material.GetTexture("_SecondTex") !=null &&  GridObj[i,j].GetComponent<Renderer>().material.color.r == 0.970f || GridObj[i,j].GetComponent<Renderer>().material.GetTexture("_SecondTex")==EmptyTex && GridObj[i,j].GetComponent<Renderer>().material.color.r ==0.970f)
							{
								GridObj[i,j].GetComponent<Renderer>().material.SetTexture("_SecondTex",null);
								GridObj[i,j].GetComponent<Renderer>().material.color= new Color(1, 1, 1, 1);
							}
							
						}

					}
				}
				
			}
		}
	}
}
