/*
 * Each frame checks for colliders on the usable layer within a radius and toggles the hint. On E
 * it passes the press to the GiveObject and InteractItem components of the collider found.
 */
using UnityEngine;

/// <summary>
/// Контроллер выделяет, отображает какие объекты можно использовать
/// </summary>
public class UseController : MonoBehaviour
{
    [SerializeField] private float sizeUseCircle;
    [SerializeField] private LayerMask layer;
    [SerializeField] private GameObject player;
    
    private bool canUse;

    private void Update()
    {
        CheckUse();

        if (canUse)
        {
            TalkController.singltonTalk.ActiveHint(true);

            if (Input.GetKeyDown(KeyCode.E))
            {

                //выбранные объекты в круге
                var collider = Physics2D.OverlapCircle(transform.position,
                    sizeUseCircle, layer);

                //проверяем отдаст ли объект вещь
                collider.gameObject.TryGetComponent(out GiveObject giveObject);
                // GiveObject is handled before InteractItem, so one press can trigger both on the
                // same object.
                if (giveObject != null)
                {
                    giveObject.GiveObjectInvent();
                }

                //используются сразу все объекты наследуемые от  InteractItem
                collider.gameObject.TryGetComponent(out InteractItem interactItem);
                if (interactItem != null)
                {   
                    // Status 0 means no dialog is open, so the object is used; otherwise the press
                    // moves the open dialog on, skipping the typing at status 2 or closing it at
                    // status 3.
                    if (TalkController.singltonTalk.StatusDialog == 0)
                    {
                        interactItem.UseObject();
                    }
                    else
                    {
                        TalkController.singltonTalk.DialogStatus();
                    }

                }
            }
        }
        else
        {
            TalkController.singltonTalk.ActiveHint(false);
        }
    }

    private void CheckUse()
    {
        // The Collider2D result converts to true only when a collider was found.
        canUse = Physics2D.OverlapCircle(player.transform.position, sizeUseCircle, layer);
    }
}
