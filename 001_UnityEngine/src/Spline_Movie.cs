using UnityEngine;

/// <summary>
/// Moves xform through the waypoints in order, steering with a smoothed heading rather than
/// snapping to each point.
/// </summary>
public class Spline_Movie : MonoBehaviour
{
    public bool Mov = true;
    public bool UseRigidbody;

    public Transform[] waypoints;   //your array of waypoints

    public float waypointRadius = 1.5f; //radius where object changes target.
    public float damping = 0.1f; //set how sharp you want the turns. Higher = sharper
    public float speed = 2; //our speed.
    public bool faceHeading = true; //make your object look at its target.
    public bool loop;
    

    private Vector3 targetHeading;

    private Vector3 currentHeading;
    private int targetwaypoint;

    public Transform xform;
    private bool useRigidbody;
    private Rigidbody rigidmember;
    private Vector3 LerpRotat;

    public Transform[] Wheel;
    public Vector3[] WheelSpeed;
    public GameObject[] FX_On;

    // We'll set up our gameobject when the game launches.
    void Start()
    {
        if (Mov)
        {
            // The look target starts at the object's own position and eases toward the heading
            // later.
            LerpRotat = xform.position;
            currentHeading = xform.forward;
            // If we haven't set any waypoints then let's let the user know and then die.
            if (waypoints.Length == 0)
            {
                Debug.Log("No waypoints on " + name);
                this.enabled = false;
            }

            //Set our initial destination to the first waypoint set within the array.
            targetwaypoint = 0;

            if (UseRigidbody)
            {
                this.useRigidbody = true;
                this.rigidmember = ((GameObject)xform.gameObject).GetComponent<Rigidbody>();
            }
            else { useRigidbody = false; }

            this.useRigidbody = false;
        }

        // The effect objects are switched on whether or not movement is enabled.
        foreach (GameObject gu in FX_On)
        {
            gu.SetActive(true);
        }
    }

    void FixedUpdate()
    {
        if (Mov)
        {
            //Get the Vector from our position towards our target.
            targetHeading = waypoints[targetwaypoint].position - this.xform.position;

            //And smooth out our turns...
            currentHeading = Vector3.Lerp(currentHeading, targetHeading, (damping * Time.deltaTime));
        }
    }

    void Update()
    {
        if (Wheel != null)
        {
            for (int i = 0; i < Wheel.Length; i++)
            {

                // WheelSpeed is degrees per hundredth of a second, so 1 gives 100 degrees per
                // second; it needs at least as many entries as Wheel.
                Wheel[i].localEulerAngles = Wheel[i].localEulerAngles + WheelSpeed[i] * Time.deltaTime * 100;
            }
        }

        if (Mov)
        {
            //Then give speed by working out this turn towards the towards our target.
            if (this.useRigidbody)
                this.rigidmember.velocity = currentHeading * speed;
            else
                this.xform.position = xform.position + (currentHeading * Time.deltaTime * speed);

            //Rotate to face the target we are moving towards
            if (faceHeading)
            {
                // The look point trails the heading at a rate of 3 per second, which softens the
                // turns.
                LerpRotat = Vector3.Lerp(LerpRotat, xform.position + currentHeading, Time.deltaTime * 3);
                xform.LookAt(LerpRotat);
            }

            //Find out the distance to our target;
            float distance = Vector3.Distance(this.xform.position, waypoints[targetwaypoint].position);

            //If we are within the radius stated in our script then set our target to the next item in the waypoint array..
            if (distance <= waypointRadius)
            {
                this.targetwaypoint++;

                //If the target is beyond the array then repeat the sequence again.
                if (targetwaypoint >= waypoints.Length)
                {
                    this.targetwaypoint = 0;

                    // Without looping, the index resets to 0 and the script disables itself after
                    // reaching the last point.
                    if (!loop)
                        this.enabled = false;
                }
            }
        }
        
    }
    void OnDrawGizmos()
    {
        // These draw the lines inbetween points in the editor so you can see the path easier. 
        Gizmos.color = Color.grey;

        // Lines join consecutive waypoints only; the path is not drawn as a closed loop.
        for (int i = 0; i < waypoints.Length; i++)
        {
            //draw gizmo
            Vector3 tempPos = waypoints[i].position;
            if (i > 0)
            {
                Gizmos.DrawLine(waypoints[i - 1].position, tempPos);
            }
        }
    }
}
