/*
 * Every frame, it turns the enemy sprite to face the player by comparing x positions. It reads the
 * player's position through PlayerController.singltonPlayer.
 */
using UnityEngine;

public class EnemyFlip : MonoBehaviour
{
    private SpriteRenderer sprite;
    private Vector2 vectorPl;

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        vectorPl = PlayerController.singltonPlayer.TransformPlayer();

        float direction = transform.position.x - vectorPl.x;
        // The 0.01 dead zone keeps the last facing when the enemy and the player are almost
        // vertically aligned.
        if (Mathf.Abs(direction) > 0.01f)
        {
           FlipEnemyMethod(direction);
        }
    }

    private void FlipEnemyMethod(float direction)
    {
        // For example, enemy x 5 and player x 2 give a direction of 3, so flipX is true.
        sprite.flipX = direction > 0;
    }
}
