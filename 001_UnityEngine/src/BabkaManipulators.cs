/*
 * Every 0.08 s, after the first 0.1 s, this casts four probe rays from GO_Transform against
 * _LayerMask and draws them as debug lines. All four rays share a yaw of _Int * angleStep plus
 * fixed offsets and tilts. _Int goes up by one per cast and wraps to 0 at _IntMax, so the probes
 * sweep around the body. Only the first ray's hit point is passed on, to DistCheck, which
 * re-places the leg targets in Points. Points, PointsDist and PointsDefault are indexed alongside
 * PointsStart and need at least as many entries.
 */
using UnityEngine;


public class BabkaManipulators : MonoBehaviour
{
    public float _Timer = 0.1f;
    public int _IntMax = 15;
    public float angleStep = 8f;

    RaycastHit hitRay;
    RaycastHit hitRay2;
    RaycastHit hitRay3;
    RaycastHit hitRay4;
    public LayerMask _LayerMask;
    public Transform GO_Transform;
    public int _Int;
    public float dist = 8;
    public Transform[] PointsStart;
    public Transform[] Points;
    public float[] PointsDist;
    public Transform[] PointsDefault;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            RaycastFunc();
            _Timer = 0.08f;
        }
        
    }
    
    public void RaycastFunc()
    {
        Vector3 defaultVector = GO_Transform.forward;
        // Sweep yaw: with angleStep 8 and _Int 5 this is 40°, and with the default _IntMax of 15
        // it ranges from 0 to 112°.
        float angTmp = _Int * angleStep;
        Vector3 rotateVect = Quaternion.Euler(0, angTmp, 0) * defaultVector;
        Debug.DrawRay(GO_Transform.position, rotateVect * dist, Color.blue);
        if (Physics.Raycast(GO_Transform.position, rotateVect, out hitRay, dist, _LayerMask))
        {
            Debug.DrawLine(GO_Transform.position, hitRay.point, Color.red);
        }

        Vector3 rotateVect2 = Quaternion.Euler(30, angTmp+90, 0) * defaultVector;
        Debug.DrawRay(GO_Transform.position, rotateVect2 * dist, Color.blue);
        if (Physics.Raycast(GO_Transform.position, rotateVect2, out hitRay2, dist, _LayerMask))
        {
            Debug.DrawLine(GO_Transform.position, hitRay2.point, Color.red);
        }

        Vector3 rotateVect3 = Quaternion.Euler(60, angTmp + 220, 0) * defaultVector;
        Debug.DrawRay(GO_Transform.position, rotateVect3 * dist, Color.blue);
        if (Physics.Raycast(GO_Transform.position, rotateVect3, out hitRay3, dist, _LayerMask))
        {
            Debug.DrawLine(GO_Transform.position, hitRay3.point, Color.red);
        }

        Vector3 rotateVect4 = Quaternion.Euler(-30, angTmp + 280, 0) * defaultVector;
        Debug.DrawRay(GO_Transform.position, rotateVect4 * dist, Color.blue);
        if (Physics.Raycast(GO_Transform.position, rotateVect4, out hitRay4, dist, _LayerMask))
        {
            Debug.DrawLine(GO_Transform.position, hitRay4.point, Color.red);
        }
        
        DistCheck(_Int, hitRay.point);
        _Int++;
        if (_Int >= _IntMax)
        {
            _Int = 0;
        }
    }

    public void DistCheck(int _Int, Vector3 _Point)
    {
        for (int i = 0; i < PointsStart.Length; i++)
        {
            // A target is moved only when it is 3 or more units from the body or its last measured
            // distance was 1 or less. Otherwise it stays where it was until a later cast.
            if (Vector3.Distance(Points[i].position, GO_Transform.position) >= 3f || PointsDist[i] <= 1)
            {
                PointsDist[i] = Vector3.Distance(PointsStart[i].position, _Point);
                // A hit within 2 units of the leg's start becomes the new target (1.8 away snaps
                // to it), while one farther away, e.g. 2.4, sends the target back to its default
                // pose.
                if (PointsDist[i] <= 2)
                {                  
                    Points[i].position = _Point;
                }
                else
                {
                    Points[i].position = PointsDefault[i].position;
                }

            }
        }

    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(Points[0].position, 0.1f);
    }
}
