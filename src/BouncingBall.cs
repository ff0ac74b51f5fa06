/*
 * Gives the ball a random launch velocity once, when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class BouncingBall : MonoBehaviour
{
    Vector2 target;
    float x = 0, y = 0;
    public GameObject gameOver;
    void Start()
    {

        // Each axis is -1, 0 or 1 because integer Random.Range excludes its maximum of 2;
        // rerolling rules out (0, 0), and the multiplier below is 3 or 4.
        while (x == 0 && y == 0)
        {
            x = Random.Range(-1, 2);
            y = Random.Range(-1, 2);
        }

        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(x, y) * Random.Range(3, 5);


    }

   
}
