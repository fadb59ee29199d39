using UnityEngine;

/// <summary>
/// Static fields carry the platform's contact with the bottom edge to other scripts.
/// </summary>
public class bottomWall : MonoBehaviour
{
   public static int other;
   
   public static bool HasHitPlatform;
   
    //if the ball hits the bottom wall..
    public void OnTriggerEnter2D( Collider2D hitInf)
    {

		// Matches the collider by object name, so the platform must be named exactly "platform";
		// the flag makes the first entry count only once until setup's Update scores it.
		if (hitInf.name == "platform" && !(HasHitPlatform))
        {
			

			other=-1;
			HasHitPlatform=true;
        }
		
    }
    public void OnTriggerExit2D(Collider2D hitInf)
    {
		if (hitInf.name == "platform")
        {

			// Exit sets 1 on every pass, unlike entry, which is latched.
			other=1;
        }
	}
}
