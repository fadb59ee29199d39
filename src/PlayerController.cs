using UnityEngine;

/// <summary>
/// Spins the body at a fixed 300 degrees per second while input is held; with no input the spin
/// stops.
/// </summary>
public class PlayerController : MonoBehaviour {

    public KeyCode moveUp;
	public KeyCode moveDown;
	public KeyCode moveLeft;
	public KeyCode moveRight;
	public float SpeedY;
	public float SpeedX;
	public float Drift;
   public float speed;
	public static bool MovingUp;

    // Update is called once per frame
    // move the player character
  
    void Update () {
		//controll of character
		// starts the movement of ball with tapping, giving angular velocity
		if (Input.GetKey(moveUp)&&GameManager.start)
		{
			// Drift accumulates each frame a key is held, so it grows with frame rate.
			Drift-= speed  ;
			rigidbody2D.angularVelocity = 300 ;
			MovingUp=true;
		}
		//turns the ball the other way with tapping, giving negative angular velocity
		else if(Input.GetKey(moveDown) && GameManager.start){
			Drift+=speed ;
	      	rigidbody2D.angularVelocity = -300;
			MovingUp=false;
		}
		else {
			   // Releasing the keys zeroes the spin, so the circles do not keep turning.
			   rigidbody2D.angularVelocity =0;
		   }
		//phone controlls
		for(var beta = 0; beta < Input.touchCount; beta++) 
   		  {
				if(Input.GetTouch(beta).position.x>Screen.width/2 && GameManager.start)
				{rigidbody2D.angularVelocity = -300;}
				else if(Input.GetTouch(beta).position.x<Screen.width/2 && GameManager.start)
				{rigidbody2D.angularVelocity = 300;}
				else {rigidbody2D.angularVelocity = 0;}
				
		  }
	}
}
