using System;
using UnityEngine;

[Serializable]
public class HoldJump : MonoBehaviour
{
    public int sec;

    public Animator animator;

    public GameObject particle;

    public float timecount;

    public float starttime;

    public float timestart;

    public float jumpheight = 50.0f;

    public bool grounded = true;

    public bool disabledbegin = true;

    // Vector2's work like a tuple containing two float values in it's X and Y properties.
    public Vector2 speed = new Vector2(50.0f, 50.0f);

    // Instead of using a Vector3 for our motion, the documentation suggests using a Vector2 for side-scrollers since there is no motion initially along the Z axis.
    public Vector2 movement;

    // Use this for initialization
    public virtual void Start()
    {
        // The start time gates touch input for the first half second of the scene.
        timestart = Time.time;
        animator = (Animator) GetComponent(typeof(Animator));
        animator.SetBool("jumping", false);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // disabledbegin goes false after 0.5 seconds and input is read only once it is false, so
        // touches in the first half second are ignored.
        if (Time.time - timestart > 0.5)
            disabledbegin = false;
        if (!disabledbegin)
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                    starttime = Time.time;
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Hold time is capped at 0.8 seconds, so movement.y runs from 200 up to 200 +
                    // 0.8 * 1200 = 1160.
                    timecount = Time.time - starttime;
                    if (! (timecount <= 0.8))
                        timecount = 0.8f;
                    movement = new Vector2(0, 200 + timecount * 1200);
                    Debug.Log(Convert.ToString(timecount));
                    Jump();
                }
            }
    }

    public virtual void OnCollisionEnter2D(Collision2D hit)
    {
        Debug.Log(hit);
        grounded = true;
        animator.SetBool("jumping", false);
    }

    /// <summary>
    /// Only starts the jump animation; a second jump is ignored until a collision sets grounded
    /// again.
    /// </summary>
    public virtual void Jump()
    {
        Debug.Log("Jumped");
        if (grounded)
        {
            animator.SetBool("jumping", true);
            grounded = false;
        }
    }
}
