/*
 * Runs the obstacle cycle for this spike and the object named "Spike". Each cycle scores one point
 * once 2.35 seconds have passed. After 3.5 seconds it moves both spikes into one of eight preset
 * layouts, or to y 40 and -40 while SwipeJump's BigPower is set. Every 20 points it flips cave and
 * asks the Fade on the main camera to fade out and swap the scene's sprites. Each cycle may also
 * place one power-up, which despawnpowerups, also called by the power-up scripts, parks again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Spike2 : MonoBehaviour
{
    /// <summary>
    /// timecount is the number of seconds since starttime. Every path through RunThrough resets
    /// starttime, so timecount restarts from zero each cycle.
    /// </summary>
    public float timecount;

    public float starttime;

    public TextMesh tm;

    public GameObject spike1;
    public GameObject Background;

    public int score;

    /// <summary>
    /// changeback counts scored cycles since the last theme switch. It resets at 20, so switches
    /// land at scores 20, 40, 60 and so on.
    /// </summary>
    public int changeback;

    /// <summary>
    /// already becomes true once this cycle's point is scored, so the 2.35-second block runs once
    /// per cycle. It is cleared next to the RunThrough call.
    /// </summary>
    public bool already;

    public float reloadTime;

    /// <summary>
    /// speedSpike is the base push for the spikes and for any spawned power-up. Speeded doubles it
    /// for half a second.
    /// </summary>
    public Vector2 speedSpike;

    public GameObject maincameraz;

    public bool collideonce;

    public Sprite textureForest;

    public Sprite textureCave;

    public Fade scriptor;

    public SwipeJump scriptPowerups;

    /// <summary>
    /// cave is the current theme passed to Fade.fadeOut. It starts true and flips at every 20th
    /// point.
    /// </summary>
    public bool cave = true;

    public bool forest;

    public float timecountfade;

    public bool waitone = true;

    public float timecollide;

    public bool usedheart;
    public bool usedlightning;
    public bool usedcloud;

    public virtual void Start()
    {
        // These lookups run only here, so the Fade on the main camera, Player with SwipeJump,
        // Score, Spike and both power-ups must already be in the scene.
        scriptor = (Fade) Camera.main.GetComponent("Fade");
        scriptPowerups = (SwipeJump) GameObject.Find("Player").GetComponent(typeof(SwipeJump));
        despawnpowerups();
        speedSpike = new Vector2(- 0.035f, 0);
        reloadTime = 2.35f;
        tm = (TextMesh) GameObject.Find("Score").GetComponent("TextMesh");
        starttime = Time.time;
        rigidbody2D.AddForce(speedSpike);
        spike1 = GameObject.Find("Spike");
        already = false;
        PlayerPrefs.SetInt("CurrentScore", 0);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        timecount = Time.time - starttime;
        if (Time.time - timecollide > 1)
            if (collideonce)
                collideonce = false;
        // Example: with starttime 10.0, the first frame after 12.35 scores a point. The first
        // frame after 13.5 calls RunThrough, which sets starttime to that frame's time.
        if (timecount > reloadTime && !already)
        {
            changeback++;
            if (changeback == 20)
            {
                usedcloud = false;
                usedheart = false;
                usedlightning = false;
                // Both branches flip cave, zero changeback and call fadeOut with the new theme.
                // When its overlay is fully opaque, Fade swaps the sprites, spike colliders and
                // floor animation, then fades back in.
                if (!cave)
                {
                    cave = true;
                    changeback = 0;
                    timecountfade = Time.time;
                    scriptor.fadeOut(cave);
                }
                else if (cave)
                {
                    cave = false;
                    changeback = 0;
                    timecountfade = Time.time;
                    scriptor.fadeOut(cave);
                }
            }
            score++;
            PlayerPrefs.SetInt("CurrentScore", score);
            tm.text = Convert.ToString(score);
            already = true;
            if (PlayerPrefs.GetInt("HighScore") < score)
            {
                PlayerPrefs.SetInt("HighScore", score);
            }
        }
        // Because RunThrough resets starttime in every branch, this block fires once per cycle.
        if (timecount > 3.5)
        {
            RunThrough();
            already = false;
        }
    }

    public virtual void RunThrough()
    {
        if (waitone)
            waitone = false;
        powerupchance();
        // The int overload of Random.Range excludes its upper bound, so random is 1 to 8 and every
        // case below can be hit.
        int random = UnityEngine.Random.Range(1, 9);
        if (scriptPowerups.BigPower)
        {
            starttime = Time.time;
            // With BigPower set, the pair goes to y 40 and -40 instead of a layout, and the new
            // cycle starts from there.
            spike1.transform.position = new Vector3(12.27584f, 40, 8.066475f);
            transform.position = new Vector3(13.27584f, - 40, 7.066475f);
        }
        else if (!scriptPowerups.BigPower)
        {
            switch (random)
            {
                case 1:
                    random1();
                    break;
                case 2:
                    random2();
                    break;
                case 3:
                    random3();
                    break;
                case 4:
                    random4();
                    break;
                case 5:
                    random5();
                    break;
                case 6:
                    random6();
                    break;
                case 7:
                    random7();
                    break;
                case 8:
                    random8();
                    break;
            }
        }
    }

    /// <summary>
    /// Every randomN sets the same Spike position in both themes. Only this spike's x differs:
    /// 13.27584 in cave and 12.27584 otherwise. Each randomN also resets starttime.
    /// </summary>
    public virtual void random1()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.2f, 8.066475f);
            transform.position = new Vector3(13.27584f, - 3.3f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.2f, 8.066475f);
            transform.position = new Vector3(12.27584f, - 3.3f, 7.066475f);
        }
    }

    /// <summary>
    /// This follows the same pattern as random1, but the Spike object's z here is 5.066475. random1
    /// uses 8.066475 and random3 to random8 use 7.066475.
    /// </summary>
    public virtual void random2()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.6f, 5.066475f);
            transform.position = new Vector3(13.27584f, - 3.2f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.6f, 5.066475f);
            transform.position = new Vector3(12.27584f, - 3.2f, 7.066475f);
        }
    }

    public virtual void random3()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.2f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 3f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.2f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 3f, 7.066475f);
        }
    }

    public virtual void random4()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.9f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 2.5f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 6.9f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 2.5f, 7.066475f);
        }
    }

    public virtual void random5()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 7.5f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 1.7f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 7.5f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 1.7f, 7.066475f);
        }
    }

    public virtual void random6()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 5.7f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 3.4f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 5.7f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 3.4f, 7.066475f);
        }
    }

    public virtual void random7()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 5.5f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 4f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 5.5f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 4f, 7.066475f);
        }
    }

    public virtual void random8()
    {
        if (cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 7.5f, 7.066475f);
            transform.position = new Vector3(13.27584f, - 2.2f, 7.066475f);
        }
        else if (!cave)
        {
            starttime = Time.time;
            spike1.transform.position = new Vector3(12.27584f, 7.5f, 7.066475f);
            transform.position = new Vector3(12.27584f, - 2.2f, 7.066475f);
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.name == "Player")
            if (!collideonce)
            {
                collideonce = true;
                timecollide = Time.time;
                // Without BigPower, a hit loads End unless extralife is set, in which case that
                // life is spent instead. With BigPower set, the hit changes nothing.
                if (!scriptPowerups.BigPower && !scriptPowerups.extralife)
                    Application.LoadLevel("End");
                else if (!scriptPowerups.BigPower && scriptPowerups.extralife)
                    scriptPowerups.extralife = false;
            }
    }

    /// <summary>
    /// Coroutine, so it runs only when started with StartCoroutine. speedSpike holds -0.07 during
    /// the half-second wait, so any power-up spawned then gets the doubled push.
    /// </summary>
    public virtual IEnumerator Speeded()
    {
        speedSpike = new Vector2(- 0.07f, 0);
        rigidbody2D.AddForce(speedSpike);
        yield return new WaitForSeconds(0.5f);
        speedSpike = new Vector2(- 0.035f, 0);
        rigidbody2D.AddForce(speedSpike);
    }

    public virtual void powerupchance()
    {
        // Range(1, 20) yields 1 to 19, so each of 1, 5 and 10 comes up with a chance of 1 in 19
        // per cycle.
        int random = UnityEngine.Random.Range(1, 20);
        Debug.Log(Convert.ToString(random));
        // A roll of 1 only parks the power-ups and sets usedcloud; nothing else is moved.
        if (random == 1)
            if (!usedcloud)
            {
                despawnpowerups();
                usedcloud = true;
            }
        if (random == 5)
            if (!usedlightning)
            {
                // Parking first zeroes both velocities, so the push below starts from rest and
                // only one power-up is out at a time.
                despawnpowerups();
                var rb = (Rigidbody2D) GameObject.Find("LightningPowerUp").GetComponent(typeof(Rigidbody2D));
                rb.AddForce(speedSpike);
                var lightning = GameObject.Find("LightningPowerUp");
                lightning.transform.position = new Vector3(19.36227f, - 2, 1);
                usedlightning = true;
            }
        if (random == 10)
            if (!usedheart)
            {
                despawnpowerups();
                var rb1 = (Rigidbody2D) GameObject.Find("HeartPowerUp").GetComponent(typeof(Rigidbody2D));
                rb1.AddForce(speedSpike);
                var heart = GameObject.Find("HeartPowerUp");
                heart.transform.position = new Vector3(19.36227f, - 2, 1);
                usedheart = true;
            }
    }

    public virtual void despawnpowerups()
    {
        waitone = true;
        var rblight = (Rigidbody2D) GameObject.Find("LightningPowerUp").GetComponent(typeof(Rigidbody2D));
        var rbheart = (Rigidbody2D) GameObject.Find("HeartPowerUp").GetComponent(typeof(Rigidbody2D));
        var lightning = GameObject.Find("LightningPowerUp");
        var heart = GameObject.Find("HeartPowerUp");
        // Both power-ups go to y -7, at the same x as the spawn point. waitone is set true here
        // and cleared in RunThrough.
        heart.transform.position = new Vector3(19.36227f, - 7, 1);
        lightning.transform.position = new Vector3(19.36227f, - 7, 1);
        rblight.velocity = Vector3.zero;
        rbheart.velocity = Vector3.zero;
    }
}
