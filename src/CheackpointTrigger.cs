/*
 * When its UseObject is called and the checkpoint is open with a target set, it moves the objects
 * tagged Player and Pet onto the target. It also centres the main camera on the target and asks
 * the sound manager to play the song at index 0.
 */
using JetBrains.Annotations;
using UnityEngine;

public class CheackpointTrigger : MonoBehaviour, InteractItem

{

    [SerializeField] private SoundManager soundManager;
    [SerializeField] private bool isOpen = true;
    [SerializeField, CanBeNull] private GameObject teleportTo;

    public void UseObject()
    {
        // A closed checkpoint ignores every use.
        if (!isOpen)
        {
            return;
        }
        
        // Without a target, using an open checkpoint does nothing.
        if (teleportTo != null)
        {
            
            // Each of these lookups needs an active object with the matching tag.
            GameObject pet = GameObject.FindGameObjectWithTag("Pet");


            GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");


            GameObject playerObject = GameObject.FindGameObjectWithTag("Player");


            // Player and pet take the target's position; the camera takes its x and y and keeps its
            // own z.
            playerObject.transform.position = teleportTo.transform.position;
            pet.transform.position = teleportTo.transform.position;
            
            camera.transform.position = new Vector3(teleportTo.transform.position.x, teleportTo.transform.position.y, camera.transform.position.z);

            soundManager.PlaySongByIndex(0);
        
        }
    }


}
