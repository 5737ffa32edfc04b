/*
 * Passes a named bool parameter on to the Animator set in the inspector, which Screen later reads
 * back as "running".
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    [SerializeField] private Animator animator;

    public void AnimatorPlayer(string nameParameter, bool value)
    {
        animator.SetBool(nameParameter, value);
    }
}
