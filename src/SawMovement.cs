/*
 * Moves the object back and forth along x between -175 and 170 at a speed chosen from the score on
 * the main camera's GUI component.
 */
using UnityEngine;

public class SawMovement : MonoBehaviour
{

    public float speed;

    private bool dirRight = true;

  
    void Update()
    {

        // A score above 80 sets 140, and 20 to 79 sets 100. Below 20, or exactly 80, the current
        // speed is kept.
        if (Camera.main.GetComponent<GUI>().score > 80)
        {
            speed = 140;
        }
        else if ((Camera.main.GetComponent<GUI>().score >= 20) && (Camera.main.GetComponent<GUI>().score < 80))
        {
            speed = 100;
        }

        if (dirRight)
        {
            gameObject.transform.Translate((Vector2.right * speed) * Time.deltaTime);
        }
        else
        {
            gameObject.transform.Translate((-Vector2.right * speed) * Time.deltaTime);
        }

        // Direction flips only at the bounds, so the object can pass a bound slightly within one
        // frame.
        if (transform.position.x >= 170f)
        {
            dirRight = false;
        }
        if (transform.position.x <= -175f)
        {
            dirRight = true;
        }
    }
}
