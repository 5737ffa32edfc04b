using UnityEngine;
// Активирует диалог и останавливай действия игрока
public class TriggerTalk : MonoBehaviour, InteractItem
{
    [SerializeField] private string talk;
    /// <summary>
    /// метод наследован от InteractItem
    /// </summary>
    public void UseObject()
    {
        // ActiveDialog also locks the player's movement until the dialog is closed.
        TalkController.singltonTalk.ActiveDialog(talk);
    }
}
