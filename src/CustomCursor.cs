/*
 * Draws a software cursor as a GUITexture that follows the mouse, with the system cursor hidden.
 * Start narrows the texture's width to suit the screen's aspect ratio and centers it. Update
 * handles the Escape toggle and tracks mouse moves. MoveMouse places the texture in viewport units
 * from 0 to 1, and ChangeCursor picks which of the two textures the next move shows.
 */
using System;
using UnityEngine;

[Serializable()]
public class CustomCursor : MonoBehaviour
{
    public Texture2D normalCursor;
    public Texture2D overCursor;
    /// <summary>
    /// Aspect ratio the cursor art was drawn for; the default is 4:3.
    /// </summary>
    public float aspectScreenRatio;
    private Vector3 lastPosition;
    private Texture2D cursorToUse;
    public bool hasEscaped;
    public CustomCursor() => this.aspectScreenRatio = 1.3333334f;
    public virtual void Start()
    {
        Screen.showCursor = false;
        this.cursorToUse = this.normalCursor;
        // The cast forces float division. For example, 1920x1080 gives 1.778.
        float screenRatio = (float) Screen.width / Screen.height;
        Vector3 scale = this.transform.localScale;
        // Width is scaled by design ratio over screen ratio. For example, 1.333 over 1.778 gives
        // 0.75, so on a wide screen the cursor is not stretched.
        scale.x = this.transform.localScale.x * (this.aspectScreenRatio / screenRatio);
        this.transform.localScale = scale;
        this.lastPosition = Input.mousePosition;
        // These are viewport coordinates, so 0.5, 0.5 is the screen center.
        this.MoveMouse(0.5f, 0.5f);
    }
    public virtual void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Escape only hides or shows the texture; tracking below goes on while it is hidden.
            this.hasEscaped = !this.hasEscaped;
            if (this.hasEscaped)
            {
                this.guiTexture.enabled = false;
            }
            else
            {
                this.guiTexture.enabled = true;
            }
        }
        Vector3 mousePosition = Input.mousePosition;
        if (mousePosition != this.lastPosition)
        {
            // lastPosition is refreshed only in the normal branch, so while the over texture is
            // active every later frame differs from it and the texture is reapplied.
            if (this.cursorToUse == this.overCursor)
            {
                this.guiTexture.texture = this.cursorToUse;
                // Pixels divided by screen size give viewport units. For example, x 960 on a 1920
                // wide screen gives 0.5.
                this.MoveMouse(mousePosition.x / Screen.width, mousePosition.y / Screen.height);
            }
            else
            {
                this.lastPosition = mousePosition;
                this.MoveMouse(mousePosition.x / Screen.width, mousePosition.y / Screen.height);
            }
        }
    }
    public virtual void MoveMouse(float mousePosX, float mousePosY)
    {
        // A texture chosen by ChangeCursor first appears here, on the next move.
        this.guiTexture.texture = this.cursorToUse;
        Vector3 position = this.transform.position;
        position.x = mousePosX;
        this.transform.position = position;
        position = this.transform.position;
        position.y = mousePosY;
        this.transform.position = position;
    }
    public virtual void ChangeCursor(object cursorStyle)
    {
        // object.Equals compares string contents, so "over" selects the hover texture and any
        // other value, null included, selects the normal one.
        if (Equals(cursorStyle, "over"))
        {
            this.cursorToUse = this.overCursor;
        }
        else
        {
            this.cursorToUse = this.normalCursor;
        }
    }
    public virtual void Main()
    {
    }
}
