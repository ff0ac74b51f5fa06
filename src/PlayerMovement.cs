/*
 * Moves the player toward the initializer object while the screen is touched or the mouse is held,
 * turns it to face that object, and leaves short-lived echo copies at a fixed interval. Enemy
 * triggers are handled here: each hit destroys the enemy, plays feedback and adds 10 points. It
 * also decrements remainingBalls, which DisturbanceInstantiate polls to detect a cleared level,
 * while scoreManager reads value for the high score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerMovement : MonoBehaviour
{
    public Text score;
    public int remainingBalls;
    public int value = 0;
    public float speed = 2.0f;
    public float spawnSpeed = 0.1f;
    
    private Color redTint = new Color(0.8705f, 0.6941f, 0.6941f, 1);
    public Vector2 direction;
    private float horizontal;
    private float vertical;
    private float timer;
    Rigidbody2D rb;
    Renderer render;
    
    public GameObject gameOver;
    public GameObject echo;
    public GameObject initializer;

    public ParticleSystem ps;
    public AudioSource splashSound;

    Vector2 pointA, pointB, target;
    bool touchStart = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        render = GetComponent<Renderer>();
        timer = spawnSpeed;
        touchStart = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 0 ||  Input.GetMouseButton(0))
        {
            // timer counts down by deltaTime; once it goes negative, an echo spawns and timer
            // resets to spawnSpeed, so at 0.1 about ten echoes spawn per second of holding.
            if (timer < 0)
            {
                GameObject clone = Instantiate(echo, transform.position + transform.forward, Quaternion.identity);
                Destroy(clone, 1.5f);
                timer = spawnSpeed;
                Vector3 dir = initializer.transform.position - clone.transform.position;
                dir.Normalize();
                // Subtracting 90 degrees turns the sprite's up axis toward the target, not its
                // right axis.
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                clone.transform.rotation = Quaternion.Euler(0, 0, angle - 90);
            }
            timer -= Time.deltaTime;

           target = initializer.transform.position;
            transform.position = Vector2.MoveTowards(transform.position, target, speed*Time.deltaTime);

            Vector3 dire = initializer.transform.position - transform.position;
            dire.Normalize();
            // If the player sits exactly on the target, the normalized vector is zero and Atan2
            // returns 0, so the rotation becomes -90.
            float ang = Mathf.Atan2(dire.y, dire.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, ang - 90);


        }
        else
        {
             rb.velocity = Vector2.zero;
        }
       

    }



   
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Enemy"))
        {
            render.material.color = redTint;
            StartCoroutine(faceRedLight());

            Destroy(collision.gameObject);

            // Destroy is deferred to the end of the frame, so the enemy's position can still be
            // read here.
            Vector2 point = collision.transform.position;
            ps.transform.position = point;
            ps.Play();
            splashSound.Play();

            remainingBalls--;
            value += 10;
            score.text = "SCORE  " + value;
            Vibration.Vibrate(150);
        }  
    }

    IEnumerator faceRedLight()
    {
        yield return new WaitForSeconds(0.25f);
        render.material.color = Color.white;
    }
}
