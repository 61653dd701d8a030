using System;
using UnityEngine;

[Serializable]
public class CurrentScore : MonoBehaviour
{
    public TextMesh textmesh;

    // Use this for initialization
    public virtual void Start()
    {
        // Shows the score saved by the last run, read once when the scene starts; a missing key
        // reads as 0.
        textmesh = (TextMesh) GetComponent(typeof(TextMesh));
        score = PlayerPrefs.GetInt("CurrentScore");
        textmesh.text = Convert.ToString(score);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public int score;
}
