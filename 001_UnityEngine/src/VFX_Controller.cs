/*
 * Spawns one ice-smoke particle object at Start and reuses it: Play_IceSmoke moves it to the given
 * point and replays it, so it needs Start to have run first.
 */
using UnityEngine;

public class VFX_Controller : MonoBehaviour
{
    [Header(" Префаб частиц при дамаге сосулек  ____________________________________________________________")]
    public GameObject IceSmoke_Prefab;
    public GameObject IceSmokeGO;
    public ParticleSystem IceSmokePart;

    private void Start()
    {
        Spawn_IceSmoke();
    }

    public void Spawn_IceSmoke()//IceSmoke
    {
        IceSmokeGO = Instantiate(IceSmoke_Prefab, this.transform.position, this.transform.rotation);
        IceSmokePart = IceSmokeGO.GetComponent<ParticleSystem>();
    }
    public void Play_IceSmoke(Vector3 Trans)
    {
        IceSmokeGO.transform.position = Trans;
        IceSmokePart.Play();
    }
}
