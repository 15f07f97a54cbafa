/*
 * Drives four legs, each with a foot target Points[i] found by a forward raycast from
 * PointsStart[i], and a bone BoneLeg[i] that follows that target. Start detaches the targets and
 * bones from their parents, so they stay put in world space while the body moves on. Every 0.08 s
 * RaycastFunc re-aims only the targets that have fallen predel or more behind their start points.
 * Each frame a bone whose target is that far behind is raised, and then every bone is eased toward
 * its target. The fixed indices 0 to 3 need every array to have at least four entries.
 */
using UnityEngine;


public class BabkaManipulators2 : MonoBehaviour
{
    public float _Timer = 0.1f;
    public float dist = 8;
    public float predel = 5;
    RaycastHit hitRay;
    RaycastHit hitRay1;
    RaycastHit hitRay2;
    RaycastHit hitRay3;
    public Transform[] PointsStart;
    public Transform[] Points;
    public Transform[] PointsDefault;
    public Transform[] BoneLeg;
    public LayerMask _LayerMask;
    public Vector3 VectorCash;

    public Transform GO_Transform;

    void Update()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            RaycastFunc();
            _Timer = 0.08f;
        }
        // While the target is predel or more away, the bone rises by 60 units per second, about 1
        // unit per frame at 60 fps. This lift is added before the lerp below pulls the bone toward
        // the target.
        if (Vector3.Distance(Points[0].position, PointsStart[0].position) >= predel)
        {
            VectorCash = BoneLeg[0].position;
            VectorCash.y += Time.deltaTime * 60;
            BoneLeg[0].position = VectorCash;
        }
        if (Vector3.Distance(Points[1].position, PointsStart[1].position) >= predel)
        {
            VectorCash = BoneLeg[1].position;
            VectorCash.y += Time.deltaTime * 60;
            BoneLeg[1].position = VectorCash;
        }
        if (Vector3.Distance(Points[2].position, PointsStart[2].position) >= predel)
        {
            VectorCash = BoneLeg[2].position;
            VectorCash.y += Time.deltaTime * 60;
            BoneLeg[2].position = VectorCash;
        }
        if (Vector3.Distance(Points[3].position, PointsStart[3].position) >= predel)
        {
            VectorCash = BoneLeg[3].position;
            VectorCash.y += Time.deltaTime * 60;
            BoneLeg[3].position = VectorCash;
        }

        // The lerp factor deltaTime * 42 is about 0.7 at 60 fps, so the bone covers about 70% of
        // the remaining gap each frame. Below 42 fps the factor passes 1, Lerp clamps it, and the
        // bone lands straight on the target.
        BoneLeg[0].position = Vector3.Lerp(BoneLeg[0].position, Points[0].position, Time.deltaTime * 42);
        BoneLeg[1].position = Vector3.Lerp(BoneLeg[1].position, Points[1].position, Time.deltaTime * 42);
        BoneLeg[2].position = Vector3.Lerp(BoneLeg[2].position, Points[2].position, Time.deltaTime * 42);
        BoneLeg[3].position = Vector3.Lerp(BoneLeg[3].position, Points[3].position, Time.deltaTime * 42);
    }

    private void Start()
    {
        // Without a parent, moving the body no longer drags the targets and bones along. Their
        // distance to the still-attached PointsStart then grows until it reaches predel and a new
        // step is triggered.
        Points[0].parent = null;
        Points[1].parent = null;
        Points[2].parent = null;
        Points[3].parent = null;
        BoneLeg[0].parent = null;
        BoneLeg[1].parent = null;
        BoneLeg[2].parent = null;
        BoneLeg[3].parent = null;
    }
    public void RaycastFunc()
    {
            if (Vector3.Distance(Points[0].position, PointsStart[0].position) >= predel)
            {
                // A leg only steps once its target is predel or more from its start. The ray runs
                // along that start's local forward, up to dist units.
                if (Physics.Raycast(PointsStart[0].position, PointsStart[0].TransformDirection(Vector3.forward) * dist, out hitRay, dist, _LayerMask))
                {
                    Debug.DrawLine(PointsStart[0].position, hitRay.point, Color.red);
                    Points[0].position = hitRay.point;
                }
                else
                {
                    // On a miss the target falls back to the default pose instead of keeping its
                    // old spot.
                    Points[0].position = PointsDefault[0].position;
                }
            }

            if (Vector3.Distance(Points[1].position, PointsStart[1].position) >= predel)
            {
                if (Physics.Raycast(PointsStart[1].position, PointsStart[1].TransformDirection(Vector3.forward) * dist, out hitRay1, dist, _LayerMask))
                {
                    Debug.DrawLine(PointsStart[1].position, hitRay1.point, Color.red);
                    Points[1].position = hitRay1.point;
                }
                else
                {
                    Points[1].position = PointsDefault[1].position;
                }
            }

            if (Vector3.Distance(Points[2].position, PointsStart[2].position) >= predel)
            {
                if (Physics.Raycast(PointsStart[2].position, PointsStart[2].TransformDirection(Vector3.forward) * dist, out hitRay2, dist, _LayerMask))
                {
                    Debug.DrawLine(PointsStart[2].position, hitRay2.point, Color.red);
                    Points[2].position = hitRay2.point;
                }
                else
                {
                    Points[2].position = PointsDefault[2].position;
                }
            }
            if (Vector3.Distance(Points[3].position, PointsStart[3].position) >= predel)
            {
                if (Physics.Raycast(PointsStart[3].position, PointsStart[3].TransformDirection(Vector3.forward) * dist, out hitRay3, dist, _LayerMask))
                {
                    Debug.DrawLine(PointsStart[3].position, hitRay3.point, Color.red);
                    Points[3].position = hitRay3.point;
                }
                else
                {
                    Points[3].position = PointsDefault[3].position;
                }
            }

    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(Points[0].position, 0.1f);
        Gizmos.DrawSphere(Points[1].position, 0.1f);
        Gizmos.DrawSphere(Points[2].position, 0.1f);
        Gizmos.DrawSphere(Points[3].position, 0.1f);
    }
}
