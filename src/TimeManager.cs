using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public Text timeText;
    public GameObject gameover;
    public GameObject player;
    public GameObject arrow;
    public GameObject levelCleared;
    public GameObject replayButton;


    public double timer = 15.0;

    public double value;
    int ended = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // After game over, ended is 1 and value 0, so the countdown freezes.
        if (ended == 0)
            value = Time.deltaTime;
        timer -= value;

        // Shown rounded to two decimals, e.g. 14.987 as 14.99.
        timeText.text = "Timer : " + System.Math.Round(timer, 2);

        // Game over only while the level-cleared arrow is hidden.
        if (timer < 0)
            if (arrow.activeInHierarchy == false)
            {
                timeText.text = "Timer : 0";

                ended = 1;
                value = 0;

                player.SetActive(false);
                gameover.SetActive(true);
                arrow.SetActive(false);
                levelCleared.SetActive(false);
                replayButton.SetActive(true);
            }

    }
}
