/*
 * Pins this object to the camera's top-left corner at theDistance. It shrinks child objects on
 * screens wider than 800 px, then lets each child with a GUIReposition lay itself out against the
 * computed corners. Find3DGUICorners casts camera rays through four screen points and records
 * where they are theDistance deep.
 */
using UnityEngine;

public class Scale3DGUIElements : MonoBehaviour
{
	public float theDistance	= 15.0f;
	public Vector3 bottomLeft;
	public Vector3 topLeft;
	public Vector3 topRight;
	public Vector3 bottomRight;
	public float width;
	public float height;
	
	public void Start ()
	{
		Find3DGUICorners();
		// Corners must be found first, because the children read them in reposition.
		transform.position			= topLeft;

		float theNormScreenWidth = 800;// the screen width of our reference resolution
		
		float theScaleFactor = 1;
		if(Screen.width > theNormScreenWidth)
		{
			// For example, 1600 px gives 0.5, halving every child. Screens 800 px or narrower keep
			// 1, so children are never enlarged.
			theScaleFactor = theNormScreenWidth / Screen.width;//we can buld an equation from this that can compare it with any screen width
		}
		
		
		int i=0;
		
		for(i=0; i<transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			// Uses the x scale for all three axes, so a non-uniform child becomes uniform.
			float sca = child.localScale.x * theScaleFactor;
			child.localScale = new Vector3(sca, sca, sca);
			if(child.GetComponent<GUIReposition>())
				child.GetComponent<GUIReposition>().reposition(this);
		}
	}
	public void Find3DGUICorners ()
	{

		// Integer division: 1050 px gives an inset of 10 px from every edge.
		float inset = Screen.width/100;
		Ray theray = Camera.main.ScreenPointToRay(new Vector2(inset, inset));
		bottomLeft = theray.GetPoint(theDistance);
		theray = Camera.main.ScreenPointToRay(new Vector2(inset,Screen.height - inset));
		topLeft = theray.GetPoint(theDistance);
		theray = Camera.main.ScreenPointToRay(new Vector2(Screen.width - inset, Screen.height - inset));
		topRight = theray.GetPoint(theDistance);
		theray = Camera.main.ScreenPointToRay(new Vector2(Screen.width - inset, inset));
		bottomRight = theray.GetPoint(theDistance);
		
		// Measured in world units at theDistance, width along the bottom edge and height along the
		// left edge.
		width = Mathf.Abs((bottomLeft - bottomRight).magnitude);
		height = Mathf.Abs((bottomLeft - topLeft).magnitude);

	}
	
}
