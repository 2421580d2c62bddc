/*
 * On a key press, casts a ray from the camera and, if it hits an NPC that has stopped beside its
 * follow target and is not already talking, starts that NPC's dialogue coroutine.
 */
using UnityEngine;

[System.Serializable]
public class CameraDialogInteract : MonoBehaviour
{
    public Camera CameraSelected;
    public int DistanceToTouch=10;
    public bool FlagUseCenterScreen=true;
    public KeyCode KeyCodeInteract;

    public virtual void Update()
    {
        if (!CameraSelected) return;
        if (!Input.GetKeyDown(KeyCodeInteract))
            return;
                
        RaycastHit hit;

        if (FlagUseCenterScreen)
        {
            // Integer halves of the pixel size give the screen centre, for example 960, 540 on a
            // 1920 by 1080 view.
            if(!Physics.Raycast (CameraSelected.ScreenPointToRay (new Vector3((CameraSelected.pixelWidth/2), (CameraSelected.pixelHeight/2), 0)), out hit, DistanceToTouch))
                return;
        }
        else 
        {
            if(!Physics.Raycast (CameraSelected.ScreenPointToRay (Input.mousePosition), out hit, DistanceToTouch))
                return;
        }
            
        AIDirectionalWayPoint objectAIDirectionalWayPoint = (AIDirectionalWayPoint)hit.collider.gameObject.GetComponent(typeof(AIDirectionalWayPoint));

        if (objectAIDirectionalWayPoint && objectAIDirectionalWayPoint.isStopedInFollow() 
            && objectAIDirectionalWayPoint.isSayingSomething() == false)
            {
                // Started on the NPC so the coroutine belongs to it.
                objectAIDirectionalWayPoint.StartCoroutine(objectAIDirectionalWayPoint.doSay());
            }
    }
}
