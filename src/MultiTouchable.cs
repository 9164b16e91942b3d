using UnityEngine;

/// <summary>
/// Abstract base whose empty touch down, drag and up handlers subclasses override.
/// </summary>
public abstract class MultiTouchable : MonoBehaviour {
	public virtual void OnTouchDown(Vector2 position){
		
	}
	public virtual void OnTouchDrag(Vector2 position){
	
	}
	public virtual void OnTouchUp(){
	
	}
}
