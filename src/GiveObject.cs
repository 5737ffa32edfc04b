/*
 * Moves this object's sprite and name into the single inventory slot when UseController forwards
 * an E press to it, then hides the object so it can't be taken twice.
 */
using UnityEngine;

public class GiveObject : MonoBehaviour
{
    [SerializeField] private SoundManager soundManager;
    [SerializeField] private Sprite sprite;
    [SerializeField] private string nameItem;


    /// <summary>
    /// Отдаёт предмет в инвентарь
    /// </summary>
    public void GiveObjectInvent()
    {
        // Only an empty slot (empty name) accepts the item; if something is held, nothing happens
        // and the object stays in the scene.
        if (InventoryController.singltonInventory.CurrentObject().Equals(""))
        {
            soundManager.PlaySongByIndex(2);
            InventoryController.singltonInventory.GiveItem(sprite, nameItem);
            gameObject.SetActive(false);
        }
    }
}
