using UnityEngine;

public partial class Crosshair : MonoBehaviour
{
    Gun gun;
    void Awake()
    {
        gun = FindObjectOfType<Gun>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       // AimPos is in screen pixels, so this only lines up on a Screen Space Overlay canvas.
       transform.position = gun.AimPos;
    }
}
