using UnityEngine;

public class AnimSpeed : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    [SerializeField]
    private float speed = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        // Applied once at start; later changes to speed have no effect.
        animator.speed = speed; 
    }
}
