using UnityEngine;

public partial class Audios : MonoBehaviour
{
    public AudioSource Fire, WalkS, BWalkS;
    public AudioClip FS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Plays the shot clip as a one-shot, so rapid shots overlap instead of cutting each other off.
    /// </summary>
    public void PlayShot()
    {
        Fire.PlayOneShot(FS);
    }
}
