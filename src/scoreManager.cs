using UnityEngine;
using UnityEngine.UI;

public class scoreManager : MonoBehaviour
{
    public Text highScore;
    public Text currentScore;

    public PlayerMovement pm;
    // Start is called before the first frame update
    void Start()
    {
        // Defaults to 0 when no best score is saved.
        highScore.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Saves whenever the live score beats the stored best.
        if (pm.value > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", pm.value);
        }
    }
}
