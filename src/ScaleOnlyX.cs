/*
 * Uses the same factor as Scale, screen aspect over Global.WIDTH/Global.HEIGHT, but applies it at
 * Start only to localScale.x. Width follows the screen while height and depth keep their values.
 */
using UnityEngine;

public class ScaleOnlyX : MonoBehaviour
{
    void Start()
    {
        if ((float)Global.WIDTH / (float)Global.HEIGHT != (float)Screen.width / (float)Screen.height)
        {
            gameObject.transform.localScale = new Vector3(((float)Screen.width / (float)Screen.height / ((float)Global.WIDTH / (float)Global.HEIGHT)) * gameObject.transform.localScale.x,
                 gameObject.transform.localScale.y,
                 gameObject.transform.localScale.z);
        }
    }
    public static float ScalelocalScale(float x)
    {
        return ((float)Screen.width / (float)Screen.height / ((float)Global.WIDTH / (float)Global.HEIGHT)) * x;
    }
}
