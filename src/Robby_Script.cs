using UnityEngine;

public class Robby_Script : MonoBehaviour
{
    public UILabel text_score;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame; shows 0 until a score has been saved.
        text_score.text = "" + PlayerPrefs.GetInt("score");
        // On Android the back button arrives as Escape.
        if (Input.GetKeyDown (KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    //Btm actions
    void togame()
    {
        Application.LoadLevel("Game");
    }

}
