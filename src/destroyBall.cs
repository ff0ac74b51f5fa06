/*
 * Destroys any object that collides with this one, whatever its tag.
 */
using UnityEngine;

public class destroyBall : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(collision.gameObject);
    }
}
