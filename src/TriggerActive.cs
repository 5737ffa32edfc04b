/*
 * Activates a target object while a collider on the Player layer is inside this trigger, and
 * deactivates it on exit.
 */
using UnityEngine;

public class TriggerActive : MonoBehaviour
{
    [SerializeField] private GameObject activeObject;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // If no layer has that name, NameToLayer returns -1, so the check never matches.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            activeObject.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            activeObject.SetActive(false);
        }
    }
}
