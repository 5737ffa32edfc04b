using UnityEngine;

/// <summary>
/// Проигрывает звуки по номеру: 0 телепорт, 2 предмет и печать текста, 3 ответ, 4 закрытие диалога
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField] private AudioClip[] clips;
    [SerializeField] private AudioSource audioSource;

    public void PlaySongByIndex(int index)
    {
        audioSource.PlayOneShot(clips[index]);
    }
}
