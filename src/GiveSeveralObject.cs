/*
 * Runs a collect-five quest on use: each held item named needObject lowers the remaining count and
 * empties the slot. Holding "noeat" resets the count to five and reactivates every mushroom
 * object. Any other item only repeats the request. The check at the end hands over the key and
 * unlocks pet 1 when the count reaches zero.
 */
using UnityEngine;

/// <summary>
/// Даёт, принимает несколько предметов
/// </summary>
public class GiveSeveralObject : MonoBehaviour, InteractItem
{
    [SerializeField] private GivePetController1 petController;
    [SerializeField] private SoundManager soundManager;
    [SerializeField] private Sprite key;
    [SerializeField] private Sprite nonObject;
    [SerializeField] private string nameKey;
    [SerializeField] private string needObject;
    [SerializeField] private GameObject[] mushrooms;
    
    /// <summary>
    /// Remaining deliveries; five deliveries of needObject bring it to zero and trigger the reward.
    /// </summary>
    private int currentCountObject = 5;
    /// <summary>
    /// Set when the key is given, so the reward is handed out only once.
    /// </summary>
    private bool isDone;


    public void UseObject()
    {
        if (InventoryController.singltonInventory.CurrentObject() == needObject)
        {
            // Lowered before the text is built, so the message already shows the new count, e.g.
            // the first delivery reads 4.
            currentCountObject--;
            string textDialog = ("Тебе нужно собрать еще " + currentCountObject + " " + CountMushroom());
            TalkController.singltonTalk.ActiveDialog(textDialog);
            // Clears the slot with the empty sprite and an empty name, which lets GiveObject fill
            // it again with the next pickup.
            InventoryController.singltonInventory.GiveKey(nonObject, "");
        }
        else if (InventoryController.singltonInventory.CurrentObject() == "noeat")
        {
            TalkController.singltonTalk.ActiveDialog("А вот таким грибом ты испортишь суп, собирай заново");
            ResetMushroom();
            // Reset after the mushrooms are reactivated, so the quest restarts from five with all
            // of them back in the scene.
            currentCountObject = 5;
            InventoryController.singltonInventory.GiveKey(nonObject, "");
        }
        else
        {
            string textDialog = ("Принеси мне " + currentCountObject + " съедобных " + CountMushroom() + " для супа");
            TalkController.singltonTalk.ActiveDialog(textDialog);
        }
        // Checked after every branch, so the reward is given in the same call that delivers the
        // last mushroom, and only once.
        if (currentCountObject == 0 && !isDone)
        {
            isDone = true;
            soundManager.PlaySongByIndex(2);
            TalkController.singltonTalk.ActiveDialog("Молодец, ты справился с заданием, держи ключ. Новый питомец, феечка, разблокирован");
            // GiveKey overwrites the slot unconditionally, so the key replaces whatever is held at
            // that moment.
            InventoryController.singltonInventory.GiveKey(key, nameKey);
            petController.OpenPet(1, "Pet2");
        }
    }
    
    private void ResetMushroom()
    {
        foreach (var mushroom in mushrooms)
        {
            mushroom.SetActive(true);
        }
    }

    private string CountMushroom()
    {
        // Picks the noun form for the count: 4 and 2 are even, and 3 ends in 3, so they give
        // "гриба"; 1 gives "гриб"; 5 gives "грибов"; 0 is even and also gives "гриба".
        if (currentCountObject % 2 == 0 || currentCountObject % 10 == 3)
        {
            return "гриба";
        }
        else if (currentCountObject == 1)
        {
            return "гриб";
        }
        else
        {
            return "грибов";
        }
    }
}
