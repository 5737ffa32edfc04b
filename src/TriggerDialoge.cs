using UnityEngine;
/// <summary>
/// Начинает диалог из json файла
/// </summary>
public class TriggerDialoge : MonoBehaviour, InteractItem
{
    [SerializeField] private TextAsset dialogeFile;
    [SerializeField] private Transform tpPoint;

    public void UseObject()
    {
        JasonToFilesService.singletonDialoge.StartDialoge(dialogeFile, tpPoint);
    }
}
