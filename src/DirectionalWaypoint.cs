using UnityEngine;

/// <summary>
/// A point of a guide's route: a guide heading for this waypoint that enters its trigger is sent
/// on to NextWayPoint.
/// </summary>
[System.Serializable]
public class DirectionalWaypoint : MonoBehaviour
{
    public DirectionalWaypoint NextWayPoint;

    public virtual void OnTriggerEnter(Collider other)
    {
        AIDirectionalWayPoint guide = (AIDirectionalWayPoint)other.GetComponent(typeof(AIDirectionalWayPoint));
        // Guides only passing through on the way to another waypoint are left alone.
        if (!guide || guide.GetMyNextWayPoint() != name || NextWayPoint == null)
            return;

        guide.WayPointToFollow = NextWayPoint;
        guide.SetMyNextWayPoint(NextWayPoint.name);
    }
}
