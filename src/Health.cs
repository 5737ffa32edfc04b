/*
 * An empty component added to the player, with no fields or behavior.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
}
