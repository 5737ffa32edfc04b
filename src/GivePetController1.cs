/*
 * Shows the pet at the given index and renames it; an index outside the serialized array throws.
 */
using UnityEngine;

/// <summary>
/// Открывает питомцев
/// </summary>
public class GivePetController1 : MonoBehaviour
{
    [SerializeField] private GameObject[] pets;

    public void OpenPet(int idPet, string namePet)
    {
        pets[idPet].SetActive(true);
        pets[idPet].name = namePet;
    }
}
