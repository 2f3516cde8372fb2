/*
 * Runs one round: while game_state is 0 it spawns random enemy prefabs on a timer, and each frame
 * it shows the UI panels matching game_state. The static score and game_state are shared with the
 * enemy scripts, which raise the score and set state 9 when an enemy reaches the diebox. At state
 * 9 the stored best score is checked once. The button handlers change the state and time scale or
 * load scenes.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public GameObject[] enemy;
    public float regentime;
    private float stream; // count for marking time before regeneration
    public int maxmon; //how many monster you want
    // state
    public static int score;
    public static int game_state; // 0 =  start , 4 =  pause , 9 = gameover
    private bool firstover;
    public UILabel text_score;
    public UILabel label_score;
    public UILabel label_maxscore;
    // ui for change
    public GameObject UI_INGAME;
    public GameObject UI_INPAUSE;
    public GameObject UI_INSCORE;
    public AudioClip sfx_mon_die1;

    // Use this for initialization
    void Start()
    {
        
        stream = 0;
        score = 0;
        game_state = 0;
        firstover = false;
    }

    // Update is called once per frame
    void Update()
    {
        text_score.text = "" + score;
        // if game state is ready , creat monster
        if (game_state == 0)
        {
            stream += Time.deltaTime;
            if (stream >= regentime)
            {
                
                // The integer overload excludes maxmon, so indices run from 0 to maxmon-1, and
                // maxmon must not exceed the enemy array length.
                Instantiate(enemy[Random.Range(0, maxmon)]);
                // A random start shortens or lengthens the next wait: with regentime 2, the gap
                // ranges from 0.8 to 2.5 seconds.
                stream = Random.Range(-0.5f, 1.2f);
                
            }
        }
        // check state & change ui
        switch (game_state)
        {
            case 0:

                UI_INGAME.SetActive(true);
                UI_INPAUSE.SetActive(false);
                UI_INSCORE.SetActive(false);

                break;

            case 1:

                UI_INGAME.SetActive(true);
                UI_INPAUSE.SetActive(true);
                UI_INSCORE.SetActive(true);

                break;

            case 4:

                UI_INGAME.SetActive(false);
                UI_INPAUSE.SetActive(true);
                UI_INSCORE.SetActive(false);
                break;

            case 9:

                UI_INGAME.SetActive(false);
                UI_INPAUSE.SetActive(false);
                UI_INSCORE.SetActive(true);
                label_score.text = "" + score;
                // check maxscore
                if (firstover == false)
                {
                    label_maxscore.text = "" + PlayerPrefs.GetInt("score");
                    if (PlayerPrefs.GetInt("score") <= score)
                    {
                        PlayerPrefs.SetInt("score", score);
                    }
                    firstover = true;
                }
                break;

        }




    }
    //play dieaning sound
    void sfx_mon_die()
    {
        audio.PlayOneShot(sfx_mon_die1);

    }
    // Btm action
    void btn_pause()
    {
        // With timeScale 0, Time.deltaTime is zero, so the spawn timer and physics stop.
        Time.timeScale = 0;
        game_state = 4;
    }
    void btn_main()
    {
        // timeScale carries over across scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        Application.LoadLevel("Robby");
    }
    void btn_resume()
    {
        Time.timeScale = 1;
        game_state = 0;
    }
    void btn_restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Game");
    }

}
