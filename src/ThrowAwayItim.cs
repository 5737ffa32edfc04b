using UnityEngine;
/// <summary>
/// удаляет вещи из сумки
/// </summary>
public class ThrowAwayItim : MonoBehaviour, InteractItem
{
    [SerializeField] private Sprite nonObject;
    private bool canDel;
    /// <summary>
    /// метод наследован от InteractItem
    /// </summary>
    public void UseObject()
    {
        if (InventoryController.singltonInventory.CurrentObject() != "")
        {
            TalkController.singltonTalk.ActiveDialog("Выкинуть предмет?");
            // The first use only asks for confirmation; the next use while holding an item empties
            // the slot, and the next item is asked about again.
            if (!canDel)
            {
                canDel = true;
            }
            else
            {
                InventoryController.singltonInventory.GiveKey(nonObject, "");
                canDel = false;
            }
        }
        else
        {
            TalkController.singltonTalk.ActiveDialog("Можешь выбросить сюда предмет");
        }
    }
}
