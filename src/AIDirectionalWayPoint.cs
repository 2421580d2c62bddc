using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the NPC along waypoints or toward a followed target from one coroutine; the follower
/// script decides which target is set each frame.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(AIAnimationDirectionalWayPoint))]
[RequireComponent(typeof(AudioSource))]
public class AIDirectionalWayPoint : MonoBehaviour
{
    public float DefaultSpeed = 3;
    public float rotationSpeed = 5;
    public Color GizmoColor = Color.red;
    public DirectionalWaypoint WayPointToFollow;
    public float MinimumDistanceToTarget = 5;
    public float DistanceToInteractMouse;
    public GameObject ObjectMenssageBox = null;
    public bool DesactivePlayerMovementOnSay = true;
    private string myNextWayPoint;
    private Transform targetToFollow = null;
    private float followOldSpeed;
    private float speed;
    private bool followingATarget = false;
    private bool sayGreetingOnFirstTime = true;
    private bool isSaySomething = false;
    private Transform playerOnSay = null;

    public virtual void Start()
    {

        // The cursor changer reads this field by reflection, so the interaction distance always
        // matches the stop distance set in the inspector.
        DistanceToInteractMouse = MinimumDistanceToTarget;
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().loop = false;

        followingATarget = false;
        sayGreetingOnFirstTime = true;
        setDefaultSpeed();

        if (WayPointToFollow != null)
            myNextWayPoint = WayPointToFollow.name;

        // Patrol never ends; it runs one step per frame for the life of the component.
        StartCoroutine(Patrol());
    }

    public virtual bool isSayingSomething()
    {
        return isSaySomething;
    }

    public virtual bool isStopedInFollow()
    {
        // True only when close enough that SetSpeedFollow zeroed speed; the interact key uses this
        // to allow speech.
        return (speed == 0) && isFollowingTarget();
    }

    public virtual float getSpeed()
    {
        return speed;
    }

    public virtual void setSpeed(float param)
    {
        speed = param;
    }

    public virtual void setDefaultSpeed()
    {
        speed = DefaultSpeed;
    }

    public virtual bool isFollowingTarget()
    {
        return targetToFollow != null;
    }

    public virtual void FollowTarget(Transform target)
    {
        targetToFollow = target;
    }

    public virtual string GetMyNextWayPoint()
    {
        return myNextWayPoint;
    }

    public virtual void SetMyNextWayPoint(string next)
    {
        myNextWayPoint = next;
    }

    public virtual void OnDrawGizmos()
    {
        if (WayPointToFollow==null)
            return;
        Gizmos.color = GizmoColor;
        Gizmos.DrawLine(this.transform.position, WayPointToFollow.transform.position);
    }

    private void  doDialogText( string text  )
    {

        // An empty line skips the message box, so sound-only dialogue entries are allowed.
        if( text == string.Empty )  return;

        if( !ObjectMenssageBox )  return;
        MessageBox objectMessageBox = (MessageBox)ObjectMenssageBox.GetComponent(typeof(MessageBox));
        if( !objectMessageBox )  return;
        objectMessageBox.addMessage( gameObject.name+": "+text );
    }

    private void  doDialogSound(AudioClip audioToPlay)
    {
        if( audioToPlay == null )  return;

        // The clip is only swapped after a stop, so the new clip always starts from its beginning
        // and never loops.
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();

        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().clip = audioToPlay;

        GetComponent<AudioSource>().Play();
    }

    private void doSayDialogAnimation( string animationStr )
    {
        if( animationStr == null )  return;

        GetComponent<AIAnimationDirectionalWayPoint>().setAndSearchSayAnimation( animationStr );
    }

    public virtual void doGreeting()
    {
        if( this.GetComponent(typeof(AIDialog)))
        {
            int index = GetComponent<AIDialog>().chooseNextGreeting();
            applyBasicAction( index );
        }
    }


    public virtual void doGoodby()
    {
        if( this.GetComponent(typeof(AIDialog)))
        {
            int index = GetComponent<AIDialog>().chooseNextGoodby();
            applyBasicAction( index );
        }
    }

    /// <summary>
    /// Precondition: targetToFollow is not null; it is looked up by name so a player without that
    /// walker script is left alone. That player is kept, so it gets its movement back even when
    /// the target is dropped while the guide talks.
    /// </summary>
    public virtual void TryDesactivePlayerMovementOnSay()
    { 
        playerOnSay = targetToFollow;
        if (targetToFollow.GetComponent("FPSWalker")) 
            ((Behaviour)targetToFollow.GetComponent("FPSWalker")).enabled = false; // desativa o movimento do player
    }

    public virtual void TryActivePlayerMovementOnSay()
    { 
        if (playerOnSay.GetComponent("FPSWalker")) 
            ((Behaviour)playerOnSay.GetComponent("FPSWalker")).enabled = true; // ativa o movimento do player
    }

    /// <summary>
    /// Runs as a coroutine; isSaySomething stays true until the clip finishes, which blocks a
    /// second doSay from the interact key.
    /// </summary>
    public virtual IEnumerator  doSay(  )
    {
        isSaySomething = true;

        if( DesactivePlayerMovementOnSay )  TryDesactivePlayerMovementOnSay();

        if( this.GetComponent(typeof(AIDialog)))
        {
            int index = GetComponent<AIDialog>().chooseNextSay();

            doSayDialogAnimation( GetComponent<AIDialog>().getAnimationDialog( index ) );

            applyBasicAction( index );
            // If the entry has no sound, the loop ends at once and the player regains movement on
            // the same frame.
            while( GetComponent<AudioSource>().isPlaying )
                yield return null;

        }

        // The player whose movement was stopped gets it back, even if the target was dropped
        // while talking.
        if( DesactivePlayerMovementOnSay )  TryActivePlayerMovementOnSay();

        isSaySomething = false;

    }

    private void applyBasicAction(int index)
    {
        doDialogText( GetComponent<AIDialog>().getMessageDialog( index ) );
        doDialogSound(GetComponent<AIDialog>().getSoundDialog( index )  );
    }

    // Ajusta a animação e velocidade do NPC, pre-condição: targetToFollow não null 
    private bool SetSpeedFollow()
    {
        // Distance at or beyond MinimumDistanceToTarget means keep walking; inside it the NPC
        // stops and counts as reached.
        if (Vector3.Distance(this.transform.position , targetToFollow.position) >= MinimumDistanceToTarget)
        {
            speed = DefaultSpeed;
            this.gameObject.SendMessage("SetAnimation" , speed);
            return false;
        }
        else
        {
            speed = 0;
            GetComponent<AudioSource>().loop = false;
            this.gameObject.SendMessage("SetAnimation" , speed);
            return true;
        }
    }

    // Anda em direção ao objetivo, o objetivo pode ser o proximo waypoint ou o targetTofollow
    public virtual IEnumerator  Patrol(  )
    {
        while( true )
        {
            // Looping is turned on every frame that no clip plays, so a dialogue clip started with
            // loop off is not repeated; it is turned off when stopped near the target.
            if (!GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().loop = true;
            // Verifica se o target esta ok
            if (targetToFollow!=null)
            {
                followingATarget = true;
                if (SetSpeedFollow())
                {
                    // The greeting fires once per approach; it is re-armed only after the target
                    // is lost and the goodbye is said.
                    if (sayGreetingOnFirstTime)
                    {
                        doGreeting();
                        sayGreetingOnFirstTime=false;
                    }
                }
                // Still called when stopped; with speed 0 it only turns the NPC to face the
                // target.
                MoveTowards(targetToFollow.position);
            }
            else
            {
                // Losing the target is detected here on the next frame, so goodbye is said exactly
                // once per follow.
                if (followingATarget)
                {
                    doGoodby();
                    followingATarget = false;
                    sayGreetingOnFirstTime = true;
                }

                if( WayPointToFollow == null )
                {
                    // With no waypoint, idle is requested only when nothing is animating, so a
                    // playing dialogue animation is not cut off.
                    if (!this.gameObject.GetComponent<Animation>().isPlaying)
                        this.gameObject.SendMessage("SetAnimation" , 0 , SendMessageOptions.DontRequireReceiver);
                    yield return null;
                    continue;
                }
                    
                    
                MoveTowards(WayPointToFollow.transform.position);
            }
            
            yield return null;
        }
    }

    // Movimento em direção ao objetivo final
    public virtual void  MoveTowards( Vector3 position  )
    {
        Vector3 dir = position - transform.position;
            
        // Inside half a unit the NPC stops instead of turning, which avoids spinning around the
        // target point.
        if (dir.magnitude >= 0.5f)
        {
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation,
                                                Quaternion.LookRotation(dir),
                                                rotationSpeed * Time.deltaTime);
                // Pitch and roll are zeroed so the NPC stays upright when the target is higher or
                // lower.
                this.transform.eulerAngles = new Vector3(0,
                      this.transform.eulerAngles.y,0);
            // frente do personagem atual (relativo ao mundo) indo pra direção que vai andar, a direção que vai andar esta normalizada
            Vector3 fr = this.transform.TransformDirection(Vector3.forward);
            
            // Ex: se estiver indo nordeste da total 1, e indo norte da total 0.707
            // caso a direção que a gente quer andar for contraria da que estamos indo nao anda
            // manda pra o idle
            
            float dot = Vector3.Dot(fr, dir.normalized);
            // Clamping drops negative values: a target behind the NPC gives 0, so it turns in
            // place before walking.
            dot = Mathf.Clamp01(dot);
            
            // Example: speed 3 and target 45 degrees off gives dot 0.707, so it moves about 2.1
            // units per second forward.
            dir = fr * speed * dot; // diz qual é a direção atual, e qual velocidade a gente quer andar nessa direção
            
            // SimpleMove applies gravity and takes units per second, so no deltaTime is multiplied
            // here.
            GetComponent<CharacterController>().SimpleMove(dir);
            this.gameObject.SendMessage("SetAnimation" , speed * dot , SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            this.gameObject.SendMessage("SetAnimation" , (float)0);
        }
    }

}
