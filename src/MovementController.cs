/*
 * Moves the object by the vector times its speed and the frame's time step.
 */
using UnityEngine;

public class MovementController : MonoBehaviour
{
    [SerializeField] private float speed;

    public void Movement(Vector2 moveVector)
    {
        transform.position += (Vector3)(moveVector * speed * Time.deltaTime);
    }
}
