using System;
using UnityEngine;

[Serializable]
public class Fade : MonoBehaviour
{
    public Texture2D fadeOutTexture;

    // the texture that will overlay the screen. This can be a black image or a loading graphic

    public float fadeSpeed;

    // the fading speed

    public bool cave;

    public GameObject Background;

    public GameObject Spike1;

    public GameObject Spike2;

    public GameObject Floor;

    public Animator FloorAnimation;

    public Sprite textureForest;

    public Sprite textureCave;

    public Sprite textureSpike1Cave;

    public Sprite textureSpike2Cave;

    public Sprite textureSpike1Forest;

    public Sprite textureSpike2Forest;

    public PolygonCollider2D[] spike2colliders;

    public PolygonCollider2D[] spike1colliders;

    // the texture's order in the draw hierarchy: a low number means it renders on top
    public int drawDepth;

    private float alpha = 1f;

    // the texture's alpha value between 0 and 1

    private int fadeDir = -1;

    // the direction to fade: in = -1 or out = 1

    public Fade()
    {
        fadeSpeed = 0.3f;
        drawDepth = (- 1000);
        alpha = 1f;
        fadeDir = (- 1);
    }

    public virtual void OnGUI()
    {
        //fade out/in the alpha value using a direction, a speed and Time.deltatime to convert the operation to seconds
        //OnGUI runs for several events a frame, so the alpha steps only on the repaint
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
        //force (clamp) the number between 0 and 1 because GUI.color uses alpha values between 0 and 1
        alpha = Mathf.Clamp01(alpha);
        //set color of our GUI (in this case our texture). All color values remain the same & the alpha is set to the alpha variable
        // Only the alpha changes, so the overlay keeps whatever tint GUI.color already had.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        //make sure that all future GUI is drawn at the wanted drawDepth
        GUI.depth = drawDepth;
        //draw the background image at the center of the depth
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
        //if the calculations are complete
        if (alpha == 1)
        {
            // Each theme has its own sprite shape, so index 0 is the cave collider and index 1 the
            // forest one, and exactly one stays enabled; each spike needs at least two
            // PolygonCollider2D components or this throws.
            if (cave)
            {
                Background = GameObject.Find("Cave Background 1");
                var sr = (SpriteRenderer) Background.GetComponent(typeof(SpriteRenderer));
                sr.sprite = textureCave;
                Spike1 = GameObject.Find("Spike");
                var sr1 = (SpriteRenderer) Spike1.GetComponent(typeof(SpriteRenderer));
                sr1.sprite = textureSpike1Cave;
                spike1colliders = Spike1.GetComponents<PolygonCollider2D>();
                spike1colliders[0].enabled = true;
                spike1colliders[1].enabled = false;
                Spike2 = GameObject.Find("Spike 2");
                var sr2 = (SpriteRenderer) Spike2.GetComponent(typeof(SpriteRenderer));
                sr2.sprite = textureSpike2Cave;
                spike2colliders = Spike2.GetComponents<PolygonCollider2D>();
                spike2colliders[0].enabled = true;
                spike2colliders[1].enabled = false;
                // The floor Animator's "Forest" flag picks the floor animation to match the
                // background.
                Floor = GameObject.Find("Floor 1");
                FloorAnimation = (Animator) Floor.GetComponent(typeof(Animator));
                FloorAnimation.SetBool("Forest", false);
                fadeDir = (- 1);
            }
            else if (!cave)
            {
                Background = GameObject.Find("Cave Background 1");
                var sr = (SpriteRenderer) Background.GetComponent(typeof(SpriteRenderer));
                sr.sprite = textureForest;
                Spike1 = GameObject.Find("Spike");
                var sr1 = (SpriteRenderer) Spike1.GetComponent(typeof(SpriteRenderer));
                sr1.sprite = textureSpike1Forest;
                spike1colliders = Spike1.GetComponents<PolygonCollider2D>();
                spike1colliders[0].enabled = false;
                spike1colliders[1].enabled = true;
                Spike2 = GameObject.Find("Spike 2");
                var sr2 = (SpriteRenderer) Spike2.GetComponent(typeof(SpriteRenderer));
                sr2.sprite = textureSpike2Forest;
                spike2colliders = Spike2.GetComponents<PolygonCollider2D>();
                spike2colliders[0].enabled = false;
                spike2colliders[1].enabled = true;
                Floor = GameObject.Find("Floor 1");
                FloorAnimation = (Animator) Floor.GetComponent(typeof(Animator));
                FloorAnimation.SetBool("Forest", true);
                fadeDir = (- 1);
            }
        }
    }

    public virtual void fadeIn()
    {
        // start the fade in
        Debug.Log("fade In");
        fadeDir = (- 1);
    }

    /// <summary>
    /// The caller passes the theme to show once the overlay is fully opaque, true for cave and
    /// false for forest.
    /// </summary>
    public virtual void fadeOut(bool background)
    {
        // start the fade out
        Debug.Log("Fade Out");
        fadeDir = (1);
        cave = background;
    }

    /// <summary>
    /// Starting at alpha 1 with fadeDir -1 makes every scene open by fading in from the overlay; at
    /// 0.3 per second that takes about 3.3 seconds.
    /// </summary>
    public virtual void Start()
    {
        alpha = 1;
        fadeIn();
    }
}
