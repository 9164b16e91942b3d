/*
 * Shifts the local x of a UI element once, in Awake, so a layout made for an 800/600 aspect fits
 * the real screen width. It then removes this component but keeps the object. Relative keeps the
 * gap to the chosen screen edge; Proportional stretches x by UIRange over the design aspect.
 */
using UnityEngine;

public class UIFloatingElement : MonoBehaviour 
{
	public UIFloatSide side;
	public UIFloatType type;
	float designLimit = 800/600f;
	
	void Awake()
	{	
		AdjustPosition();
	}

    public void AdjustPosition ()
    {
		Vector3 newPosition = transform.localPosition;
		if(type == UIFloatType.Relative)
		{
			float sideFactor = side == UIFloatSide.Left ? -1 : 1;	
			var r = Device.UIRange * sideFactor;
			
			// Since orthographicSize is half the view height, UIRange times it is half the view
			// width. Example: on 16:9, a Right element moves by (1.78 - 1.33) times the size, and
			// a Left one by the same amount the other way.
			newPosition.x = transform.localPosition.x +  (-designLimit * sideFactor + r ) * Camera.main.orthographicSize;
		}
		else if(type == UIFloatType.Proportional)
		{
			newPosition.x = ((transform.localPosition.x/designLimit)*Device.UIRange);
		}
		
		transform.localPosition = newPosition;
		
		Destroy(this);
	}
	
	
	public static Vector3 AdjustPosition (Vector3 position, UIFloatSide side, UIFloatType type)
	{
		float localDesignLimit = 800/600f;
		Vector3 newPosition = position;
		if(type == UIFloatType.Relative)
		{
			float localSideFactor = side == UIFloatSide.Left ? -1 : 1;	
			
			var localr = Device.UIRange * localSideFactor;
			newPosition.x = position.x +  (-localDesignLimit * localSideFactor + localr ) * Camera.main.orthographicSize;
		}
		else
		{
			// Any type other than Relative takes the proportional path; for example, an x of 1
			// becomes about 1.33 on a 16:9 screen.
			newPosition.x = ((position.x/localDesignLimit)*Device.UIRange);
		}
		
		return newPosition;
	}
	
	public enum UIFloatSide {Left, Right};
	
	public enum UIFloatType {Relative, Proportional};
	
}
