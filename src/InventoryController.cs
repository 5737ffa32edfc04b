/*
 * Holds one inventory slot: the held item's name and the sprite in a UI image, with an empty name
 * meaning the slot is empty. Other scripts reach it through the static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryController : MonoBehaviour
{
    [SerializeField] private Image imageInvent;
    private string currentItem = "";

    public static InventoryController singltonInventory { get; private set; }

    private void Awake()
    {
        // The last Awake to run wins, and callers need it set before they use the slot.
        singltonInventory = this;
    }
    /// <summary>
    /// Передает предмет в инвентарь
    /// </summary>
    /// <param name="sprite">Спрайт объекта</param>
    /// <param name="nameItem">Название объекта </param>
    public void GiveItem(Sprite sprite, string nameItem)
    {
        // Unlike GiveKey, this never replaces a held item; a full slot silently ignores the call.
        if (currentItem.Equals(""))
        {
            currentItem = nameItem;
            imageInvent.sprite = sprite;

        }
    }

    public void GiveKey(Sprite sprite, string nameItem)
    {
        // Overwrites unconditionally; passing an empty name is how callers empty the slot.
        currentItem = nameItem;
        imageInvent.sprite = sprite;
    }

    public string CurrentObject()
    {
        return currentItem;
    }
}
