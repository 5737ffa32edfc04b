using UnityEngine.UI;
using UnityEngine;
using System;
/// <summary>
/// Read json file
/// </summary>
public class JasonToFilesService : MonoBehaviour
{
    [SerializeField] private Text primerText;
    [SerializeField] private GameObject dialogImage;
    [SerializeField] private Text roolText;
    [SerializeField] private Button button1;
    [SerializeField] private Button button2;
    [SerializeField] private Button button3;
    [SerializeField] private Button button4;

    [SerializeField] private SoundManager soundManager;
    /// <summary>
    /// Index into node for the open dialogue; reset to 0 in CloseDial so the next StartDialoge
    /// begins at the first node.
    /// </summary>
    private int currentNode = 0;

    private Text textAnswer1;
    private Text textAnswer2;
    private Text textAnswer3;
    private Text textAnswer4;
    private Node[] node;

    private bool dialogueEnded = false;
    private DataStorage dialogue;

    private Transform tpPoint;
    private GameObject playerObject;
    private PlayerController playerController;
    /// <summary>
    /// Singleton класса
    /// </summary>
    public static JasonToFilesService singletonDialoge { get; private set; }

    public static event Action<bool> ActionStartDialogue;
    /// <summary>
    /// Считываем json файл и заполняем данные
    /// </summary>
    /// <param name="ta">получаем файл класса</param>
    /// <param name="transformP">Тп игрока при закрытии диалога</param>
    public void StartDialoge(TextAsset ta, Transform transformP)
    {
        // Stored only so CloseDial can move the player to the given transform when the dialogue
        // ends.
        playerObject = GameObject.FindGameObjectWithTag("Player");
        tpPoint = transformP;


        // Raised with true here and with false when the dialogue ends.
        ActionStartDialogue?.Invoke(true);

        dialogImage.SetActive(true);

        dialogue = DataStorage.Load(ta);
        node = dialogue.nodes;


        // Every node must have at least two answers, since answers[0] and answers[1] are read
        // without a length check.
        primerText.text = dialogue.nodes[currentNode].primer;

        textAnswer1.text = node[currentNode].answers[0].text;
        textAnswer2.text = node[currentNode].answers[1].text;
        // Buttons 3 and 4 are hidden first and shown again only when the node has a third or
        // fourth answer.
        button3.gameObject.SetActive(false);
        button4.gameObject.SetActive(false);
        if (node[currentNode].answers.Length > 2)
        {
            button3.gameObject.SetActive(true);
            textAnswer3.text = node[currentNode].answers[2].text;
            if (node[currentNode].answers.Length > 3)
            {
                button4.gameObject.SetActive(true);
                textAnswer4.text = node[currentNode].answers[3].text;
            }
        }
        roolText.text = dialogue.nodes[currentNode].roolText;
    }

    private void Start()
    {
        singletonDialoge = this;
        button1.onClick.AddListener(but1);
        button2.onClick.AddListener(but2);
        button3.onClick.AddListener(but3);
        button4.onClick.AddListener(but4);
        textAnswer1 = button1.GetComponentInChildren<Text>();
        textAnswer2 = button2.GetComponentInChildren<Text>();
        textAnswer3 = button3.GetComponentInChildren<Text>();
        textAnswer4 = button4.GetComponentInChildren<Text>();

        playerController = FindObjectOfType<PlayerController>();
    }

    private void but1()
    {
        AnswerClicked(0);
    }
    private void but2()
    {
        AnswerClicked(1);
    }
    private void but3()
    {
        AnswerClicked(2);
    }
    private void but4()
    {
        AnswerClicked(3);
    }

    private void AnswerClicked(int numberOfButton)
    {
        // The chosen answer's nextNode must be a valid index into node.
        currentNode = node[currentNode].answers[numberOfButton].nextNode;

        // A node with exactly one answer ends the dialogue; its primer is shown and the window
        // closes at once.
        if (node[currentNode].answers.Length == 1)
        {
            dialogueEnded = true;
        }

        primerText.text = node[currentNode].primer;
        if (dialogueEnded)
        {
            ActionStartDialogue?.Invoke(false);
            CloseDial();
            return;
        }
        
        // Buttons 3 and 4 are shown or hidden from the new node's answers, as in StartDialoge.
        if (node[currentNode].answers.Length != 1 & dialogueEnded == false)
        {
            soundManager.PlaySongByIndex(3);
            textAnswer1.text = node[currentNode].answers[0].text;
            textAnswer2.text = node[currentNode].answers[1].text;
            button3.gameObject.SetActive(node[currentNode].answers.Length > 2);
            button4.gameObject.SetActive(node[currentNode].answers.Length > 3);
            if (node[currentNode].answers.Length > 2)
            {
                textAnswer3.text = node[currentNode].answers[2].text;
                if (node[currentNode].answers.Length > 3)
                {
                    textAnswer4.text = node[currentNode].answers[3].text;
                }
            }
        }
    }
    /// <summary>
    /// Закрываем таблицу диалогов и тп игрока на позицию из класса, так же обнуляем ноду
    /// </summary>
    public void CloseDial()
    {
        // Requires StartDialoge to have run first, since tpPoint and playerObject are set only
        // there.
        playerObject.transform.position = tpPoint.transform.position;
        soundManager.PlaySongByIndex(4);
        dialogImage.SetActive(false);
        currentNode = 0;
        dialogueEnded = false;
    }
}
