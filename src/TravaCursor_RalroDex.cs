using System;
using UnityEngine;

[Serializable()]
public class TravaCursor_RalroDex : MonoBehaviour
{
    public Camera CameraSelected;
    public int DistanceToTouch;
    public bool FlagUseCenterScreen;
    public KeyCode KeyCodeAppleCatch;
    public TravaCursor_RalroDex()
    {
        this.DistanceToTouch = 10;
        this.FlagUseCenterScreen = true;
    }
    public virtual void Update()
    {
        // Does nothing until a camera is assigned. A destroyed camera also counts as missing.
        if (!this.CameraSelected)
        {
            return;
        }
        if (!Input.GetKeyDown(this.KeyCodeAppleCatch))
        {
            return;
        }
        Event currentEvent = Event.current;
        // Leaves only for mouse events from a button other than the left one. Other event types
        // pass, and so does Update, where there is no current event.
        if (currentEvent != null && currentEvent.button != 0 && currentEvent.isMouse)
        {
            return;
        }
        RaycastHit hit = default(RaycastHit);
        if (this.FlagUseCenterScreen)
        {
            // Aims through the screen centre. Integer halving truncates, e.g. 1025 px gives 512.
            // Hits farther than DistanceToTouch (default 10) are ignored.
            if (!Physics.Raycast(this.CameraSelected.ScreenPointToRay(new Vector3(this.CameraSelected.pixelWidth / 2, this.CameraSelected.pixelHeight / 2, 0)), out hit, this.DistanceToTouch))
            {
                return;
            }
        }
        else if (!Physics.Raycast(this.CameraSelected.ScreenPointToRay(Input.mousePosition), out hit, this.DistanceToTouch))
        {
            return;
        }
    }
    public virtual void Main()
    {
    }
}
