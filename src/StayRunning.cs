using System;
using UnityEngine;

[Serializable]
public class StayRunning : MonoBehaviour
{
    public Animator animator;

    // Use this for initialization
    public virtual void Start()
    {
        // Starts this Animator in the running state with "jumping" off.
        animator = (Animator) GetComponent(typeof(Animator));
        animator.SetBool("jumping", false);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
