/*
 * Drives a touch-controlled player: how long a touch is held sets the strength of an upward jump,
 * and a short, fast horizontal swipe while airborne pushes the player forward and then eases it
 * back to x = -4.5. Update reads the first touch, calls Jump on release and starts the moveobject
 * coroutine for a dash. isCharging blocks a second dash until that coroutine finishes.
 * OnCollisionEnter2D handles landing and two power-ups, one of which enlarges the player until
 * Update shrinks it back after five seconds.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SwipeJump : MonoBehaviour
{
    private float fingerStartTime = 0.0f;
    private Vector2 fingerStartPos = Vector2.zero;
    private bool isSwipe = false;
    /// <summary>
    /// A touch counts as a dash swipe only if it travels more than 40 screen pixels in under 0.2
    /// seconds.
    /// </summary>
    private float minSwipeDist = 40.0f;
    private float maxSwipeTime = 0.2f;
    public Vector2 ppos = new Vector2(-4.5f, -2.351f);
    public float smooth = 0.0f;
    public TextMesh tm = null;
    public bool isCharging = false;
    public float heightjump = 0.0f;
    public bool jumpcomplete = false;
    public float timebig = 0.0f;
    public bool extralife = false;
    public int sec = 0;
    public Animator animator = null;
    public GameObject particle = null;
    public float timecount = 0.0f;
    public float starttime = 0.0f;
    public float timestart = 0.0f;
    public float jumpheight = 50.0f;
    public bool grounded = true;
    public bool BigPower = false;
    public Vector2 movement = new Vector2(0, 0);
    public Vector2 speed = new Vector2(50, 50);
    public virtual void  Start()
    {
        this.animator = ((Animator) this.GetComponent(typeof(Animator)));
        this.animator.SetBool("jumping", false);
        this.timestart = Time.time;
    }
    public virtual void  Update()
    {
        // The power-up lasts 5 seconds from the time stored in timebig on pickup, and clearing
        // BigPower makes the shrink run once per pickup.
        if (!((Time.time - this.timebig) <= 5) && BigPower)
        {
            BigPower = false;
            Rigidbody2D playerBody = ((Rigidbody2D) GameObject.Find("Player").GetComponent(typeof(Rigidbody2D)));
            // Reverses the +3 scale applied in OnCollisionEnter2D; the Vector2 cast adds nothing
            // to z.
            playerBody.transform.localScale = playerBody.transform.localScale - (Vector3) new Vector2(3, 3);
        }
        if (Input.touchCount > 0)
        {
            TouchPhase phase = Input.GetTouch(0).phase;
            if (phase == TouchPhase.Began)
            {
                isSwipe = true;
                fingerStartTime = Time.time;
                starttime = Time.time;
                fingerStartPos = Input.GetTouch(0).position;
            }
            else
                if (phase == TouchPhase.Canceled)
                    isSwipe = false;
                else
                    if (phase == TouchPhase.Ended)
                    {
                        float swipeTime = Time.time - fingerStartTime;
                        float swipeDist = (Input.GetTouch(0).position - fingerStartPos).magnitude;
                        // Hold time sets jump force and is clamped to 0.8 s, so the upward force
                        // ranges from 200 to 1160; for example, a 0.3 s hold gives 200 + 360 =
                        // 560.
                        this.timecount = Time.time - starttime;
                        if (!(this.timecount <= 0.8f))
                            this.timecount = 0.8f;
                        this.movement = new Vector2(0, 200 + (this.timecount * 1200));
                        // Touches that end within 0.5 s of Start are ignored, so they neither jump
                        // nor dash.
                        if ((Time.time - this.timestart) <= 0.5f)
                            return ;
                        // Jump runs before the swipe test and clears grounded, so a quick
                        // horizontal swipe made on the ground both jumps and triggers the dash
                        // below.
                        this.Jump();
                        if (isSwipe == false || swipeTime >= maxSwipeTime || swipeDist <= minSwipeDist)
                            return ;
                        Vector2 swipeVector = (Input.GetTouch(0).position - fingerStartPos);
                        Vector2 swipeDirection = Vector2.zero;
                        this.heightjump = Input.GetTouch(0).position.y;
                        if (Mathf.Abs(swipeVector.x) > Mathf.Abs(swipeVector.y))
                        {
                            swipeDirection = Vector2.right * Mathf.Sign(swipeVector.x);
                            // The dash fires only while airborne and not already dashing;
                            // moveobject clears isCharging when it ends.
                            if (this.grounded == false && this.isCharging == false)
                            {
                                this.isCharging = true;
                                this.rigidbody2D.AddForce(new Vector2(450, 0));
                                this.StartCoroutine(this.moveobject());
                            }
                        }
                        else
                            swipeDirection = Vector2.up * Mathf.Sign(swipeVector.y);
                    }
        }
    }
    public virtual IEnumerator moveobject()
    {
        // After a 1 s delay, eases x back to -4.5 over about a second; lerping from the current
        // position with a growing factor lands exactly on -4.5 once i reaches 1.
        yield return new WaitForSeconds(1.0f);
        float time = 1;
        float i = 0.0f;
        float rate = 1 / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            Vector3 position = this.transform.position;
            position.x = Mathf.Lerp(this.transform.position.x, -4.5f, i);
            this.transform.position = position;
            yield return null;
        }
        this.isCharging = false;
    }
    /// <summary>
    /// Same easing as moveobject, but on y toward height, with no delay and no isCharging flag.
    /// </summary>
    public virtual IEnumerator moveswipe(float height)
    {
        float time = 1;
        float i = 0.0f;
        float rate = 1 / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            Vector3 position = this.transform.position;
            position.y = Mathf.Lerp(this.transform.position.y, height, i);
            this.transform.position = position;
            yield return null;
        }
    }
    public virtual void  OnCollisionEnter2D(Collision2D hit)
    {
        // Pickups are matched against scene objects found by name, and the BigPower check keeps a
        // second lightning hit from stacking the scale.
        if (hit.gameObject == GameObject.Find("LightningPowerUp") && this.BigPower == false)
        {
            this.BigPower = true;
            Rigidbody2D playerBody = ((Rigidbody2D) GameObject.Find("Player").GetComponent(typeof(Rigidbody2D)));
            playerBody.transform.localScale = playerBody.transform.localScale + (Vector3) new Vector2(3, 3);
            this.timebig = Time.time;
        }
        if (hit.gameObject == GameObject.Find("HeartPowerUp"))
        {
            Debug.Log("Hit Heart");
            if (this.extralife == false)
                this.extralife = true;
        }
        // Any collision counts as landing, which re-enables Jump and resets the jumping animation.
        this.grounded = true;
        this.animator.SetBool("jumping", false);
    }
    public virtual void  Jump()
    {
        // Only a grounded player can jump; grounded stays false until the next collision.
        if (this.grounded)
        {
            this.animator.SetBool("jumping", true);
            this.rigidbody2D.AddForce(this.movement);
            this.grounded = false;
        }
    }
}
