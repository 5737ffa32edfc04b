using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TalkController : MonoBehaviour
{
    [SerializeField] private SoundManager musicController;
    [SerializeField] private GameObject hint;
    [SerializeField] private GameObject dialog;
    [SerializeField] private Text textDialog;
    private string currentDialog;
    private int status;
    /// <summary>
    /// While true the typewriter keeps adding characters; OffDialog and SkipDialogText clear it to
    /// stop the text early.
    /// </summary>
    private bool isBisy = true;

    /// <summary>
    /// Singleton класса
    /// </summary>
    public static TalkController singltonTalk { get; private set; }
    

    /// <summary>
    /// 0 means idle, 1 starting, 2 typing, 3 fully shown and waiting to close.
    /// </summary>
    public int StatusDialog
    {
        get { return status; }
    }

    private void Awake()
    {
        // The first instance is kept and any later one destroys its whole GameObject.
        if (singltonTalk == null)
        {
            singltonTalk = this;
            return;
        }

        Destroy(gameObject);
    }
    
    /// <summary>
    /// Отображает подсказку тригера
    /// </summary>
    public void ActiveHint(bool isActive)
    {
        hint.SetActive(isActive);

        if(!isActive)
        {
            dialog.SetActive(false);
        }
    }
    /// <summary>
    /// Выводит диалоги
    /// </summary>
    /// <param name="dialogTextOut">Текст диалога объекта</param>
    public void ActiveDialog(string dialogTextOut)
    {
        PlayerController.singltonPlayer.CanMovePlayer(false);
        dialog.SetActive(true);
        currentDialog = dialogTextOut;
        // Stops the typewriter and resets the state to start typing from an empty text, so a new
        // dialog begins even if one was still on screen.
        StopAllCoroutines();
        isBisy = true;
        textDialog.text = "";
        status = 1;
        DialogStatus();
    }

    public void DialogStatus()
    {
        switch (status)
        {
            case 1:
                StartCoroutine(WrightDialog());
                break;

            case 2:
                SkipDialogText();
                break;

            case 3:
                UnActiveDialog();
                break;
        }
    }


    /// <summary>
    /// Появление текста в диалоговом окне
    /// </summary>
    private IEnumerator WrightDialog()
    {
        // Set before the first character so a second call during typing skips instead of starting
        // another coroutine.
        status = 2;
        foreach(char symbol in currentDialog)
        {
            if(isBisy)
            {
                musicController.PlaySongByIndex(2);
                textDialog.text += symbol;
                // Realtime wait lets the text keep typing while Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(0.1f);
            }
            else
            {
                // Reached after a skip or exit; it stops appending so the text set by
                // SkipDialogText is left as it is.
                status = 3;
                yield break;
            }
        }
        status = 3;
    }

    //пропуск диалога
    private void SkipDialogText()
    {
        textDialog.text = currentDialog;
        isBisy = false;
        status = 3;
    }

    //исчезновение диалога
    private void UnActiveDialog()
    {

        // Stops a typewriter still waiting, and restores the typing flag so the next dialog
        // animates again.
        StopAllCoroutines();
        isBisy = true;

        currentDialog = "";

        dialog.SetActive(false);
        textDialog.text = "";

        status = 0;

        //включает возможность движения игрока
        PlayerController.singltonPlayer.CanMovePlayer(true);
    }

    /// <summary>
    /// Пропускает диалоги
    /// </summary>
    public void SkipDialogStat(int stat)
    {
        status = stat;
    }

    public void OffDialog()
    {
       isBisy = false;
    }
}
