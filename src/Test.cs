/*
 * Sets shooting from touches in the screen area above and to the right of ShootSpritePosition
 * minus 160 pixels. On a 1280x720 screen with the object at (400, 200), a touch counts when x >
 * 880 and y > 400.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	public GameObject ShootSpritePosition;

	public bool shooting;

	private void Start()
	{
	}

	private void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).position.x > (float)(Screen.width / 2) + ShootSpritePosition.transform.position.x - 160f && Input.GetTouch(i).position.y > (float)(Screen.height / 2) + ShootSpritePosition.transform.position.y - 160f)
			{
				// Ended or cancelled touches inside the area clear the flag; touches outside the
				// area leave it unchanged.
				if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary)
				{
					shooting = true;
				}
				else
				{
					shooting = false;
				}
			}
		}
	}
}
