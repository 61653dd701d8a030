using System;
using UnityEngine;

[Serializable]
public class HighScore : MonoBehaviour
{
    public TextMesh textmesh;

    // Use this for initialization
    public virtual void Start()
    {
        textmesh = (TextMesh) GetComponent(typeof(TextMesh));
        score = PlayerPrefs.GetInt("HighScore");
        textmesh.text = Convert.ToString(score);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public int score;
}
