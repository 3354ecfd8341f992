/*
 * Each frame, converts the point hit by the muzzle's forward ray into a screen position that
 * Crosshair reads. While Fire1 is held and the cooldown has passed, it plays a shot sound, spawns
 * a Bullet and hands it a target. Awake looks up scene objects named Muzzle, Main Camera and
 * Audios by name, so those must exist.
 */
using UnityEngine;

public partial class Gun : MonoBehaviour
{

    public float fireRate = .1f;
    public GameObject Bullet;
    public ParticleSystem Muzzle_Flash;
    public Vector3 AimPos;
    Transform muzzle;
    Camera cam;
    Audios audios;
    float timeToFire;

    void Awake()
    {
        muzzle = GameObject.Find("Muzzle").GetComponent<Transform>();
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        audios = GameObject.Find("Audios").GetComponent<Audios>();
    }

    // Update is called once per frame
    void Update()
    {
        AimPosition();

        // The timer accumulates frame time, and a shot is allowed once it exceeds fireRate; with
        // 0.1 this gives roughly ten shots per second, whatever the frame rate.
        timeToFire += Time.deltaTime;
        if (timeToFire > fireRate && Input.GetButton("Fire1"))
        {
            audios.PlayShot();
            timeToFire = 0f;
            FireGun();
        }
    }
    void AimPosition()
    {
        RaycastHit hit;
        // This aim ray has no length limit, but FireGun only checks 100 units. A surface 150 units
        // away therefore shows the crosshair on it, while the bullet is sent toward the 500-unit
        // point.
        if(Physics.Raycast(new Ray(muzzle.position,transform.forward),out hit, Mathf.Infinity))
        {
            AimPos = cam.WorldToScreenPoint(hit.point);
        }
        else
        {
            AimPos = cam.WorldToScreenPoint(muzzle.position + transform.forward * 500f);
        }
        
    }
    void FireGun()
    {
        Debug.DrawRay(muzzle.position,transform.forward * 100f,Color.red,fireRate);
        // The target and hitBoo are set in the same frame, after spawning, so Bullet has them
        // before its first Update moves it.
        Bullet bullet = Instantiate(this.Bullet,muzzle.position,Quaternion.identity).GetComponent<Bullet>();
        Ray ray = new Ray(muzzle.position,transform.forward);
        Muzzle_Flash.Play();
        RaycastHit hit;
        if(Physics.Raycast(ray,out hit,100f)) 
        {
           bullet.hitBoo = true;
           bullet.target = hit.point;
        }
        else
        {
            bullet.target = muzzle.position + transform.forward * 500f;
            bullet.hitBoo = false;
        }
        
    }
}
