/*
 * The first use shows the configured text, activates objectItem and unlocks the given pet. Every
 * later use shows a fixed reminder instead, because isTalk stays set.
 */
using UnityEngine;
/// <summary>
/// Берёт предмет и дает питомца
/// </summary>
public class TakeObjectPeople : MonoBehaviour, InteractItem
{
    [SerializeField] private int idPet;
    [SerializeField] private string namePet;
    
    [SerializeField] private GivePetController1 petController;
    [SerializeField] private string talk;
    [SerializeField] private GameObject objectItem;
    
    private bool isTalk;

    /// <summary>
    /// метод наследован от InteractItem
    /// </summary>
    public void UseObject()
    {
        if (isTalk)
        {
            TalkController.singltonTalk.ActiveDialog("Молодец, ты прошел уровень, вернись к порталу и отдай предмет");
        }
       else
        {
            TalkController.singltonTalk.ActiveDialog(talk);
            objectItem.SetActive(true);
            // Set before the pet is unlocked; it makes this branch, and the reward it gives, run
            // only once.
            isTalk = true;
            petController.OpenPet(idPet, namePet);
        }
           
        
    }
}
