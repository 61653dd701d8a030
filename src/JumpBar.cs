/*
 * While a touch is held, grows this bar upward each frame, and when any touch ends, snaps it back
 * to a fixed scale and position.
 */
using System;
using UnityEngine;

[Serializable]
public class JumpBar : MonoBehaviour
{
    public float timecount;

    public float starttime;

    public bool isjumping;

    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // The growth stops once y reaches 3.2. For example, starting from y 1.009911, ten frames
        // of growth add 7.5 to the scale's y and 0.375 to the position's y, giving about 1.385.
        if (isjumping)
            if (! (transform.position.y >= 3.2f))
            {
                transform.localScale = transform.localScale + (Vector3) new Vector2(0, 0.75f);
                transform.position = transform.position + (Vector3) new Vector2(0, 0.0375f);
            }
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                starttime = Time.time;
                isjumping = true;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                isjumping = false;
                transform.localScale = new Vector2(2, 2);
                // This uses the same fixed x, y and z every time, so each new hold grows from the
                // same place.
                transform.position = new Vector3(- 7.633185f, 1.009911f, 1);
            }
        }
    }
}
