using UnityEngine;

/// <summary>
/// случайные список диалогов персонажа
/// </summary>
[CreateAssetMenu(fileName = "ControllerSettings", menuName = "TalkList")]

public class ListTalk : ScriptableObject
{
    [SerializeField] private string[] ansver;

    /// <summary>
    /// Range's upper bound is exclusive, so any line of the list can be returned.
    /// </summary>
    public string Ansver  => ansver[Random.Range(0, ansver.Length)];

}
