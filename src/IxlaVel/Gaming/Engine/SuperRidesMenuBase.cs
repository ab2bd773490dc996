using System;
using UnityEngine;
using System.Collections;
using IxlaVel.Gaming.Engine;
using System.Collections.Generic;
/// <summary>
/// Base-class for circle menues.</summary>
namespace IxlaVel.Gaming.Engine
{
	public abstract class SuperRidesMenuBase : MonoBehaviour {
		/// <summary>
		/// container of touch positions (who saved all touch input locations for reusing)</summary>
		public GameObject TouchPositionContainer;
		/// <summary>
		/// first position on input axis</summary>
		public int TouchPosition;
		/// <summary>
		/// determines ray for rotate 180°. false: 0-180; true: -180-0</summary>
		public bool IsDistBaseSize;
		/// <summary>
		/// Revolution speed per degree. Primarily for reverse revolution direction (Set to negative)</summary>
		public float RotationSpeed = 1.0f;
					
		protected Vector2 touchTopCenter = Vector2.zero;
		protected float time = 0.5f;

		protected Vector2 circleClamp = new Vector2(0.0f, 360.0f);

		/// <summary>
		/// array of touch positions</summary>
		[HideInInspector]
		public Transform[] TouchLocations;
		/// <summary>
		/// array of positions which represents the space of 0-360°</summary>
		[HideInInspector]
		public Vector3[] TouchPositions;
		/// <summary>
		/// touch zone offset</summary>
		public int TouchDegreeOffset = -15;
		/// <summary>
		/// 0: All zores, 1: Right on top, 2: Right Below, 3: Left Below, 4: Left on Top</summary>
		protected int touchZone = 1;
		/// <summary>
		/// the calculated degree steps</summary>
		[HideInInspector]
		public int[] DegreeSteps;
		/// <summary>
		/// for depended, 3d circle menues. Represents pre influenced arc</summary>
		[HideInInspector]
		public float ScaleMagnitude;

		protected Vector2 touchDown = IxlaVelInputBase.InvalidTouch;
		protected Vector2 touchPressed = IxlaVelInputBase.InvalidTouch;
		protected Vector2 touchUp = IxlaVelInputBase.InvalidTouch;
		protected Rect rectMenuCircle;
		protected Vector2 touchPointCenter;
		protected float lastAcctualRotataionAngle;
		protected float acctualRotaionAngle;
		protected float rotationAngleMod;
		protected float rotationModAngleDiff;
		protected Transform[] childObjects;
		protected float lastMenuElulerZ;
		protected float touchReleseSpeed;
		protected float touchAngleSpeedDiff;

		//calc via GetTouchDegree()
		protected int touchPositionCounter;

		protected int lastTouchZone;
		/// <summary>
		/// The touch delta time.
		/// </summary>
		protected float touchDeltaTime;

		protected Camera guiCam;
		public bool IsReplaceTitle = true;
		/// <summary>
		/// circle scale when not selected
		/// </summary>
		public float RegularScale = 0.8f;
		/// <summary>
		/// circle scale when selected
		/// </summary>
		public float SelectedScale = 1.5f;
		/// <summary>
		/// last object rotation
		/// </summary>
		protected Quaternion lastRotaion;
		/// <summary>
		/// Awake this instance.
		/// </summary>
		protected virtual void Awake()
		{
			ScaleMagnitude = 1.0f/this.transform.localScale.magnitude;
			// An object tagged "GUICamera" must exist, or this line throws.
			guiCam = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();

			NotificationCentre.AddObserver(this, "SendRotation");
			NotificationCentre.AddObserver(this, "DrawRect");
			
			//Get Datas and draw Rect
			GetTouchDegree();
			// Must run after GetTouchDegree, which allocates the arrays filled here.
			GetNewTouchPosition();
		}
		/// <summary>
		/// Start this instance.
		/// </summary>
		protected virtual void Start()
		{
			// Collected once and includes this object's own transform. Children added later never
			// get messages.
			childObjects = gameObject.GetComponentsInChildren<Transform>();
			SendMessageToChild("DrawRect");
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		protected virtual void Update()
		{
			// Only position is copied; the container does not turn with the menu.
			TouchPositionContainer.transform.position = transform.position;
			
			
			if(rectMenuCircle.Contains(IxlaVelInputBase.TouchDown))
			{
				touchDown = IxlaVelInputBase.TouchDown;
				touchDeltaTime = Time.time;
				lastMenuElulerZ = transform.eulerAngles.z;
			}
			else if(rectMenuCircle.Contains(IxlaVelInputBase.TouchPressed))
			{
				touchPressed = IxlaVelInputBase.TouchPressed;
				// A drag that enters the rect without a press inside it starts from its first
				// pressed point.
				if(touchDown == IxlaVelInputBase.InvalidTouch)
					touchDown = touchPressed;
				
				acctualRotaionAngle = GetAngle(touchDown, touchPressed, rectMenuCircle);
				
				acctualRotaionAngle = (acctualRotaionAngle * RotationSpeed);
				
				if(lastAcctualRotataionAngle != acctualRotaionAngle)
				{	
					SendRotation(acctualRotaionAngle);	
					lastAcctualRotataionAngle = acctualRotaionAngle;	
					// Moving the start point to the current one makes each frame's angle a delta.
					// SendRotation adds it to the current angle, so a fixed start would add the
					// whole drag again every frame.
					touchDown = touchPressed;
					touchDeltaTime = Time.time;
				}
			}
			else if(rectMenuCircle.Contains(IxlaVelInputBase.TouchUp) || 
				(!rectMenuCircle.Contains(IxlaVelInputBase.MousePosition) && touchDown != IxlaVelInputBase.InvalidTouch) )
				{	
					// A drag that leaves the rect counts as a release, using the current pointer
					// position as its end point.
					if(!rectMenuCircle.Contains(IxlaVelInputBase.MousePosition) && touchDown != IxlaVelInputBase.InvalidTouch)
						touchUp = IxlaVelInputBase.MousePosition;
					else
						touchUp = IxlaVelInputBase.TouchUp;
					
					touchAngleSpeedDiff = GetAngle(touchDown, touchUp, rectMenuCircle);
					touchReleseSpeed = Time.time - touchDeltaTime;
					
					// Integer division sets the thresholds. With the default offset of -15, a
					// forward flick needs at least 8°/s and a backward flick at most -6°/s. A zero
					// elapsed time makes the ratio infinite; 0/0 gives NaN, which matches neither
					// branch. A flick leaves rotationAngleMod at 0, so the snap below does not
					// replace the flick's tween.
					rotationAngleMod = 0;
					if((touchAngleSpeedDiff / touchReleseSpeed) >= Math.Abs(TouchDegreeOffset)/2+1)
					{
						SetAngle(lastMenuElulerZ + Mathf.Abs(TouchDegreeOffset));
					}
					else if((touchAngleSpeedDiff / touchReleseSpeed) <= -(Math.Abs(TouchDegreeOffset)/2)+1)
					{
						SetAngle(lastMenuElulerZ - Mathf.Abs(TouchDegreeOffset) );
					}					
					else
					// localEulerAngles.z is in 0–360, so this is the overshoot past the last step.
					// Example with 15° steps: at 37° the remainder is 7 and the gap is 8, so it
					// turns back to 30°. At 40° it turns forward 5° to 45°.
					rotationAngleMod = transform.localEulerAngles.z % Mathf.Abs(TouchDegreeOffset);	
					
					if(rotationAngleMod != 0)
					{
						rotationModAngleDiff = Mathf.Abs(TouchDegreeOffset) - rotationAngleMod;
						
						// Exactly halfway between two steps rounds forward, because the second
						// test uses <.
						if(rotationAngleMod >= rotationModAngleDiff)
						{
							Rotate(rotationModAngleDiff);
						}
						if(rotationAngleMod < rotationModAngleDiff)
						{
							Rotate(-rotationAngleMod);
						}
					}
					
					// touchDown must go back to InvalidTouch, or the pointer staying outside the
					// rect would rerun the release branch every frame.
					touchDown = touchPressed = touchUp = IxlaVelInputBase.InvalidTouch;
					touchZone = 0;
				}
				else if(transform.rotation != lastRotaion)
				{
					SendMessageToChild("DrawRect");
				}
			
					
			lastRotaion = transform.rotation;
		}
		/// <summary>
		/// Raises the became invisible event.
		/// </summary>
		protected virtual void OnBecameInvisible ()
		{
			// A zero-size rect contains no point, so input is ignored while the menu is invisible.
			rectMenuCircle = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
			SendMessageToChild("ResetRect");
		}
		/// <summary>
		/// Raises the became visible event.
		/// </summary>
		protected virtual void OnBecameVisible()
		{
			DrawRect();
		}
		/// <summary>
		/// Gets the touch degree.
		/// </summary>
		protected virtual void GetTouchDegree()
		{
			TouchLocations = TouchPositionContainer.GetComponentsInChildren<Transform>();
			// GetComponentsInChildren includes the container itself, which the loop skips; hence
			// one slot fewer.
			DegreeSteps = new int[TouchLocations.Length-1];
			TouchPositions = new Vector3[TouchLocations.Length-1];
			
			touchPositionCounter = 0;
			foreach(Transform T in TouchLocations)
			{
				if(T != TouchPositionContainer.transform)
				{
					// Example: TouchPosition 2 with offset -15 gives 30, 15, 0, -15, -30.
					DegreeSteps[touchPositionCounter] =  (touchPositionCounter-TouchPosition)*TouchDegreeOffset;
					touchPositionCounter++;
				}
			}
		}
		/// <summary>
		/// Gets the new touch position.
		/// </summary>
		protected virtual void GetNewTouchPosition()
		{
			touchPositionCounter = 0;
			foreach(Transform T in TouchLocations)
			{
			
				if(T != TouchPositionContainer.transform)
				{
					TouchPositions[touchPositionCounter] = T.position;
					touchPositionCounter++;
				}
			}	
			
			for (int i=0; i< transform.GetChildCount(); i++)
			{
				transform.GetChild(i).SendMessage("GetNewTouchPosition",SendMessageOptions.DontRequireReceiver);
			}
		}
		/// <summary>
		/// Gets the angle between two touch points.
		/// </summary>
		/// <returns>
		/// The angle.
		/// </returns>
		/// <param name='startPoint'>representing first touch</param>
		/// <param name='endPoint'>representing second touch</param>
		/// <param name='rectOfCircle'>valid rect of the circle menu</param>
		protected virtual float GetAngle(Vector2 startPoint, Vector2 endPoint, Rect rectOfCircle)
		{
			int rotationDirection=0;
			float dist;
			Vector2 tempTDist = endPoint - startPoint;
			
			//update current touch zone 
			GetTouchZone(startPoint);
			
			
			//get Dist_ScreenAuflösung -> Dist_Circle_Radius
			dist = Mathf.Abs(Mathf.Sqrt(Mathf.Pow(tempTDist.x,2) + Mathf.Pow(tempTDist.y,2)));		
			// Arc length over radius gives radians, and Mathf.Rad2Deg turns them into degrees. Example:
			// a 200 px high rect has a 100 px radius, so a 50 px drag is 0.5 rad, about 28.6°.
			dist = (dist / (rectOfCircle.height/2f) * Mathf.Rad2Deg);

			rotationDirection = GetABSDirection(tempTDist);			
			dist *= rotationDirection;
			
			return dist;
		}
		/// <summary>
		/// Gets the direction of rotation.
		/// </summary>
		/// <returns>
		/// The ABS direction. -1: counter clockwise; 0: undetermined; +1: clockwise
		/// </returns>
		/// <param name='tempTDist'>
		/// Represents the distance from startPoint to endPoint
		/// </param>
		protected virtual int GetABSDirection(Vector2 tempTDist)
		{
			// Zone 0, or movement against the zone's diagonal, yields 0, which makes GetAngle
			// return 0.
			int dir = 0; 
			switch(touchZone)
			{
				//touchZone: 1 bedeutet 1. Clamp von (0 bis 90), d.h. rechts von center und oben entalng.. etc.
				case 1:
					if(tempTDist.x >= 0 && tempTDist.y >= 0){
						dir = 1;
					}
					else if(tempTDist.x <=0 && tempTDist.y <=0){
						dir = -1;
					}
					else{
						dir = 0;
					}
					break;
				case 2:
					if(tempTDist.x <=0 && tempTDist.y >= 0){
						dir = 1;
					}
					else if(tempTDist.x >= 0 && tempTDist.y <= 0){
						dir = -1;
					}
					else{
						dir = 0;
					}
					break;
				case 3:
					if(tempTDist.x >= 0 && tempTDist.y >= 0){
						dir = -1;
					}
					else if(tempTDist.x <= 0 && tempTDist.y <= 0){
						dir = 1;
					}
					else{
						dir = 0;
					}
					break;
				case 4:
					if(tempTDist.x >= 0 && tempTDist.y <= 0){
							dir = 1;
						}
					else if(tempTDist.x <= 0 && tempTDist.y >= 0){
							dir = -1;
					}
					else{
						dir = 0;
					}
					break;
			}
			return dir;
		}	
		/// <summary>
		/// Updates the touch zone. 1: Right on Top; 2: Right Below; 3: Left Below; 4: Left on Top
		/// </summary>
		/// <param name='touchPoint'>
		/// Touch point.
		/// </param>
		protected virtual void GetTouchZone(Vector2 touchPoint)
		{
			// A point in no quadrant leaves touchZone unchanged. After a release that value is 0.
			if(touchPoint.x.Between(rectMenuCircle.center.x, rectMenuCircle.xMax))
			{
				if(touchPoint.y.Between(rectMenuCircle.yMin, rectMenuCircle.center.y))
				{
					touchZone = 1;
					return;
				}
			}
			
			if(touchPoint.x.Between(rectMenuCircle.center.x, rectMenuCircle.xMax))
			{
				if(touchPoint.y.Between(rectMenuCircle.center.y, rectMenuCircle.yMax))
				{
					touchZone = 2;
					return;
				}
			}
			
			if(touchPoint.x.Between(rectMenuCircle.xMin, rectMenuCircle.center.x))
			{
				if(touchPoint.y.Between(rectMenuCircle.center.y, rectMenuCircle.yMax))
				{
					touchZone = 3;
					return;
				}
			}
		
			if(touchPoint.x.Between(rectMenuCircle.xMin, rectMenuCircle.center.x))
			{
				if(touchPoint.y.Between(rectMenuCircle.yMin, rectMenuCircle.center.y))
				{
					touchZone = 4;
				}
			}
			
			
		}
		/// <summary>
		/// Draws the bounding rect of the current object.
		/// </summary>
		protected virtual void DrawRect()
		{	
			var baseZAngle = transform.eulerAngles.z;
			// The angle is zeroed only while measuring, so the rect is the unrotated outline;
			// measured while turned, the bounding rect would grow and shrink with the rotation.
			// The angle is restored straight after.
			transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			rectMenuCircle = transform.GetComponent<Renderer>().GetBoundingRect(guiCam);
			transform.eulerAngles = new Vector3(0.0f, 0.0f, baseZAngle);
			
			// touchTopCenter becomes the offset from the centre to the top edge: (0, -height/2).
			touchPointCenter = new Vector3(rectMenuCircle.x+(rectMenuCircle.width/2.0f), rectMenuCircle.y+(rectMenuCircle.height/2.0f));
			touchTopCenter.y = rectMenuCircle.y;
			touchTopCenter.x = touchPointCenter.x;
			touchTopCenter -= touchPointCenter;
		}
		/// <summary>
		/// Sets the clamp of rotation.
		/// </summary>
		/// <param name='clampAngle'>representing min and max angle</param>
		protected virtual void SetClamp(Vector2 clampAngle)
		{
			circleClamp = clampAngle;
		}
		/// <summary>
		/// Sends the rotation and handle clamp.
		/// </summary>
		/// <param name='angle'>Angle.</param>
		protected virtual void SendRotation(float angle)
		{
			angle = transform.localEulerAngles.z + angle;
			// With the default clamp of 0–360 a drag cannot wrap past zero. At 2°, a -5° step
			// gives -3, which is held at 0.
			angle = Mathf.Clamp(angle, circleClamp.x, circleClamp.y);
			transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
			StartCoroutine(WaitForSec(0.0f));
		}
		/// <summary>
		/// Sets the angle of rotation.
		/// </summary>
		/// <param name='angle'>Angle.</param>
		protected virtual void SetRotation(Vector3 angle)
		{
			transform.eulerAngles = Vector3.zero;
			transform.eulerAngles = angle;

			SendMessageToChild("DrawRect");
		}
		/// <summary>
		/// Sets the angle wit rotation clamp check and tween effects via calling "Rotate".
		/// </summary>
		/// <param name='angle'>Angle obj should be set</param>
		protected virtual void SetAngle(float angle)
		{
			angle = Mathf.Clamp(angle, circleClamp.x, circleClamp.y);

            Rotate(0, 0, angle, 0.5f);
			
		}
		/// <summary>
		/// Rotate the specified angle from current and adding on Zrotation.
		/// </summary>
		/// <param name='angle'>angle obj should be add</param>
		protected virtual void Rotate(float angle)
		{
			// A tween takes half a second per full step, capped at 0.5 s. Example: 7° with 15°
			// steps takes about 0.23 s. TouchDegreeOffset must not be zero, since it divides here
			// and in the snap remainder.
			time = (Mathf.Abs(angle) * 0.5f) / Mathf.Abs(TouchDegreeOffset);
			time = (time > 0.5f) ? 0.5f : time;
			angle = transform.localEulerAngles.z + angle;
			angle = Mathf.Clamp(angle, circleClamp.x, circleClamp.y);
			

			Rotate(0, 0, angle, time);
		}
		/// <summary>
		/// Rotates via TWeen 
		/// </summary>
		/// <param name='x'>x</param>
		/// <param name='y'>y.</param>
		/// <param name='z'>z.</param>
		/// <param name='rTime'>Duration</param>
		protected virtual void Rotate(float x, float y, float z, float rTime)
		{
			iTween.RotateTo(gameObject, 
				iTween.Hash(
						"name", 			"CircleMenu",
						"time", 			rTime, 
						"rotation", 		new Vector3(x, y, z),
						"ignoretimescale",	true));

            // The extra 0.04 s lets the tween finish before children redraw their rects.
            StartCoroutine(WaitForSec(rTime+0.04f));
		}
		/// <summary>
		/// Sets and hold rotations until tweeen is done.
		/// </summary>
		/// <returns>The seconds. "null" no delay. Float: Time</returns>
		/// <param name='t'>t Delay time</param>
		protected virtual IEnumerator WaitForSec(float t)
		{
			yield return StartCoroutine(GameEngine.Wait(t));
			SendMessageToChild("DrawRect");
		}
		/// <summary>
		/// Sends message to all child.
		/// </summary>
		/// <param name='function'>Function.</param>
		protected virtual void SendMessageToChild(string function)
		{
			foreach(Transform t in childObjects)
			{
				// Destroyed children test false here and are skipped.
				if(t)
					t.SendMessage(function, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
