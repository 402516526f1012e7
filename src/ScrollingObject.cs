using UnityEngine;

public class ScrollingObject : MonoBehaviour {
	
	private Rigidbody2D rb2d;       //Store a reference to the Rigidbody2D component required to use 2D Physics.
	
	
	//Start is called before the first frame update
	void Start()
	{
		//Get and store a reference to the Rigidbody2D component so that we can access it.
		rb2d = GetComponent <Rigidbody2D> ();
		
		//Set the initial velocity of the rigidbody to move left along the x axis.
		rb2d.velocity = new Vector2(-1,0);
		
		
		
	}
	
	void Update()
	{
		//If this game object is at or beyond -21 on the x axis...
		if(transform.position.x <= -21)
		{
			//...move it back to the right.
			transform.position = new Vector3(47,0,0);
		}

	
	
	
	
	}
	

}
