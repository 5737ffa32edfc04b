/*
 * Each frame, it feeds the raw horizontal and vertical input axes into Move. Move sets the running
 * animation, passes the vector to the movement controller when movement is allowed, and flips the
 * sprite. The controller publishes itself as a static singleton so other scripts can read the
 * player's position, whether the last input was zero, and the last facing direction.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour
{
    /// <summary>
    ///  Основные компоненты для взаимодействия с игроком
    /// </summary>

    [SerializeField] private MovementController movemetController;
    [SerializeField] private AnimatorController animator;

    [SerializeField] private ShootController shootController;

    [SerializeField] private Health health;

    private SpriteRenderer sprite;

    /// <summary>
    /// Set to true when the last Move received a zero vector; MoveDirec returns it.
    /// </summary>
    private bool idelPet;
    /// <summary>
    /// Holds the last direction passed to PlayerRotation; DirectPet returns it.
    /// </summary>
    private float rotPet;

    public static PlayerController singltonPlayer { get; private set; }
    private bool canMove = true;

    /// <summary>
    /// Вызывается в самом начале 
    /// </summary>
    private void Awake()
    {
        // Assigned in Awake so scripts reading it in Start or Update find it; if several instances
        // exist, the last to wake is kept.
        singltonPlayer = this;
    }
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        Move(new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")));
    }

    public void Move(Vector2 moveVector)
    {
        if (moveVector != Vector2.zero)
        {
            animator.AnimatorPlayer("isRunning", true);
        }
        else
        {
            animator.AnimatorPlayer("isRunning", false);

        }

        
        // While movement is disabled, the animation and the idle flag still update, but the player
        // neither moves nor turns.
        if (canMove == true)
        {


            movemetController.Movement(moveVector);
            

            // Purely vertical input leaves the current facing unchanged.
            if (Mathf.Abs(moveVector.x) > 0)
            {
                PlayerRotation(moveVector.x);
            }

        }

        idelPet = moveVector == Vector2.zero;

    }

    /// <summary>
    /// Верещение игрока.
    /// </summary>
    /// <param name="direction"></param>
    public void PlayerRotation(float direction)
    {

        // A direction of -1 or 0 gives flipX true, and any positive direction gives false.
        sprite.flipX = direction <= 0;
        rotPet = direction;

    }

    public Vector2 TransformPlayer()
    {

        // Converting to Vector2 drops the z coordinate.
        return transform.position;

    }

    public void CanMovePlayer(bool CanMovePlayer)
    {
        canMove = CanMovePlayer;
    }


    public bool MoveDirec()
    {
        return idelPet;
    }

    public float DirectPet()
    {
        return rotPet;
    }
    
    

}
