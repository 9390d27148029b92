/*
 * Drives the launch ramp. It turns a touch or mouse drag on the ramp into an aim angle and a
 * launch power for the rocket, and it moves the main camera with pinch or scroll zoom and
 * one-finger panning, keeping the camera inside four border objects. Input reaches startDrag from
 * Update or OnMouseDown, which records the drag origin. While the drag lasts, Update calls
 * computeAngle and rotates and scales the power bar and the rocket. stopDrag launches the rocket
 * if the release point is below the origin. Aiming is only possible after changeReadyToLaunch has
 * set readyToLaunch and switched mode to "shoot", and the rocket and camera are driven through
 * SendMessage calls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rampScript : MonoBehaviour
{
#region init attributes
	/// <summary>
	/// Rotated while aiming; on launch it is made visible, switched off kinematic mode and sent the
	/// setMoving and ApplyPower messages.
	/// </summary>
	public GameObject rocket ;
	/// <summary>
	/// Shown only during an accepted drag; its z scale is set from 0 down to -1.25 to show the
	/// launch power.
	/// </summary>
	public GameObject powerBar ;
	public AudioClip fireSound ;
	/// <summary>
	/// True between a startDrag that passed its checks and the next stopDrag; every aiming and
	/// firing branch requires it.
	/// </summary>
	private bool click;
	/// <summary>
	/// Enables the throttled pitch updates in the Android drag; startDrag sets it and stopDrag
	/// clears it.
	/// </summary>
	private bool doAimSound;
	/// <summary>
	/// Set to 0.5 plus the clamped power, so it ranges from 0.5 to 1.75.
	/// </summary>
	private float pitch=0.5f;
	/// <summary>
	/// Mouse position at drag start, used as the reference point on desktop and in the first firing
	/// check of stopDrag.
	/// </summary>
	private Vector2 origin;
	/// <summary>
	/// Touch position at drag start, used only on Android.
	/// </summary>
	private Vector2 originA;
	/// <summary>
	/// Y rotation in degrees written by computeAngle and copied onto the power bar and the rocket.
	/// </summary>
	private float angle;
	/// <summary>
	/// Drag length handed to ApplyPower on release; on Android it is divided by 3 before use.
	/// </summary>
	private float distance;
	/// <summary>
	/// Set once when the rocket launches; this class never clears it, so a single launch ends
	/// aiming and zooming.
	/// </summary>
	private bool fired;
	private bool readyToLaunch;
	private bool levelDone;
	private bool freeCamera;
	/// <summary>
	/// Zero means there is no earlier sample, so the first frame of a pinch stores a distance
	/// without zooming.
	/// </summary>
	private float previousPinchDistance;
	private float currentPinchDistance;
	/// <summary>
	/// A zero vector means there is no earlier sample, so the first moved frame of a pan does not
	/// jump the camera.
	/// </summary>
	private Vector2 previousMove;
	private Vector2 currentMove;
	/// <summary>
	/// Cleared while aiming, so a one-finger drag turns the rocket instead of panning the camera.
	/// </summary>
	public bool doMoveCamera = true;
	private string mode = "overview"; //info,shoot,look,overview
	/// <summary>
	/// Time of the last pitch update, used to limit updates to one every 0.15 seconds.
	/// </summary>
	private float drawTime;
	private GameObject mark;

#endregion
///### toggleFreeCamera ----------------------------------------------------------------------------------------------
public void toggleFreeCamera()
	{
		 
		// Flips the local flag and always tells the camera script the new value.
		if (freeCamera == true)
			{
			freeCamera = false;
			Camera.main.SendMessage("setFreeCamera", freeCamera);
			}
		else
			{
			freeCamera = true;
			Camera.main.SendMessage("setFreeCamera", freeCamera);
			// The quaternion (0.7,0,0,0.7) is close to a 90 degree turn about x, so the camera
			// looks straight down.
			Camera.main.transform.rotation = new Quaternion(0.7f,0,0,0.7f);
			// Centres the camera above the rocket at height 80 if a rocket is assigned, otherwise
			// above earth1 at height 40.
			if (rocket)
				{
				Camera.main.transform.position = rocket.transform.position;
				Vector3 newPos = Camera.main.transform.position;
				newPos.y = 80;
				Camera.main.transform.position = newPos;
				}
			else
				{
				//position camera over earth to enable free view mode for the first time
				Camera.main.transform.position = GameObject.Find("earth1").transform.position;
				Vector3 newPos2 = Camera.main.transform.position;
				newPos2.y = 40;
				Camera.main.transform.position = newPos2;
				
				}
			}
	}

///### toggleFreeCameraGlobal ----------------------------------------------------------------------------------------------
///toggle free Camera
public void toggleFreeCameraGlobal() 
	{

	// Reads the stored setting first, so the toggle flips the saved value and not a stale field;
	// stored values other than 0 and 1 leave the field unchanged.
	int freeCameraTMP =  UnityEngine.PlayerPrefs.GetInt("freeCamera");
	if (freeCameraTMP == 0)	freeCamera = false; 
	if (freeCameraTMP == 1) freeCamera = true;		
		 
		// Only the disabling branch notifies the camera; enabling just stores 1 for later loads.
		if (freeCamera == true)
			{
			freeCamera = false;
			UnityEngine.PlayerPrefs.SetInt("freeCamera",0);
			Camera.main.SendMessage("setFreeCamera", freeCamera);
			}
		else
			{
			freeCamera = true;
			UnityEngine.PlayerPrefs.SetInt("freeCamera",1);
			}
	// Writes the preferences to disk right away instead of waiting for the application to quit.
	UnityEngine.PlayerPrefs.Save();
	}
	
///### changeReadyToLaunch ----------------------------------------------------------------------------------------------
///control Camera mode according to readyToLaunch
public void changeReadyToLaunch(bool opt)
	{
	// The coroutine is started by name and always with "shoot", whatever opt is.
	readyToLaunch = opt;
	StartCoroutine("changeMode", "shoot" );
	}
	
///### changeMode ----------------------------------------------------------------------------------------------
///move the Camera according to the chosen mode
///---------------------------------------------------------------------------------------------- 
public IEnumerator changeMode(string opt)
	{	
	// Stored before any movement, because Update and startDrag test mode to decide whether zoom
	// and aiming are allowed.
	mode = opt;
	GameObject position = null;
					
	// "look" moves the camera above earth1 only before the launch.
	if ((opt == "look") && (fired == false))
		{
		position = GameObject.Find("earth1");	
		Vector3 newPos0 = Camera.main.transform.position;
		newPos0.y = 100;
		Camera.main.transform.position = newPos0;
		}
		
	// "shoot" places the camera at height 80 above the rampCameraSpot object.
	if (opt == "shoot")
		{
		position = GameObject.Find("rampCameraSpot");	
		Vector3 newPos = Camera.main.transform.position;
		newPos.y = 80;
		Camera.main.transform.position = newPos;
		}
		
	// Copies x and z from the chosen object while keeping the height set above.
	Vector3 newPosX = Camera.main.transform.position;
	newPosX.x = position.transform.position.x;
	Camera.main.transform.position = newPosX;
		
	Vector3 newPosZ = Camera.main.transform.position;
	newPosZ.z = position.transform.position.z;
	Camera.main.transform.position = newPosZ;
	// A single yield keeps the method a coroutine; all its work happens in the first step.
	yield return null;		
	
	}
	
///### Start ----------------------------------------------------------------------------------------------
///load the camera setting, then show ads after a short delay
public IEnumerator Start()
	{
					
	// GetInt returns 0 when the key is missing, so free camera starts off on first run.
	int loadedCameraMode = UnityEngine.PlayerPrefs.GetInt("freeCamera");
	
	if (loadedCameraMode == 0) 	freeCamera = false;
	if (loadedCameraMode == 1)	freeCamera = true;
		
	// Ads are enabled and shown two seconds after the scene starts.
	yield return new WaitForSeconds (2);
	
	AdvertisementHandler.EnableAds();
	AdvertisementHandler.ShowAds();
	}
///### Update ----------------------------------------------------------------------------------------------
///UPDATE -> camera reposition, check touch on cannon and orientate cannon following dragging + set power of shot
public void Update() 
	{
	if (UnityEngine.Application.platform == RuntimePlatform.Android)
			{
			// Pinch zoom works in free camera mode, or in "look" mode before launch and before the
			// level ends, and never while the game is paused.
			if ((freeCamera == true && Time.timeScale != 0) 	
				||  (mode == "look" && fired == false && levelDone == false && Time.timeScale != 0)) 
				{
				// Needs exactly two touches and a hidden main menu.
				if (Input.touchCount == 2 && GameObject.Find("GUImainMenu").guiTexture.enabled == false)
					{
					if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) 
						{
						// Store both touches.
						Vector2 touchZero = Input.GetTouch(0).position;
						Vector2 touchOne = Input.GetTouch(1).position;

		            	// Find the magnitude of the vector (the distance) between the touches in each frame.
		            	currentPinchDistance = Vector2.Distance(touchZero, touchOne);
		            	
		            	
		            	// Positive when the fingers spread apart. The height changes by
		            	// -change/10, so spreading 50 pixels lowers the camera 5 units.
		            	float change = currentPinchDistance - previousPinchDistance;
		            	
		            	
		            	
		            	// Find the difference in the distances between each frame.
		            	if  ( Camera.main.transform.position.y >= 15)
		            		{
		            		// Zoom is skipped when there is no earlier distance, which prevents a
		            		// jump on the first frame of a pinch.
		            		if (Camera.main.transform.position.y <= 140 && previousPinchDistance != 0)
		            			{
		            			Vector3 newPos = Camera.main.transform.position;
								newPos.y = Camera.main.transform.position.y + (-change/10);
								Camera.main.transform.position = newPos;        
		            			}
		            		}
		            	
		            	// Keeps the height between 15 and 140 after zooming.
		            	if  ( Camera.main.transform.position.y < 15 )
		            		{
		            		Vector3 newPos2 = Camera.main.transform.position;
							newPos2.y = 15;
							Camera.main.transform.position = newPos2;        
		            		}
		            		
		            	if  ( Camera.main.transform.position.y > 140 )
		            		{
		            		Vector3 newPos3 = Camera.main.transform.position;
							newPos3.y = 140;
							Camera.main.transform.position = newPos3;        
		            		}
		            		
		            		
		            	previousPinchDistance = Vector2.Distance(touchZero, touchOne);
		            	
						}
					// Lifting either finger resets both distances, so the next pinch starts fresh.
					if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended) 
					    {
						previousPinchDistance = 0;
			   			currentPinchDistance = 0;
					    }
					    
					}
					
				}
				
			if (freeCamera == true && Time.timeScale != 0)
				{
				
				if  (Input.touchCount == 1 && GameObject.Find("GUImainMenu").guiTexture.enabled == false)
					{
					// Touches on the GUImenu texture do not pan the camera.
					if  (GameObject.Find("GUImenu").guiTexture.HitTest( Input.GetTouch(0).position ) == false)
						{
						
						if (Input.GetTouch(0).phase == TouchPhase.Moved && doMoveCamera == true) 
							{
							currentMove = Input.GetTouch(0).position;
						
							// Find the position in the current and previous frame of the touch.
							Vector2 delta = currentMove - previousMove;
	
								if  (previousMove != new Vector2(0, 0))
									{
									Vector3 newPosX = Camera.main.transform.position;
									// The camera moves against the finger by 1/15 of the pixel
									// delta, so a 30-pixel drag to the right moves it 2 units to
									// the left on x.
									newPosX.x = Camera.main.transform.position.x + (-delta.x/15);
									Camera.main.transform.position = newPosX;
	  

									Vector3 newPosZ = Camera.main.transform.position;
									newPosZ.z = Camera.main.transform.position.z + (-delta.y/15);
									Camera.main.transform.position = newPosZ;
									}
										
			           		// Stored only on moved frames and cleared when the touch ends.
			           		previousMove = Input.GetTouch(0).position;
			           		}
			           		
						if (Input.GetTouch(0).phase == TouchPhase.Ended) 
						    {
						    previousMove = new Vector2(0,0);
			   				currentMove = new Vector2(0,0);
						    }
						    
				        } 
				    }
				        
				     // Runs every frame in free camera mode on Android, even without a touch, and
				     // clamps x and z to the four border objects.
				     if  ( Camera.main.transform.position.x >= GameObject.Find("borderRight").transform.position.x)
		            		{
		            		Vector3 newPos4 = Camera.main.transform.position;
							newPos4.x = GameObject.Find("borderRight").transform.position.x;
							Camera.main.transform.position = newPos4;        
		            		}
		      		
		         	if  ( Camera.main.transform.position.x <= GameObject.Find("borderLeft").transform.position.x)
		            		{
		            		Vector3 newPos5 = Camera.main.transform.position;
							newPos5.x = GameObject.Find("borderLeft").transform.position.x;
							Camera.main.transform.position = newPos5;        
		            		}
		            		
		            if  ( Camera.main.transform.position.z >= GameObject.Find("borderTop").transform.position.z)
		            		{
		            		Vector3 newPos6 = Camera.main.transform.position;
							newPos6.z = GameObject.Find("borderTop").transform.position.z;
							Camera.main.transform.position = newPos6;        
		            		}
		            		
		            if  ( Camera.main.transform.position.z <= GameObject.Find("borderBottom").transform.position.z)
		            		{
		            		Vector3 newPos7 = Camera.main.transform.position;
							newPos7.z = GameObject.Find("borderBottom").transform.position.z;
							Camera.main.transform.position = newPos7;        
		            		}
		         
		         }
				
			}

// Scroll zoom works on any platform outside "overview" before launch; a scroll of 0.1 lowers the
// camera 2 units.
if (mode != "overview" && fired == false && levelDone == false && Input.GetAxis("Mouse ScrollWheel") != 0.0f)
	{
		if  ( Camera.main.transform.position.y >= 15)
		{
		if (Camera.main.transform.position.y <= 140 )
			{
			Vector3 newPos4 = Camera.main.transform.position;
			newPos4.y = Camera.main.transform.position.y + (-Input.GetAxis("Mouse ScrollWheel")*20);
			Camera.main.transform.position = newPos4;        
			}
		}
	}
	// These clamps hold the height in 15 to 140 on every platform until the level is done.
	if  ( Camera.main.transform.position.y < 15 && levelDone == false)
		{
		Vector3 newPos5 = Camera.main.transform.position;
		newPos5.y = 15;
		Camera.main.transform.position = newPos5;        
		}
		
	if  ( Camera.main.transform.position.y > 140 && levelDone == false)
		{
		Vector3 newPos6 = Camera.main.transform.position;
		newPos6.y = 140;
		Camera.main.transform.position = newPos6;        
		}
	
	if (UnityEngine.Application.platform == RuntimePlatform.Android)
				{
				
			
				if (Input.touchCount == 1)
					{
		    		RaycastHit hit;
		    		Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
					Vector2 pos2D = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
		            Ray ray = Camera.main.ScreenPointToRay (pos);
		            // This if only guards the next line, so only a touch that begins on the
		            // collider named "ramp" starts a drag. Ended and moved phases are handled for
		            // any single touch.
		            if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject.name == "ramp")
		        if (Input.GetTouch(0).phase == TouchPhase.Began) startDrag();
		       // stopDrag runs on any single-touch release; its own checks decide whether the
		       // rocket launches.
		       if (Input.GetTouch(0).phase == TouchPhase.Ended) stopDrag();
				
		       if (Input.GetTouch(0).phase == TouchPhase.Moved) 
		       		{
		       		pos2D = new Vector2(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y);
		            // Aiming only updates while a drag is active, the touch is below the stored
		            // origin y and the rocket has not launched.
		            if (click == true && !(pos2D.y >= origin.y) && fired == false) 
		                {
		                distance = Vector2.Distance(originA, pos2D)/3;
		                
		                computeAngle(pos2D);
		                
		                //PIITCH BASED ON DISTANCE
		                float pitchTemp = Mathf.Clamp(distance, 0, 50) / 40;  
		                pitch = 0.5f + pitchTemp;  
		                	
		                
		               // Changes the audio pitch at most every 0.15 seconds, and only during an
		               // active drag.
		               if(Time.time - drawTime > 0.15f && doAimSound == true)
		               		{
		               		//keep track of time
		               		drawTime = Time.time;
		               		GetComponent<AudioSource>().audio.pitch = pitch;
		               		}
		                
		                powerBar.renderer.enabled = true;
		                // The power is negated, so the bar's z scale grows toward -1.25 as the
		                // drag gets longer.
		                float powerValue = -pitchTemp;
		                
		                Vector3 newPosZ = powerBar.transform.localScale;
						newPosZ.z = powerValue;
						powerBar.transform.localScale = newPosZ;
		                
		                
		                Vector3 newPosY = powerBar.transform.eulerAngles;
						newPosY.y = angle;
						powerBar.transform.eulerAngles = newPosY;
		            
		                //ANGLE
		                Vector3 newPosY2 = rocket.transform.eulerAngles;
						newPosY2.y = angle;
						rocket.transform.eulerAngles = newPosY2;
		            
		            
		            	}
		       		}
			      	}
					
					
					}
		else 
			{
		    		// The desktop path reads the mouse every frame, uses the raw distance without
		    		// the division by 3 and changes no audio pitch.
		    		Vector2 pos2D2 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		            if (click == true && !(pos2D2.y >= origin.y) && fired == false) 
		                {
		                distance = Vector2.Distance(origin, pos2D2);
		                
		                computeAngle(pos2D2);
		                
		                //PIITCH BASED ON DISTANCE
		                float pitchTemp = Mathf.Clamp(distance, 0, 50) / 40;  
		                powerBar.renderer.enabled = true;
		                float powerValue = -pitchTemp;
		                
		                Vector3 newPosZ = powerBar.transform.localScale;
						newPosZ.z = powerValue;
						powerBar.transform.localScale = newPosZ;
		                
		                
		                Vector3 newPosY3 = powerBar.transform.eulerAngles;
						newPosY3.y = angle;
						powerBar.transform.eulerAngles = newPosY3;
		            
		                //ANGLE
		                Vector3 newPosY4 = rocket.transform.eulerAngles;
						newPosY4.y = angle;
						rocket.transform.eulerAngles = newPosY4;
		            
		            
		            	}
			}
		}

///### OnMouseDown ----------------------------------------------------------------------------------------------
public void OnMouseDown() 
	{
    // Unity calls this when the mouse is pressed over this object's collider.
    startDrag();
    }
    
///### startDrag ----------------------------------------------------------------------------------------------
public void startDrag() 
	{
	// Aiming is refused until changeReadyToLaunch has run, while mode is not "shoot", or while the
	// game is paused.
	if (readyToLaunch == false || mode != "shoot" || Time.timeScale == 0)
		{ 
		return;
		}

	click = true;
	doAimSound = true;
	doMoveCamera = false;
	// Recorded on every platform; Android also records the touch position in originA.
	origin = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
	//ANDROID
	if (UnityEngine.Application.platform == RuntimePlatform.Android)	originA = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);

	}

///### OnMouseUp ----------------------------------------------------------------------------------------------	
	public void OnMouseUp() 
		{
		stopDrag();
		}
///### stopDrag ----------------------------------------------------------------------------------------------
	public void stopDrag() 
		{
	        // Camera panning and aim sound are reset on every release, whether or not the rocket
	        // launches.
	        doMoveCamera = true;
	        doAimSound = false;
	        // Starts from the mouse position and switches to the touch position when Android has
	        // exactly one touch.
	        Vector2 pos2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			if (UnityEngine.Application.platform == RuntimePlatform.Android)
				{
				if (Input.touchCount == 1)
					{
					pos2D = new Vector2(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y);
					}
				}
	        // Launches when the release point is below the drag origin; a release at or above it
	        // just cancels the drag.
	        if (click == true && !(pos2D.y >= origin.y) && fired == false) 
	            {
	   			// Ads are hidden only in this branch.
	   			AdvertisementHandler.HideAds();
	            fired = true;
	            audio.PlayOneShot(fireSound, 1.0f);
	            GameObject.Find("GUIreload").guiTexture.enabled = true;
	            GameObject.Find("GUIresume").guiTexture.enabled = false;
	            GameObject.Find("GUIcamera").guiTexture.enabled = true;
	            rocket.renderer.enabled = true;
	            // Turning off kinematic mode hands the rocket to the physics engine so ApplyPower
	            // can move it.
	            rocket.rigidbody.isKinematic = false;
	     
	            //delete mark
	            foreach (GameObject go in GameObject.FindGameObjectsWithTag("mark")) 
	            	{
         				 Destroy (go);
         			}
	            
	            // The rocket receives setMoving before ApplyPower here, and ApplyPower before
	            // setMoving in the Android branch below.
	            rocket.SendMessage("setMoving", true);               
	            rocket.SendMessage("ApplyPower", distance);
	            Camera.main.SendMessage("setFreeCamera", freeCamera);
	            Camera.main.SendMessage("followRocket", true);
	            Camera.main.SendMessage("changeLookSwitch", true); //overview mode nach schießen
	        	}
	        //ANDROID
	        else if (UnityEngine.Application.platform == RuntimePlatform.Android && click == true && !(pos2D.y >= originA.y) && fired == false) 
	        {
	            fired = true;
	            GameObject.Find("GUIreload").guiTexture.enabled = true;
	            GameObject.Find("GUIresume").guiTexture.enabled = false;
	            GameObject.Find("GUIcamera").guiTexture.enabled = true;
	            rocket.renderer.enabled = true;
	            rocket.rigidbody.isKinematic = false;
	                       
	            rocket.SendMessage("ApplyPower", distance); 

				//delete mark
	            foreach (GameObject go2 in GameObject.FindGameObjectsWithTag("mark")) 
	            	{
         				 Destroy (go2.gameObject);
         			}
            
	            rocket.SendMessage("setMoving", true);               
	            
	            Camera.main.SendMessage("setFreeCamera", freeCamera);
	            Camera.main.SendMessage("followRocket", true);
	            Camera.main.SendMessage("changeLookSwitch", true); //overview mode nach schießen
	        	}
	        	
	        // Always ends the drag and hides the power bar, whether or not the rocket launched.
	        click = false;
	        powerBar.renderer.enabled = false;
    		}

///### computeAngle ----------------------------------------------------------------------------------------------
public void computeAngle(Vector2 newMousePos) 
	{
	float mHyp = 0;
	float mOpp = 0;

	
	

	// mHyp is the horizontal offset from the origin and mOpp the vertical offset.
	mHyp = Vector2.Distance(origin, new Vector2(newMousePos.x,origin.y));
	mOpp = Vector2.Distance(origin, new Vector2(origin.x,newMousePos.y));

	//ANDROID
	if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
		mHyp = Vector2.Distance(originA, new Vector2(newMousePos.x,originA.y));
		mOpp = Vector2.Distance(originA, new Vector2(originA.x,newMousePos.y));
		}
	            
	
	
	// The atan of vertical over horizontal in degrees, 0 to 90; a 30 by 30 offset gives 45.
	float opposite = Mathf.Atan(mOpp/mHyp) * Mathf.Rad2Deg;
	
	
	// A point left of the origin gives 270 - opposite and one to the right gives 90 + opposite.
	// With a 45 degree offset that is 225 or 135, and a point straight below gives 180.
	if (newMousePos.x < origin.x)  angle = 270-opposite;
		else if (newMousePos.x>origin.x)  angle = 90+opposite;
		else angle = 180;

	//ANDROID
	if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
		// On Android the side is tested against originA instead of origin.
		if (newMousePos.x < originA.x)  angle = 270-opposite;
			else if (newMousePos.x>originA.x)  angle = 90+opposite;
			else angle = 180;
		}


	
	}
///### setLevelDone ----------------------------------------------------------------------------------------------
public void setLevelDone() 
	{
	// Once set, aiming, scroll zoom, look-mode pinch zoom and the height clamps stop; free-camera
	// pinch zoom and panning still work.
	levelDone = true;
	}
}
