/*
 * When used, compares the held item's name with needObject. On a match it plays a sound, shows the
 * success text, swaps the held item for the key and unlocks pet 0. Otherwise it shows the
 * missing-item text. Both texts come from a TalkData asset.
 */
using UnityEngine;
/// <summary>
/// Отдаёт предмет и получает ключ
/// </summary>
public class OtdatObject : MonoBehaviour, InteractItem
{
    [SerializeField] private GivePetController1 petController;
    [SerializeField] private SoundManager soundManager;
    [SerializeField] private string noObject;
    [SerializeField] private Sprite key;
    [SerializeField] private string nameKey;
    [SerializeField] private string needObject;
    [SerializeField] private TalkData talkData;

    public void UseObject()    //метод наследован от InteractItem
    {   
        if (InventoryController.singltonInventory.CurrentObject() == needObject)
        {
            soundManager.PlaySongByIndex(2);
            TalkController.singltonTalk.ActiveDialog(talkData.PreformObject);
            // The key takes the delivered item's place in the single slot, so the item is used up
            // by this exchange.
            InventoryController.singltonInventory.GiveKey(key, nameKey);
            petController.OpenPet(0, "Pet1");
        }
        else
        { 
            TalkController.singltonTalk.ActiveDialog(talkData.NoObject);
        }
    }
}
