using UnityEngine;
using IxlaVel.Gaming.Engine;

/// <summary>
/// Adjusts the crossword screen's layout once, at Start, for two screen aspect ratios. Height over
/// width from 1.3 up to 1.4 (e.g. 1024×768 gives 1.333) moves the menu and back buttons right, the
/// coin displays left and the two clue text groups apart. It also enlarges and shifts TGroup. A
/// ratio of exactly 1.5 (e.g. 960×640) applies the same moves with smaller offsets. Any other ratio
/// keeps the scene's layout.
/// </summary>
public class UILayOutCrossWord : MonoBehaviour 
{
 	public Transform Menu;
	public Transform Back;
	public Transform Coins1;
	public Transform Coins2;
	public Transform HorizontalTextMeshes;
	public Transform VerticalTextMeshes;
	public Transform TGroup;
	public Transform AnswerGroup;
	float aspectRatio ;
	void Start () 
	{
		// Height over width, so the same ratio applies in portrait and landscape for a given
		// screen size.
		aspectRatio = (float)Screen.height/(float)Screen.width;
       
		if(aspectRatio>=1.3f && aspectRatio<1.4f)
		{
            
			// Offsets are added to the current positions, so the result depends on the layout the
			// scene starts with.
			Menu.position= new Vector3(Menu.position.x+1.7f,Menu.position.y,Menu.position.z);
			Back.position=    new Vector3(Back.position.x+1.7f,Back.position.y,Back.position.z);;
			Coins1.position= new Vector3(Coins1.position.x-1.7f,Coins1.position.y,Coins1.position.z);
			Coins2.position= new Vector3(Coins2.position.x-1.7f,Coins2.position.y,Coins2.position.z);
			HorizontalTextMeshes.position= new Vector3(HorizontalTextMeshes.position.x-1.3f,HorizontalTextMeshes.position.y,HorizontalTextMeshes.position.z);
			VerticalTextMeshes.position= new Vector3(VerticalTextMeshes.position.x+1.3f,VerticalTextMeshes.position.y,VerticalTextMeshes.position.z);
			
			TGroup.localScale= new Vector3(2.1f,2.1f,1);
            TGroup.localPosition = new Vector3(TGroup.localPosition.x+1.536f,TGroup.localPosition.y-0.474f,TGroup.localPosition.z);
			// The answer group's y is set to a fixed local value rather than offset.
			AnswerGroup.localPosition= new Vector3(AnswerGroup.localPosition.x,2.193f,AnswerGroup.localPosition.z);
		}
		else if(aspectRatio==1.5f)
		{
			Menu.position= new Vector3(Menu.position.x+1f,Menu.position.y,Menu.position.z);
			Back.position=    new Vector3(Back.position.x+1f,Back.position.y,Back.position.z);;
			Coins1.position= new Vector3(Coins1.position.x-1f,Coins1.position.y,Coins1.position.z);
			Coins2.position= new Vector3(Coins2.position.x-1f,Coins2.position.y,Coins2.position.z);
			HorizontalTextMeshes.position= new Vector3(HorizontalTextMeshes.position.x-0.7f,HorizontalTextMeshes.position.y,HorizontalTextMeshes.position.z);
			VerticalTextMeshes.position= new Vector3(VerticalTextMeshes.position.x+0.7f,VerticalTextMeshes.position.y,VerticalTextMeshes.position.z);

			TGroup.localScale= new Vector3(1.9f,1.9f,1);
            TGroup.localPosition = new Vector3(TGroup.localPosition.x+0.947f,TGroup.localPosition.y-0.313f,TGroup.localPosition.z);
			AnswerGroup.localPosition= new Vector3(AnswerGroup.localPosition.x,2.193f,AnswerGroup.localPosition.z);


		}
	}

}
