/*
 * Moves a spawned projectile in a straight line toward a world point that Gun assigns right after
 * instantiating it, and removes it either when it reaches that point or when its lifetime runs
 * out.
 */
using UnityEngine;

public partial class Bullet : MonoBehaviour
{
    public float bulletSpeed = 50f;
    public float timeToDie = 2f;
    public Vector3 target;
    public bool hitBoo;
    Vector3 StartPos;
    Gun gun;
    void Awake()
    {
        gun = GameObject.Find("Player").GetComponentInChildren<Gun>();
    }
    // Start is called before the first frame update
    void Start()
    {
        StartPos = transform.position;
        // The delayed destroy caps the lifetime at timeToDie seconds; at 50 units per second for 2
        // seconds it covers at most 100 units, so a 500-unit miss target is never reached and this
        // timer removes it.
        Destroy(gameObject, timeToDie);
    }
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, (Time.deltaTime * bulletSpeed));
        // Only bullets aimed at empty space are destroyed on arrival; a bullet whose target came
        // from a hit stays at the hit point until the timer fires.
        if(!hitBoo && Vector3.Distance(transform.position, target) < 0.1f)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        RaycastHit hit;
        Vector3 Direction = target - StartPos;
        Ray FireRay = new Ray(StartPos,Direction);
        if(Physics.Raycast(FireRay,out hit, Mathf.Infinity)) 
        {
           if(hitBoo)
           {
                
           }
        }
    }
}
