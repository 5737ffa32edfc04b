/*
 * Shows a fixed text through the shared TalkController while a collider on the Player layer is
 * inside this trigger, and moves the dialog one step on when it leaves.
 */
using UnityEngine;

/// <summary>
/// выводит текст диалогов
/// </summary>
public class ActiveTriggerDialog : MonoBehaviour
{
    [SerializeField] private string textDialog;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            TalkController.singltonTalk.ActiveDialog(textDialog);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // OffDialog first clears the typing flag, then DialogStatus either fills in the full
            // text if typing is still running (status 2) or closes the box if typing had finished
            // (status 3).
            TalkController.singltonTalk.OffDialog();
            TalkController.singltonTalk.DialogStatus();
        }
    }
}
