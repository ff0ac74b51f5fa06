/*
 * Works as an on-screen joystick driven by the mouse button. A press records a world-space anchor
 * and shows two circle sprites there, and holding the button moves this object by the drag offset.
 * Releasing hides the sprites. The drag is clamped to length 1, so it sets the movement step and
 * keeps the inner circle within one unit of the anchor. Movement uses transform.Translate, and the
 * Rigidbody2D is only used to zero its velocity.
 */
using UnityEngine;

public class Initiator : MonoBehaviour
{
  
   public float speed = 2.0f;
   public float spawnSpeed = 0.1f;
   public Transform outerCircle;
   public Transform innerCircle;

   Vector2 target;
   Vector2 direction;
   private float horizontal;
   private float vertical;
   private float timer;
   Rigidbody2D rb;
   Renderer render;

   Vector2 pointA, pointB;
   bool touchStart = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        touchStart = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
            // This runs on the press frame before the held check below, so pointB equals pointA on
            // that frame and the first step is zero.
            if (Input.GetMouseButtonDown(0))
            {
                // Record start position      
                pointA = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z));
                innerCircle.transform.position = pointA;
                outerCircle.transform.position = pointA;
                innerCircle.GetComponent<SpriteRenderer>().enabled = true;
                outerCircle.GetComponent<SpriteRenderer>().enabled = true;
            }

            if (Input.GetMouseButton(0))
            {

                touchStart = true;
                pointB = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z));
            }
            else
            {
                touchStart = false;
            }


        if(Input.touchCount == 0)
        {
            rb.velocity = Vector2.zero;
        }
            
        if(touchStart)
        {
            // For example, a drag of (3, 4) clamps to (0.6, 0.8), while a drag of (0.3, 0) stays
            // as it is.
            direction = Vector2.ClampMagnitude(pointB - pointA, 1.0f);
            moveCharacter(direction);

            innerCircle.transform.position = new Vector2(pointA.x + direction.x, pointA.y + direction.y);

        }
        else
        {
            innerCircle.GetComponent<SpriteRenderer>().enabled = false;
            outerCircle.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    void moveCharacter(Vector2 direction)
    {
        transform.Translate(direction * speed * Time.deltaTime);
    }

   
}
