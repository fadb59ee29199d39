using UnityEngine;

public class followb : MonoBehaviour {
public Transform followB;
public float min;
public float max;
public float opak;
   // Update is called once per frame
   void Update () { 
		// Puts this object on a circle of radius 3.9 around followB, at its body rotation plus the
		// opak angle offset; at rotation 0 and opak 0 it sits 3.9 units to the right.
		float iny = 3.9f * Mathf.Sin((followB.rigidbody2D.rotation)*Mathf.Deg2Rad+opak) + followB.position.y; //calculates y-position of stars
      	transform.position = new Vector3(transform.position.x, iny, transform.position.z); //puts the stars in position
		float inx = 3.9f * Mathf.Cos((followB.rigidbody2D.rotation)*Mathf.Deg2Rad+opak) + followB.position.x; //calculates x-position of stars
      	transform.position = new Vector3(inx, transform.position.y, transform.position.z); //puts the stars in position
		// min and max-calcution of each circle
		if (!(min<Mathf.PI*followB.rotation.z+Mathf.PI))
		{ min = Mathf.PI*followB.rotation.z+Mathf.PI;} 
		if (!(max>=Mathf.PI*followB.rotation.z+Mathf.PI))
		{ max = Mathf.PI*followB.rotation.z+Mathf.PI; }
   }
    
}
