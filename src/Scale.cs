/*
 * Scales the x and y of localScale once, at Start, by the screen aspect divided by the design
 * aspect Global.WIDTH/Global.HEIGHT. Example: a 4:3 design on a 16:9 screen gives 1.78/1.33, about
 * 1.33. ScalelocalScale returns the same factor times x.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    void Start()
    {
        if ((float)Global.WIDTH / (float)Global.HEIGHT != (float)Screen.width / (float)Screen.height)
        {
            gameObject.transform.localScale = new Vector3(((float)Screen.width / (float)Screen.height / ((float)Global.WIDTH / (float)Global.HEIGHT)) * gameObject.transform.localScale.x,
                 ((float)Screen.width / (float)Screen.height / ((float)Global.WIDTH / (float)Global.HEIGHT) ) * gameObject.transform.localScale.y,
                 gameObject.transform.localScale.z);
        }
    }
    public static float ScalelocalScale(float x)
    {
        return ((float)Screen.width / (float)Screen.height / ((float)Global.WIDTH / (float)Global.HEIGHT)) * x;
    }
}
