/*
 * On collision with the object named "Player", calls despawnpowerups on the Spike2 component of
 * "Spike 2", which parks the lightning and heart power-ups again.
 */
using System;
using UnityEngine;

[Serializable]
public class LightningPowerUp : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter2D(Collision2D hit)
    {
        var scriptSpike = (Spike2) GameObject.Find("Spike 2").GetComponent(typeof(Spike2));
        if (hit.gameObject == GameObject.Find("Player"))
            scriptSpike.despawnpowerups();
    }
}
