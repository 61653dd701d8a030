/*
 * On each GUI pass, shows an editable 200-by-100 text area near the top left, keeping its text in
 * msg, capped at 200 characters.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayStart : MonoBehaviour
{
    public string msg = "";

    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        msg = GUI.TextArea(new Rect(10, 10, 200, 100), msg, 200);
    }
}
