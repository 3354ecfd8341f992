/*
 * Each frame, reads the vertical and horizontal input axes. It moves the CharacterController
 * forward or backward at fixed speeds and turns the object around its up axis. It feeds the
 * vertical input to the animator, starts a walking sound when movement begins, and stops both
 * walking sounds when input returns to zero.
 */
using UnityEngine;

public partial class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Every moving frame overwrites this with one of the two speeds below.
    /// </summary>
    public float moveSpeed = 1200f;
    public float TurnSpeed = 50f;
    public float moveForwardSpeed = 5f;
    /// <summary>
    /// This is negative so that multiplying it by transform.forward moves the player backward at 2
    /// units per second.
    /// </summary>
    public float moveBackwardSpeed = -2f;
    CharacterController cc;
    Animator anim;
    Audios audios;
    bool WalkSoundPlay;

    void Awake()
    {
        cc = FindObjectOfType<CharacterController>();
        anim = GetComponentInChildren<Animator>();
        audios = FindObjectOfType<Audios>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float turn = Input.GetAxis("Horizontal");
        float move = Input.GetAxis("Vertical");

        if (move != 0)

        {
            // The flag makes Play run once per stretch of movement. If move changes sign without a
            // zero frame in between, the first sound keeps playing.
            if (WalkSoundPlay == false)
            {
                WalkSoundPlay = true;
                if (move > 0)
                {
                    audios.WalkS.Play();
                }
                else if (move < 0)
                {
                    audios.BWalkS.Play();
                }
            }

            if (move > 0)
                moveSpeed = moveForwardSpeed;
            else
                moveSpeed = moveBackwardSpeed;

            cc.SimpleMove(transform.forward * moveSpeed);
        }
        else
        {
            WalkSoundPlay = false;
            // SimpleMove also applies gravity, so calling it with zero keeps the controller
            // grounded while idle.
            cc.SimpleMove(Vector3.zero);
            audios.WalkS.Stop();
            audios.BWalkS.Stop();
        }

        anim.SetFloat("Speed", move);
        // At full input (turn = 1) and TurnSpeed 50, the player rotates 50 degrees per second.
        transform.Rotate(Vector3.up, turn * Time.deltaTime * TurnSpeed);
    }
}
