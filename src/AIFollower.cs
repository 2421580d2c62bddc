/*
 * Decides each frame whether the sibling AIDirectionalWayPoint should chase TargetToFollow or fall
 * back to its waypoint, by passing either the target or null to its FollowTarget. LateUpdate runs
 * four checks in order: line of sight, a leash around the current waypoint, a vision cone, and a
 * start distance. The first check that fails clears the target, and the patrol coroutine then says
 * goodbye and resumes the waypoint. StopFollow and StartFollow park and restore the target, and
 * while it is parked LateUpdate does nothing.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AIAnimationDirectionalWayPoint))]
[RequireComponent(typeof(AIDirectionalWayPoint))]
public class AIFollower : MonoBehaviour
{
    public Transform TargetToFollow;
    public float DistanceToStartFollow = 10;
    public float DistanceToStopFollow = 20;
    public float AngleVision = 100;
    public bool FlagDefaultAnimationOnFollow = true;
    public string IdleAnimationOnFollow = string.Empty;
    public string WalkAnimationOnFollow = string.Empty;
    public string RunAnimationOnFollow = string.Empty;
    public Color GizmoColor = Color.yellow;
    /// <summary>
    /// Holds the target while following is paused; StartFollow copies it back, so if StopFollow has
    /// not run first it restores null.
    /// </summary>
    private Transform SaveTargetToFollow;

    public virtual void Start()
    {
        if (TargetToFollow == null)
            Debug.Log("Did you forget to setup a follower to " + this.gameObject.name + "?");
    }

    public virtual void StopFollow()
    {
        SaveTargetToFollow = TargetToFollow;
        TargetToFollow = null;
        this.gameObject.GetComponent<AIDirectionalWayPoint>().FollowTarget(TargetToFollow);
    }

    public virtual void StartFollow()
    {
        TargetToFollow = SaveTargetToFollow;
        this.gameObject.GetComponent<AIDirectionalWayPoint>().FollowTarget(TargetToFollow);
    }

    public virtual void LateUpdate()
    {
        // A null or inactive target changes nothing here, so the walker keeps whatever target it
        // was last given.
        if (TargetToFollow!=null && TargetToFollow.gameObject.active)
        {
            GameObject playerObjectReference = TargetToFollow.gameObject;
            AIDirectionalWayPoint objectAIDirectionalWayPoint = (AIDirectionalWayPoint)this.gameObject.GetComponent(typeof(AIDirectionalWayPoint));
            AIAnimationDirectionalWayPoint objectAIAnimationDirectionalWayPoint = (AIAnimationDirectionalWayPoint)this.gameObject.GetComponent(typeof(AIAnimationDirectionalWayPoint));

            RaycastHit hit = new RaycastHit();
            Physics.Linecast(this.transform.position, TargetToFollow.position, out hit);
            // A line that hits nothing (a target without a collider) leaves sight clear; any other
            // collider in between blocks it.
            if (hit.collider != null && hit.collider.gameObject != playerObjectReference)
            { // Esta atrás de uma parede
                objectAIDirectionalWayPoint.FollowTarget(null); // Manda pro o proximo waypoint
            }
            else // Na frente de nada
            {
                // With the default values, the chase is dropped if either this character or the
                // target is more than 20 units from the current waypoint, which keeps the NPC near
                // its route.
                if (objectAIDirectionalWayPoint.WayPointToFollow != null)
                    if (Vector3.Distance(this.transform.position , objectAIDirectionalWayPoint.WayPointToFollow.transform.position) > DistanceToStopFollow ||
                        Vector3.Distance(TargetToFollow.position , objectAIDirectionalWayPoint.WayPointToFollow.transform.position) > DistanceToStopFollow)
                    {
                        objectAIDirectionalWayPoint.FollowTarget(null); // Manda pro o proximo waypoint
                        return;
                    }
                // The rotation from the direction to the target onto this forward gives the yaw
                // offset in 0 to 360. With AngleVision 100, anything from 50 to 310 degrees is
                // outside the cone, such as a target straight to the side at 90.
                Quaternion aux = Quaternion.FromToRotation(TargetToFollow.position - this.transform.position,
                                                           this.transform.forward);
                if (aux.eulerAngles.y > AngleVision/2 && aux.eulerAngles.y < 360-AngleVision/2)
                {
                   objectAIDirectionalWayPoint.FollowTarget(null); // Manda pro o proximo waypoint
                    return;   
                }

                    
                if( Vector3.Distance(this.transform.position , TargetToFollow.position) <= DistanceToStartFollow)
                { // Colidiu, vai em direção a ele!
                    
                    // These run on every frame the target is in range, so the chosen animation set
                    // is reapplied each time.
                    if (FlagDefaultAnimationOnFollow)
                            objectAIAnimationDirectionalWayPoint.RestoreAnimationDefault();
                    else
                    {
                    objectAIAnimationDirectionalWayPoint.SetIdle(IdleAnimationOnFollow);
                    objectAIAnimationDirectionalWayPoint.SetWalk(WalkAnimationOnFollow);
                    objectAIAnimationDirectionalWayPoint.SetRun(RunAnimationOnFollow);
                    }
                    
                    objectAIDirectionalWayPoint.FollowTarget(TargetToFollow); // se o player chegar perto, pursegue     
                }
                else // A disparidade de distancias foi grande!
                {
                    objectAIDirectionalWayPoint.FollowTarget(null); // Manda pro o proximo waypoint
                }
            }
        }
    }

    public virtual void OnDrawGizmos()
    {
        if (TargetToFollow==null)
            return;
        Gizmos.color = GizmoColor;
        Gizmos.DrawLine(this.transform.position, TargetToFollow.position);
    }
}
