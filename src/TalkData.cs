using UnityEngine;


[CreateAssetMenu(fileName = "ControllerSettings", menuName = "TalkController")]

public class TalkData : ScriptableObject
{
    /// <summary>
    /// хранит диалоги для объекта отдатобъект 
    /// </summary>
    [SerializeField] private string preformObject;
    /// <summary>
    /// The notes above this field describe only preformObject.
    /// </summary>
    [SerializeField] private string noObject;
    public string PreformObject => preformObject;

    public string NoObject => noObject;

}
