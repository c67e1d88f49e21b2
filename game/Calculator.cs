/*
 * Tracks one vehicle's progress around a circuit of checkpoint transforms and its lap times, and
 * puts a stopped or stuck vehicle back at the last checkpoint it reached. Awake builds the
 * waypoint list from the children of the Checkpoints object, with the Depart object added as the
 * last entry. Once setStartCourse turns racing on, Update moves currentWaypoint forward whenever
 * the vehicle comes close enough, stores a lap time when the index wraps, and refreshes the
 * recovery pose that manageTempsArret and OnCollisionEnter teleport to. For the player,
 * ManagerCheckpoints recolors the gizmos and switches the beams on the target checkpoint, and the
 * string helpers format total, lap and lap-difference times.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Calculator : MonoBehaviour
{
    public Transform[] waypoints;
    public int currentWaypoint;
    public int nbTours;
    public bool startCourse;
    public bool startTemps;
    public float timeStartCourse;
    public float timeStartTour;
    public float[] temps;
    public bool stopCourse;
    public bool isPlayer;
    public int kmh;
    public Vector3 positionRetour;
    public Vector3 lookAtRetour;
    public bool isCollisionTerrain;
    public bool isTempsArret;
    public float chronoTempsArret;

    public Calculator()
    {
        // nbTours is the lap in progress, so temps[nbTours - 1] is the slot that receives the time
        // of the lap now being driven.
        nbTours = 1;
    }

    public virtual void Awake()
    {
        int index = 0;
        int count = 0;
        GameObject checkpoints = GameObject.Find("Checkpoints");
        // GetComponentInChildren checks the object itself first, so this is the Checkpoints
        // transform, and its direct children are enumerated below.
        Transform checkpointsTransform = (Transform)checkpoints.GetComponentInChildren(typeof(Transform));
        foreach (Transform child in checkpointsTransform)
        {
            count++;
        }
        // The first pass only counts, so the array gets one extra slot: 5 checkpoints give length
        // 6, with indices 0 to 4 for the checkpoints and 5 for the start.
        waypoints = new Transform[count + 1];
        foreach (Transform child in checkpointsTransform)
        {
            waypoints[index] = child;
            index++;
        }
        // Because the start line is the last waypoint, a lap completes when the vehicle reaches
        // it.
        waypoints[index] = GameObject.Find("Depart").transform;
    }

    public virtual void Start()
    {
        // Holds ten lap times, indexed by nbTours - 1 in Update.
        temps = new float[10];
        // Until a checkpoint is reached, the recovery pose is the spawn position, facing the first
        // checkpoint.
        setPositionRetour(transform.position, waypoints[0].position);
        if (isPlayer)
        {
            ManagerCheckpoints();
        }
    }

    public virtual void Update()
    {
        int distanceMin = 0;
        if (startCourse)
        {
            if (!startTemps)
            {
                // The first racing frame latches the race and lap start times, and startTemps also
                // lets formatTemps show real values.
                timeStartCourse = Time.time;
                timeStartTour = Time.time;
                startTemps = true;
            }
            // The start line counts as reached within 30 units, and the other checkpoints within
            // 40.
            if (currentWaypoint == waypoints.Length - 1)
            {
                distanceMin = 30;
            }
            else
            {
                distanceMin = 40;
            }
            // The distance is truncated to an int first, so 39.9 becomes 39 and counts as reached
            // at the 40 threshold.
            if (getMagnitudeToWaypoint() < distanceMin)
            {
                currentWaypoint++;
                // With 6 waypoints, reaching index 5 (Depart) makes the index 6, which stores lap
                // 1's time in temps[0], restarts the lap clock, resets the index to 0 and sets
                // nbTours to 2.
                if (currentWaypoint >= waypoints.Length)
                {
                    temps[nbTours - 1] = getTemps();
                    timeStartTour = Time.time;
                    currentWaypoint = 0;
                    nbTours++;
                }
                // The waypoint just reached becomes the recovery point, facing the next one.
                setPositionRetour(waypoints[(currentWaypoint + waypoints.Length - 1) % waypoints.Length].position, waypoints[currentWaypoint].position);
                if (isPlayer)
                {
                    ManagerCheckpoints();
                }
            }
            // This runs before kmh is refreshed, so the stop check uses the previous frame's
            // speed.
            manageTempsArret();
            // Converts velocity from metres per second to km/h and truncates it; the value 5 is
            // the "stopped" threshold in both recovery paths.
            kmh = (int)(((Rigidbody)GetComponent(typeof(Rigidbody))).velocity.magnitude * 3.6f);
        }
        // Draws the debug line to the target even before the race starts.
        Debug.DrawLine(transform.position, waypoints[currentWaypoint].position, Color.yellow);
    }

    /// <summary>
    /// Sets every waypoint gizmo to red and switches off every checkpoint's beams, then marks the
    /// current target green and switches its beams on.
    /// </summary>
    public virtual void ManagerCheckpoints()
    {
        GameObject gameObject = null;
        for (int i = 0; i < waypoints.Length; i++)
        {
            ((DrawWaypointGizmos)waypoints[i].GetComponent(typeof(DrawWaypointGizmos))).color = Color.red;
            // The last entry is the start line, which is never looked up for a ReferenceObject
            // here.
            if (i != waypoints.Length - 1)
            {
                gameObject = ((ReferenceObject)waypoints[i].GetComponent(typeof(ReferenceObject))).objet;
                ((ManagerRayons)gameObject.GetComponent(typeof(ManagerRayons))).rayons.active = false;
            }
        }
        ((DrawWaypointGizmos)waypoints[currentWaypoint].GetComponent(typeof(DrawWaypointGizmos))).color = Color.green;
        if (currentWaypoint != waypoints.Length - 1)
        {
            gameObject = ((ReferenceObject)waypoints[currentWaypoint].GetComponent(typeof(ReferenceObject))).objet;
            ((ManagerRayons)gameObject.GetComponent(typeof(ManagerRayons))).rayons.active = true;
        }
    }

    /// <summary>
    /// Unity runs this as a coroutine: on hitting Terrain it waits 3 seconds and teleports to the
    /// recovery pose only if the vehicle is still below 5 km/h.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.tag == "Terrain")
        {
            // While this flag is set, manageTempsArret does not start its own stop timer, so the
            // two recoveries do not overlap.
            isCollisionTerrain = true;
            yield return new WaitForSeconds(3f);
            if (kmh < 5)
            {
                Vector3 lookatsave = lookAtRetour;
                transform.position = positionRetour;
                transform.LookAt(lookatsave);
            }
            isCollisionTerrain = false;
        }
    }

    /// <summary>
    /// Starts a 3-second timer the first frame the speed falls below 5 km/h. When the timer runs
    /// out, the vehicle is reset if it is still slow, and the flag is cleared either way. For
    /// example, stopping at t = 10 leads to a teleport on the first frame after t = 13 if kmh is
    /// still under 5.
    /// </summary>
    public virtual void manageTempsArret()
    {
        if (kmh < 5 && !isTempsArret && !isCollisionTerrain)
        {
            isTempsArret = true;
            chronoTempsArret = Time.time;
        }
        if (isTempsArret && chronoTempsArret + 3f < Time.time)
        {
            if (kmh < 5)
            {
                Vector3 lookatsave = lookAtRetour;
                transform.position = positionRetour;
                transform.LookAt(lookatsave);
            }
            isTempsArret = false;
        }
    }

    public virtual Transform getCurrentNode()
    {
        return waypoints[currentWaypoint];
    }

    public virtual float getTemps()
    {
        // Returns the time elapsed in the current lap, measured from the last lap start or the
        // race start.
        return Time.time - timeStartTour;
    }

    /// <summary>
    /// Produces minutes and then seconds with two decimals, so 125.5 gives minutes 2 and seconds
    /// 5.5, which formats as "02.05.50". Hours are dropped by the % 3600.
    /// </summary>
    public virtual string formatTemps(float temps)
    {
        string result = string.Empty;
        // Zero, or a call before the race starts, shows the placeholder.
        if (!startTemps || temps == 0)
        {
            result = "--.--.--";
        }
        else
        {
            int minutes = (int)(temps % 3600 / 60);
            float seconds = temps % 60;
            if (minutes < 10)
            {
                result = result + ("0" + minutes);
            }
            else
            {
                result = result + minutes;
            }
            result = result + ("." + seconds.ToString("00.00"));
        }
        return result;
    }

    public virtual string getTempsToString()
    {
        return formatTemps(Time.time - timeStartCourse);
    }

    public virtual string getTourDifferenceToString()
    {
        string result = string.Empty;
        // Needs two completed laps: with nbTours = 3 it compares temps[1] with temps[0].
        if (nbTours > 2)
        {
            float difference = temps[nbTours - 2] - temps[nbTours - 3];
            // A faster lap gives a negative value, shown in green as e.g. "-01.50"; a slower one
            // is shown in red with a "+" sign, using rich-text color tags.
            if (difference < 0)
            {
                result = result + (" <color=#00FF00>" + difference.ToString("00.00") + "</color>");
            }
            else
            {
                result = result + (" <color=#FF0000>+" + difference.ToString("00.00") + "</color>");
            }
        }
        return result;
    }

    public virtual string getTourTempsToString()
    {
        // Shows the last completed lap, which is temps[nbTours - 2], once at least one lap is
        // done.
        return nbTours >= 2 ? formatTemps(temps[nbTours - 2]) : "--.--.--";
    }

    public virtual void setStartCourse(bool b)
    {
        startCourse = b;
    }

    public virtual int getMagnitudeToWaypoint()
    {
        // Moves the waypoint to the vehicle's own height so that vertical offset is ignored, then
        // measures it in the vehicle's local space, where the transform's scale affects the
        // result.
        Vector3 relative = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z));
        return (int)relative.magnitude;
    }

    public virtual void setPositionRetour(Vector3 pos, Vector3 lookat)
    {
        positionRetour = pos;
        lookAtRetour = lookat;
    }

    public virtual void OnDrawGizmos()
    {
        // Magenta marks the look-at target and white marks the recovery position.
        Gizmos.color = Color.magenta;
        Gizmos.DrawSphere(lookAtRetour, 2f);
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(positionRetour, 2f);
    }

    public virtual void Main()
    {
    }
}
