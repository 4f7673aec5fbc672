/*
 * Flies this object as a free camera from keyboard input, moving it each frame along defaultCam's
 * axes at flySpeed. Shift and Control multiply flySpeed on key press and divide by the same ratio
 * on release, so the base speed returns once both keys are up. F4 swaps which of the two cameras
 * is active, and M moves playerObject to this object's position.
 */
using UnityEngine;

[System.Serializable] 
public class GhostMode : MonoBehaviour {
    public float flySpeed = 0.5f; 
    public GameObject defaultCam;
    public GameObject playerObject;
    public bool isEnabled;
    
    // Acceleration 
    public bool shift;
    public bool ctrl;
    public float accelerationAmount = 3.0f;  
    public float accelerationRatio = 1.0f; 
    public float slowDownRatio = 0.5f;

    public virtual void Update () {
	    // Acceleration 
	      if( ( Input.GetKeyDown( KeyCode.LeftShift ) || Input.GetKeyDown( KeyCode.RightShift ) ) ) {
		    shift = true;
		    flySpeed *= accelerationRatio;
	      }
	
	      if( ( Input.GetKeyUp( KeyCode.LeftShift ) || Input.GetKeyUp( KeyCode.RightShift ) ) ) {
		    shift = false;
		    flySpeed /= accelerationRatio;
	      }
	
	      if( ( Input.GetKeyDown( KeyCode.LeftControl ) || Input.GetKeyDown( KeyCode.RightControl ) ) ) {
		    ctrl = true;
		    // With the default 0.5 speed and ratio, holding Control gives 0.25 and releasing it
		    // restores 0.5.
		    flySpeed *= slowDownRatio;
	      }
	
	      if( ( Input.GetKeyUp( KeyCode.LeftControl ) || Input.GetKeyUp( KeyCode.RightControl ) ) ) {
		    ctrl = false;
		    flySpeed /= slowDownRatio;
	      }
		
	//Flying Movement
	      if (Input.GetAxis("Vertical") != 0)
		transform.Translate(-defaultCam.transform.forward  * flySpeed * Input.GetAxis("Vertical"));
	      if (Input.GetAxis("Horizontal") != 0)
		transform.Translate(-defaultCam.transform.right * flySpeed * Input.GetAxis("Horizontal"));
		
	      // E takes priority over Q, and vertical moves use half of flySpeed.
	      if (Input.GetKey(KeyCode.E))
		transform.Translate(defaultCam.transform.up * flySpeed * 0.5f);
	      else if (Input.GetKey(KeyCode.Q))
		transform.Translate(-defaultCam.transform.up * flySpeed * 0.5f);
		
		
	//Toggle Camera
		if (Input.GetKeyDown(KeyCode.F4))
		{
			switchCamera();
		}
		
	//Return To Player
		if (Input.GetKeyDown(KeyCode.M))
		{
			playerObject.transform.position = transform.position;
		}
     }
     
    public virtual void switchCamera() {
	if (isEnabled == false){
	    // Enabling starts the free camera at the default camera's position, while disabling leaves
	    // it where it stopped.
	    transform.position = defaultCam.transform.position;
	    defaultCam.GetComponent<Camera>().active = false;
	    GetComponent<Camera>().active = true;
	    isEnabled = true;
	}
	else if (isEnabled == true) {
	    GetComponent<Camera>().active = false;
	    defaultCam.GetComponent<Camera>().active = true;
	    isEnabled = false;
	}
    }
    
    public virtual void Main () {}
}
