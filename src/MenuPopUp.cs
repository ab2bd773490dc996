/*
 * Toggles a slide-out menu on each popTheMenu notification. Every call activates the child menu,
 * labels the button HIDE MENU and starts raising both menus.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;
using Prime31;
public class MenuPopUp : MonoBehaviour 
{
	public GameObject mainMenu;
	public GameObject childMenu;
	private bool isPressed=false;
	// Use this for initialization
	void Start () 
	{
		NotificationCentre.AddObserver(this, "popTheMenu");
	}

	private void popTheMenu()
	{
		childMenu.SetActiveRecursively(true);
		GameObject.Find("02_Menu").GetComponent<TextMesh>().text = "HIDE MENU";
		iTween.MoveTo(mainMenu, iTween.Hash("y",4.5f,"isLocal",true,"time",1.5f));
		iTween.MoveTo(childMenu, iTween.Hash("y",4.2f,"isLocal",true,"time",1.5f));
	
	
	// On every second call isPressed returns to false, and lowering tweens start as well.
	isPressed=!isPressed;
		if(!isPressed)
		{
			GameObject.Find("02_Menu").GetComponent<TextMesh>().text = "MENU";
		iTween.MoveTo(mainMenu, iTween.Hash("y",0.3f,"isLocal",true,"time",1f));
		iTween.MoveTo(childMenu, iTween.Hash("y",-1.5f,"isLocal",true,"time",0.7f,"oncomplete","deactiveChild","oncompletetarget",gameObject));
		}
	}
	/// <summary>
	/// Runs when the child's lowering tween completes; it hides the child and sets its world
	/// position to (0,0,0.25).
	/// </summary>
	private void deactiveChild()
	{
		childMenu.SetActiveRecursively(false);
		childMenu.transform.position = new Vector3(0,0,0.25f);
	}


}
