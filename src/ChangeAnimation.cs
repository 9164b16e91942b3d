/*
 * Plays the state named by name on this object's Animator at Start, if an Animator exists.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour {

	Animator anim;
	public string name;
	void Start () {
		anim = gameObject.GetComponent<Animator>();
		if (anim != null)
		{
			anim.Play(name);
		}			
	}
}
