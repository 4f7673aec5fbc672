/*
 * Lets the player click a door or drawer to toggle its open and close animation, but only while
 * the player transform is within distance. Update recomputes inRange every frame, mouse enter and
 * exit events track hovering, and OnGUI draws useIcon at screen centre while both hold. Start
 * looks up two shaders by name.
 */
using UnityEngine;

[System.Serializable] 
public class doorscr : MonoBehaviour {
    
    //Animations
    public bool isOpen = false;
    
    //User Interface
    public bool mouseOver = false; 
    public Transform player;
    public bool inRange = false;
    public float distance = 4f; 
    public Texture useIcon; 
    
    //Shader
    public Shader shader1; 
    public Shader shader2; 
    
    virtual public void Start() {
	shader1 = Shader.Find("Diffuse"); 
	shader2 = Shader.Find("Outlined-Silhouette");
    }
    
    virtual public void Update() { 
	// The comparison is strict, so at exactly 4 units the object is out of range.
	if (Vector3.Distance(transform.position, player.position) < distance)
	{
	    inRange = true;
	} 
	else
	{
	    inRange = false;
	}
    }
    
    virtual public void OnMouseDown() { 

      if(inRange)
      {    	
        // The tag selects the clip names, and any other tag ignores the click and leaves isOpen
        // unchanged.
        if (gameObject.tag == "Door")
	    {
		    // isOpen flips after each play, so successive clicks alternate between opening and
		    // closing.
		    if(!isOpen)
		    {
			    GetComponent<Animation>().Play("DoorOpen");
			    isOpen = true;
		    }
		    else 
		    {
			    GetComponent<Animation>().Play("DoorClose");
			    isOpen = false;
		    }
	    }
	    else if (gameObject.tag == "BTDrawer")
	    {	
		    if (!isOpen)
		    {
			    GetComponent<Animation>().Play("BTDrawerOpen");
			    isOpen = true;
		    }
		    else
		    {
			    GetComponent<Animation>().Play("BTDrawerClose");
			    isOpen = false;
		    } 
	    }
	    else if (gameObject.tag == "MBBigDrawer")
	    {	
		    if (!isOpen)
		    {
			    GetComponent<Animation>().Play("MBBigDrawerOpen");
			    isOpen = true;
		    }
		    else
		    {
			    GetComponent<Animation>().Play("MBBigDrawerClose");
			    isOpen = false;
		    } 
	    }
      }
    }
    
    virtual public void OnMouseEnter() {
    
      mouseOver = true;
      
    }
    
    virtual public void OnMouseExit() {
      
      mouseOver = false; 
      
    }
    
    virtual public void OnGUI() {
      
      if(inRange)
      {
        if(mouseOver)
        {
          // A missing texture logs an error on every GUI pass while hovered.
          if (!useIcon){ 
	    Debug.LogError("Assign a Texture in the inspector.");
	    return;
          }
	  
          // Centres a 32 by 32 icon, so on a 1920 by 1080 screen it starts at 944, 524.
          GUI.DrawTexture(new Rect(Screen.width / 2 - 16, Screen.height / 2 - 16, 32, 32), useIcon);
        } 
      }
      
    } 
    
    virtual public void Main () {}
}
