/*
 * Turns a left mouse release into a click on the first object in the layer mask hit by a camera
 * ray. The object's Clicked return value then blocks further clicks for that many seconds.
 */
using UnityEngine;

public class Clicker : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;
    public Camera cam;
    /// <summary>
    /// This value is static, so the lock is shared by every Clicker instance.
    /// </summary>
    public static float lockTime = 0;
    public AudioSource ClickAudio;
    public LayerMask layerMask;
    int layerMaskVal;

    void Start()
    {
        layerMaskVal = layerMask.value;
        if (!cam) {
            cam = (Camera)transform.GetComponent(typeof (Camera));
        }
    }

    void Update()
    {
        if (lockTime == 0)
        {
            if (Input.GetMouseButtonUp(0))
            {
                ray = cam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 800, layerMaskVal))
                {
                    // The ray reaches at most 800 units, and only a hit carrying an IClickable
                    // component reacts.
                    if (hit.transform.GetComponent(typeof(IClickable)) as IClickable is IClickable)
                    {
                        IClickable clickableClass = hit.transform.GetComponent(typeof(IClickable)) as IClickable;
                        if (clickableClass != null)
                        {
                            if(ClickAudio != null)
                            ClickAudio.Play();
                            lockTime = clickableClass.Clicked();
                        }
                    }
                }
            }
        }
        else
        {
            lockTime -= Time.deltaTime;
            // Clamping to exactly zero matters, because the check above compares with 0. A
            // negative remainder would otherwise keep clicks locked for good.
            if(lockTime < 0)
                lockTime = 0;
        }
    }
}
