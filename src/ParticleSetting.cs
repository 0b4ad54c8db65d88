/*
 * Offsets and optionally rotates a spawned effect at Start, fades any attached Light each frame,
 * and after LifeTime seconds spawns the optional SpawnEnd object at its pose and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public partial class ParticleSetting : MonoBehaviour
{
    public float LightIntensityMult;
    public float LifeTime;
    public Vector3 PositionOffset;
    public bool RandomRotation;
    public GameObject SpawnEnd;
    private float timetemp;
    public ParticleSetting() {
        LightIntensityMult = -0.5f;
        LifeTime = 1;
    }
    public virtual void Start()
    {
        // Start time; with the default LifeTime of 1, Update ends the effect one second later.
        timetemp = Time.time;
        gameObject.transform.position = gameObject.transform.position + PositionOffset;
        if (RandomRotation)
        {
            // Sets x, y and z each from a separate Random.rotation, keeping the current w.
            Quaternion rotation = gameObject.transform.rotation;
            rotation.x = Random.rotation.x;
            gameObject.transform.rotation = rotation;
            rotation = gameObject.transform.rotation;
            rotation.y = Random.rotation.y;
            gameObject.transform.rotation = rotation;
            rotation = gameObject.transform.rotation;
            rotation.z = Random.rotation.z;
            gameObject.transform.rotation = rotation;
        }
    }
    public virtual void Update()
    {
        if (Time.time > timetemp + LifeTime)
        {
            if (SpawnEnd)
            {
                Instantiate(SpawnEnd, this.transform.position, this.transform.rotation);
            } //Instantiate Object
            Destroy(this.gameObject);
        } //destroy  gameobject
        // The default -0.5 takes intensity from 1 to 0.5 after one second.
        if (this.gameObject.GetComponent<Light>()) GetComponent<Light>().intensity = GetComponent<Light>().intensity + LightIntensityMult * Time.deltaTime; // decrease intensity in time
    }
    public virtual void Main()
    {
    }
}
