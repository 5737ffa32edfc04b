using UnityEngine;

/// <summary>
/// случайные список диалогов персонажа
/// </summary>
[CreateAssetMenu(fileName = "ControllerSettings", menuName = "TalkList")]

public class ListTalk : ScriptableObject
{
    [SerializeField] private string[] ansver;

    /// <summary>
    /// Range's upper bound is exclusive and it starts at 1, so element 0 is never returned; the
    /// array needs at least two entries.
    /// </summary>
    public string Ansver  => ansver[Random.Range(1, ansver.Length)];

}
