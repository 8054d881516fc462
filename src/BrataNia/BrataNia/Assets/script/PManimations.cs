using UnityEngine;

public class PManimations : MonoBehaviour
{
    // Store a reference to the Animator component
    private Animator anim;

    // Store a reference to each animation parameter
    private int Hover;
    private int Die;
    private int FlyingFWD;
    private int FlyingAttack;

    /// <summary>
    /// The Animator must be on this object by the time Start runs.
    /// </summary>
    void Start()
    {
        // Cache the Animator component
        anim = GetComponent<Animator>();

        // Cache the animation parameters
        Hover = Animator.StringToHash("Hover");
        Die = Animator.StringToHash("Die");
        FlyingFWD = Animator.StringToHash("FlyingFWD");
        FlyingAttack =Animator.StringToHash("FlyingAttack");
    }

    void Update()
    {
        // W wins over a click: clicking while holding W never sets the attack trigger.
        if (Input.GetKey(KeyCode.W))
        {
            // Set the Hover parameter to false to disable the idling animation
            anim.SetBool(Hover, false);
            anim.SetBool(FlyingFWD, true);
        }
        else if(Input.GetMouseButtonDown(0))
        {
            anim.SetBool(Hover, false);
            anim.SetBool(FlyingFWD, false);
            // Only the mouse button sets this; firing with F leaves it alone.
            anim.SetTrigger(FlyingAttack);
        }
        else
        {
            // Set the Hover parameter to true to enable the hovering animation
            anim.SetBool(Hover, true);
            anim.SetBool(FlyingFWD, false);
        }
    }
}
