/*
 * Flips the Animator's "fadeIn" bool on each call, toggling the fade state.
 */
using UnityEngine;

public class EMUI_Animations : MonoBehaviour 
{

    public void ToggleFadeIn()
    {
        Animator animator = GetComponent<Animator>();
        bool isVisible = (animator.GetBool("fadeIn")) ? false : true;
        animator.SetBool("fadeIn", isVisible);
    }
}
