/*
 * On the frame a first touch begins, converts it to a world point. If any 2D collider lies under
 * that point, it loads the RunLevel scene and sends Clicked to the touched object. Clicked also
 * loads RunLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayButton : MonoBehaviour
{
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                checkTouch(Input.GetTouch(0).position);
            }
    }

    public virtual void checkTouch(Vector2 pos)
    {
        // Only x and y of the world point are used, because the overlap test is two-dimensional.
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit)
        {
            Debug.Log(hit.transform.gameObject.name);
            Application.LoadLevel("RunLevel");
            hit.transform.gameObject.SendMessage("Clicked", 0, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Clicked()
    {
        Application.LoadLevel("RunLevel");
    }
}
