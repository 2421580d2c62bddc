/*
 * Sets up a cursor texture like a free-moving cursor, but the system cursor is locked and the
 * texture always sits at the screen center. Start scales the texture for the aspect ratio, centers
 * it and locks the cursor. Update uses mouse movement and Escape only to re-center the texture and
 * reapply the chosen one. MoveMouse takes pixel coordinates and converts them to viewport units.
 */
using System;
using UnityEngine;

[Serializable()]
public class LockedCursor : MonoBehaviour
{
    public Texture2D normalCursor;
    public Texture2D overCursor;
    public float aspectScreenRatio;
    private Vector3 lastPosition;
    private Texture2D cursorToUse;
    public bool hasEscaped;
    public LockedCursor() => this.aspectScreenRatio = 1.3333334f;
    public virtual void Start()
    {
        Screen.showCursor = false;
        this.cursorToUse = this.normalCursor;
        // The cast forces float division. For example, 1920x1080 gives 1.778.
        float screenRatio = (float) Screen.width / Screen.height;
        Vector3 scale = this.transform.localScale;
        scale.x = this.transform.localScale.x * (this.aspectScreenRatio / screenRatio);
        this.transform.localScale = scale;
        this.lastPosition = Input.mousePosition;
        // Integer division: a 1920x1080 screen gives 960 and 540, which MoveMouse turns into 0.5,
        // 0.5.
        this.MoveMouse(Screen.width / 2, Screen.height / 2);
        // Locking keeps the system cursor at the center while the texture stands in for it.
        Screen.lockCursor = true;
    }
    public virtual void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Escape only hides or shows the texture; the system cursor stays locked.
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
            // Both branches move the texture to the center, so mouse movement only triggers a
            // refresh; lastPosition changes only in the normal branch.
            if (this.cursorToUse == this.overCursor)
            {
                this.guiTexture.texture = this.cursorToUse;
                this.MoveMouse(Screen.width / 2, Screen.height / 2);
            }
            else
            {
                this.lastPosition = mousePosition;
                this.MoveMouse(Screen.width / 2, Screen.height / 2);
            }
        }
    }
    public virtual void MoveMouse(float mousePosX, float mousePosY)
    {
        this.guiTexture.texture = this.cursorToUse;
        Vector3 position = this.transform.position;
        // Pixels over screen size: 960 over 1920 gives 0.5. With an odd width of 1921, the center
        // is 960, giving about 0.4997.
        position.x = mousePosX / Screen.width;
        position.y = mousePosY / Screen.height;
        this.transform.position = position;
    }
    public virtual void ChangeCursor(object cursorStyle)
    {
        // Any value other than "over", null included, selects the normal texture.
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
