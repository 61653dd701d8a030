/*
 * On collision with "Player", calls Spike2's despawnpowerups and writes "+1 Life" into the
 * HeartTxt text mesh, noting the time in timez. Update clears that text on the first frame more
 * than 1.5 seconds later, and usedit makes the clear run only once per pickup.
 */
using System;
using UnityEngine;

[Serializable]
public class HeartPowerUp : MonoBehaviour
{
    public float timez;
    public bool usedit;
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Time.time - timez > 1.5)
        {
            if (usedit)
            {
                var scriptfont = (TextMesh) GameObject.Find("HeartTxt").GetComponent(typeof(TextMesh));
                scriptfont.text = "";
                usedit = false;
            }
        }
    }

    public virtual void OnCollisionEnter2D(Collision2D hit)
    {
        var scriptSpike = (Spike2) GameObject.Find("Spike 2").GetComponent(typeof(Spike2));
        if (hit.gameObject == GameObject.Find("Player"))
        {
            scriptSpike.despawnpowerups();
            var scriptfont = (TextMesh) GameObject.Find("HeartTxt").GetComponent(typeof(TextMesh));
            usedit = true;
            scriptfont.text = "+1 Life";
            timez = Time.time;
        }
    }
}
