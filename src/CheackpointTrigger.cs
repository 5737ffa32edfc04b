using JetBrains.Annotations;
using UnityEngine;

public class CheackpointTrigger : MonoBehaviour, InteractItem

{

    [SerializeField] private SoundManager soundManager;
    [SerializeField] private bool isOpen = true;
    [SerializeField, CanBeNull] private GameObject teleportTo;

    public void UseObject()
    {
        // A closed checkpoint, or one with no target, does nothing and plays no sound.
        if (!isOpen)
        {
            return;
        }
        
        if (teleportTo != null)
        {
            
            GameObject pet = GameObject.FindGameObjectWithTag("Pet");


            GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");


            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");


            // Player, pet and camera all take the target's full position, z included.
            playerObject.transform.position = teleportTo.transform.position;
            pet.transform.position = teleportTo.transform.position;
            
            camera.transform.position = teleportTo.transform.position;

            soundManager.PlaySongByIndex(0);
        
        }
    }


}
