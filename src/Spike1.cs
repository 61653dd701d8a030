/*
 * Gives the object a small leftward push at start. When "Player" enters its trigger and
 * SwipeJump's BigPower is off, it loads End, or spends extralife instead if that is set. With
 * BigPower on, a hit changes nothing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Spike1 : MonoBehaviour
{
    public SwipeJump scriptPowerUps;

    public float timecollide;

    public bool collideonce;

    public virtual void Start()
    {
        rigidbody2D.AddForce(new Vector2(- 0.035f, 0));
        scriptPowerUps = (SwipeJump) GameObject.Find("Player").GetComponent(typeof(SwipeJump));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // collideonce ignores further player hits for one second after a hit.
        if (Time.time - timecollide > 1)
            if (collideonce)
                collideonce = false;
    }

    public virtual void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.name == "Player")
            if (!collideonce)
            {
                collideonce = true;
                timecollide = Time.time;
                if (!scriptPowerUps.BigPower && !scriptPowerUps.extralife)
                    Application.LoadLevel("End");
                else if (!scriptPowerUps.BigPower && scriptPowerUps.extralife)
                    scriptPowerUps.extralife = false;
            }
        Debug.Log(hit.gameObject.name);
    }

    /// <summary>
    /// Coroutine: pushes with -0.07, then after half a second pushes with -0.035 again.
    /// </summary>
    public virtual IEnumerator Speeded()
    {
        rigidbody2D.AddForce(new Vector2(- 0.07f, 0));
        yield return new WaitForSeconds(0.5f);
        rigidbody2D.AddForce(new Vector2(- 0.035f, 0.0f));
    }
}
