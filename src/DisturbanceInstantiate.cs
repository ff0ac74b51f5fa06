/*
 * Runs level progression. Each level spawns balls under checkBalls, resets the TimeManager
 * countdown to 15 and gives the ball count to PlayerMovement, whose hits decrement it. When that
 * count reaches zero, the level-cleared image and arrow appear, and tapToContinue starts the next
 * level with one more ball.
 */
using UnityEngine;
using UnityEngine.UI;
public class DisturbanceInstantiate : MonoBehaviour
{
    public GameObject balls;
    public GameObject gameOverImage;
    public float speed = 5.0f;
    public float count = 5.0f;
    public GameObject go321;
    public GameObject arrow;
    public GameObject levelClearedImage;
    public GameObject time;
    public GameObject checkBalls;
    public BouncingBall bbs;
    public PlayerMovement pm;
    public TimeManager tm;
    private GameObject ball;
    public float timer;
    int flag;
    int level = 1;

    int noOfBalls = 1;
    // Start is called before the first frame update
    void Start()
    {
        timer = 10;
        pm.remainingBalls = noOfBalls;
        // noOfBalls++ passes the old value, so level one gets one ball and the next level gets
        // two.
        nextLevel(noOfBalls++);
        go321.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // TimeManager checks whether the arrow is active and skips game over once it is shown
        // here.
        if (pm.remainingBalls <= 0)
        {
            arrow.SetActive(true);
            levelClearedImage.SetActive(true);
            time.SetActive(false);
            if (flag == 0)
            {
                flag++;
            }
        }
    }

    public void tapToContinue()
    {
        nextLevel(noOfBalls++);
        flag = 0;
    }

    public void nextLevel(int n)
    {
        tm.timer = 15;
        time.SetActive(true);
        arrow.SetActive(false);
        levelClearedImage.SetActive(false);
        Debug.Log("Level " + level++);
        // Children still under checkBalls count toward n, so only the shortfall is spawned.
        while (checkBalls.transform.childCount != n)
        {
            Vector2 spawnPoint = new Vector2(Random.Range(-7.5f, 7.5f), Random.Range(4, -4));
            ball = Instantiate(balls, spawnPoint, Quaternion.identity);
            ball.transform.parent = checkBalls.transform;
        }
        pm.remainingBalls = n;
    }
}
