using UnityEngine;

/// <summary>
/// I can Animate the door open and closed with animations or
/// sliding door asset
/// 
/// </summary>
public class DoorAnimator : MonoBehaviour {

    /// <summary>
    /// These are the animation clips for the door that are played
    /// when the door is closed and opened
    /// </summary>
    public AnimationClip close_anim, open_anim;
    /// <summary>
    /// This is the door mesh that will be rotated, must be a child of this 
    /// object so the transformation relative to this doorframe
    /// will be retained
    /// 
    /// This is the anchor of the door so the animation clips rotation 
    /// tells the whole door how to rotate
    /// </summary>
    public GameObject doorRotator;
    /// <summary>
    /// Starts false, so the first toggleState call opens the door.
    /// </summary>
    private bool isOpen;

    private AudioSource sound;
    private BoxCollider col;
    private Animation animation;
    private Animator animator;
    
    public void Start()
    {
        sound = GetComponent<AudioSource>();
        // col must be present, because open and close use it without a check.
        col = GetComponent<BoxCollider>();
        // Both components are read from doorRotator; open and close prefer the Animation clip and
        // use the Animator only when no Animation is present.
        animation = doorRotator.GetComponent<Animation>();
        animator = doorRotator.GetComponent<Animator>();
    }

    /// <summary>
    /// Toggles the state when triggered by a script 
    /// This opens and closes the door
    /// </summary>
    public void toggleState()
    {
        Debug.Log(doorRotator.name);
        if(isOpen)
        {
            close();
            isOpen = false;
        }
        else
        {
            open();
            isOpen = true;
        }
    }

    /// <summary>
    /// Opens the door, plays the animation, sound, and also
    /// makes the box collider a trigger
    /// </summary>
    public void open()
    {
        if(animation)
        {
            doorRotator.transform.GetComponent<Animation>().Play(open_anim.name);
        }else if(animator)
        {
            // The Animator controller needs a bool parameter named "open".
            animator.SetBool("open",true);
        }

        if (sound)
        {
            sound.Play();
        }
        // While open the collider is a trigger, so it no longer blocks movement through the
        // doorway.
        col.isTrigger = true;
    }

    /// <summary>
    /// Closes the door, plays the animation, sound, and also
    /// makes the box collider solid again
    /// </summary>
    public void close()
    {
        if(animation)
        {
            doorRotator.transform.GetComponent<Animation>().Play(close_anim.name);
        }
        else if(animator)
        {
            animator.SetBool("open", false);
        }

        if (sound)
        {
            sound.Play();
        }

        col.isTrigger = false;
        
    }


}
