/*
 * Asset holding the two texts OtdatObject shows: one when the needed item is handed over and one
 * when it is missing.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "ControllerSettings", menuName = "TalkController")]

public class TalkData : ScriptableObject
{
    /// <summary>
    /// хранит диалоги для объекта отдатобъект 
    /// </summary>
    [SerializeField] private string preformObject;
    [SerializeField] private string noObject;
    public string PreformObject => preformObject;

    public string NoObject => noObject;

}
