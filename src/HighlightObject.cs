/*
 * Highlights a clickable object while the mouse is over it and gives a one-time response to the
 * first left click. Awake caches the object's original material and color and finds the scene's
 * CustomCursor, any child particles and the optional pointer. Mouse enter and exit call Glow and
 * NoGlow, which swap material or tint, play the hover sound and animation, emit particles and show
 * the pointer. CheckButton acts once and sets hasClicked, after which enter, exit and clicks do
 * nothing. The flags stayHighlightedAfterClick, glowMaterial and useHiglightColor decide which
 * look the object keeps, and sounds play through this object's AudioSource.
 */
using System;
using UnityEngine;

[Serializable()]
public class HighlightObject : MonoBehaviour
{
    public GameObject highlightableObject;
    public GameObject animationObject;
    public string animationName;
    public string mouseOverAnimationName;
    public bool useCustomCursor;
    public GameObject thePointer;
    public Color pointerColor;
    public Material glowMaterial;
    public Color highlightColor;
    public bool useHiglightColor;
    public bool stayHighlightedAfterClick;
    public bool stayParticlesAfterClick;
    public AudioClip soundMouseOver;
    public AudioClip soundMouseClick;
    private float playerStartingY;
    /// <summary>
    /// Tint multiplier. For example, a highlightColor channel of 0.25 times 4 gives 1.0.
    /// </summary>
    private float highlightMultiply;
    /// <summary>
    /// Cached in Awake so that NoGlow and CheckButton can restore the unhighlighted look.
    /// </summary>
    private Color originalColor;
    private Material originalMaterial;
    /// <summary>
    /// Set by the first left click and never cleared here, so every later hover or click does
    /// nothing.
    /// </summary>
    private bool hasClicked;
    private ParticleEmitter theParticles;
    private SkinnedMeshRenderer thePointerSkinnedMesh;
    private CustomCursor customCursor;
    private PointerLights pointerLights;
    private bool noMaterials;
    public HighlightObject()
    {
        this.animationName = string.Empty;
        this.mouseOverAnimationName = string.Empty;
        this.highlightMultiply = 4;
    }
    public virtual void Awake()
    {
        // Takes the first CustomCursor in the scene, if any; every use below checks it first.
        this.customCursor = (CustomCursor) UnityEngine.Object.FindObjectOfType(typeof(CustomCursor));
        // Cached before any glow runs, so these fields hold the object's untouched look.
        this.originalColor = this.highlightableObject.renderer.material.color;
        this.originalMaterial = this.highlightableObject.renderer.material;
        this.theParticles = (ParticleEmitter) this.GetComponentInChildren(typeof(ParticleEmitter));
        this.hasClicked = false;
        if (this.thePointer)
        {
            // When thePointer is set, its children must hold a SkinnedMeshRenderer and a
            // PointerLights, because both are used without a check.
            this.thePointerSkinnedMesh = (SkinnedMeshRenderer) this.thePointer.GetComponentInChildren(typeof(SkinnedMeshRenderer));
            // The three-argument Color sets alpha to 1, so the pointer gets pointerColor's hue at
            // full opacity.
            this.thePointerSkinnedMesh.renderer.material.color = new Color(this.pointerColor.r, this.pointerColor.g, this.pointerColor.b);
            this.pointerLights = (PointerLights) this.thePointer.GetComponentInChildren(typeof(PointerLights));
            this.pointerLights.ToggleLights(false);
        }
    }
    public virtual void Start()
    {
        if (this.theParticles)
        {
            // Particles and the pointer start hidden; only Glow shows them.
            this.theParticles.emit = false;
        }
        if (this.thePointer)
        {
            this.thePointerSkinnedMesh.enabled = false;
        }
    }
    /// <summary>
    /// OnMouseDown fires for any button, so CheckButton checks again that the left button went down
    /// this frame.
    /// </summary>
    public virtual void OnMouseDown() => this.CheckButton();
    public virtual void OnMouseEnter()
    {
        if (!this.hasClicked)
        {
            this.Glow();
        }
    }
    public virtual void OnMouseExit()
    {
        if (!this.hasClicked)
        {
            this.NoGlow();
        }
    }
    public virtual void CheckButton()
    {
        if (Input.GetMouseButtonDown(0) && !this.hasClicked)
        {
            if (this.mouseOverAnimationName != string.Empty)
            {
                // The hover animation is stopped first so the click animation does not play on top
                // of it.
                this.animationObject.animation.Stop();
            }
            if (this.animationName != string.Empty && !this.hasClicked)
            {
                this.animationObject.animation.Play(this.animationName);
            }
            // From here on, OnMouseEnter and OnMouseExit skip Glow and NoGlow, so the look chosen
            // below is the one that stays.
            this.hasClicked = true;
            if (this.customCursor && this.useCustomCursor)
            {
                // Any value other than "over" puts the cursor back to its normal texture.
                this.customCursor.ChangeCursor("off");
            }
            if (this.thePointer)
            {
                this.thePointerSkinnedMesh.enabled = false;
                this.pointerLights.ToggleLights(false);
            }
            // Chooses the look kept after the click. With stayHighlightedAfterClick the object
            // stays lit, using glowMaterial when it is set; otherwise the object returns to its
            // original material or color.
            if (this.useHiglightColor)
            {
                if (this.stayHighlightedAfterClick && this.glowMaterial)
                {
                    // Glow material plus tint, the same look Glow gives in this case.
                    this.highlightableObject.renderer.material = this.glowMaterial;
                    Color color = this.highlightableObject.renderer.material.color;
                    color.r = this.highlightColor.r * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.g = this.highlightColor.g * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.b = this.highlightColor.b * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                }
                else if (this.stayHighlightedAfterClick && !this.glowMaterial)
                {
                    // With no glow material, the current material is tinted instead.
                    Color color = this.highlightableObject.renderer.material.color;
                    color.r = this.highlightColor.r * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.g = this.highlightColor.g * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.b = this.highlightColor.b * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                }
                else if (!this.stayHighlightedAfterClick && this.glowMaterial)
                {
                    // Only the material is restored. Glow tints the glow material, not this one,
                    // so the original keeps its color.
                    this.highlightableObject.renderer.material = this.originalMaterial;
                }
                else
                {
                    // No staying and no glow material, so the tint is undone.
                    this.highlightableObject.renderer.material.color = this.originalColor;
                }
            }
            else
            {
                // Without useHiglightColor, the glow material keeps its own color.
                if (this.stayHighlightedAfterClick && this.glowMaterial)
                {
                    this.highlightableObject.renderer.material = this.glowMaterial;
                }
                else if (this.stayHighlightedAfterClick && !this.glowMaterial)
                {
                    // With no glow material the tint is applied even without useHiglightColor,
                    // matching what Glow does in the same case.
                    Color color = this.highlightableObject.renderer.material.color;
                    color.r = this.highlightColor.r * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.g = this.highlightColor.g * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                    color = this.highlightableObject.renderer.material.color;
                    color.b = this.highlightColor.b * this.highlightMultiply;
                    this.highlightableObject.renderer.material.color = color;
                }
                else if (!this.stayHighlightedAfterClick && this.glowMaterial)
                {
                    this.highlightableObject.renderer.material = this.originalMaterial;
                }
                else
                {
                    this.highlightableObject.renderer.material.color = this.originalColor;
                }
            }
            // Particles stop unless stayParticlesAfterClick keeps the hover emission going.
            if (this.theParticles && !this.stayParticlesAfterClick)
            {
                this.theParticles.emit = false;
            }
            // With both clips, the click sound replaces the hover loop only while audio is
            // playing. If nothing is playing, no sound plays.
            if (this.soundMouseOver && this.soundMouseClick)
            {
                if (this.audio.isPlaying)
                {
                    this.audio.Stop();
                    // Loop is turned off because Glow turned it on for the hover clip.
                    this.audio.loop = false;
                    this.audio.clip = this.soundMouseClick;
                    this.audio.Play();
                }
            }
            else if (this.soundMouseOver && !this.soundMouseClick)
            {
                if (this.audio.isPlaying)
                {
                    // With only a hover clip, the click stops the hover loop.
                    this.audio.clip = this.soundMouseOver;
                    this.audio.Stop();
                }
            }
            else if (!this.soundMouseOver && this.soundMouseClick)
            {
                // With only a click clip, it always plays once from the start.
                this.audio.Stop();
                this.audio.loop = false;
                this.audio.clip = this.soundMouseClick;
                this.audio.Play();
            }
        }
    }
    public virtual void Glow()
    {
        // The hover clip starts looping only if the source is silent, so re-entering does not
        // restart it.
        if (this.soundMouseOver && !this.audio.isPlaying)
        {
            this.audio.loop = true;
            this.audio.clip = this.soundMouseOver;
            this.audio.Play();
        }
        if (this.customCursor && this.useCustomCursor)
        {
            this.customCursor.ChangeCursor("over");
        }
        if (this.mouseOverAnimationName != string.Empty)
        {
            this.animationObject.animation.Play(this.mouseOverAnimationName);
        }
        // Three looks are possible: the glow material tinted by highlightColor, the glow material
        // as it is, or, with no glow material, the current material tinted whatever
        // useHiglightColor says.
        if (this.glowMaterial && this.useHiglightColor)
        {
            this.highlightableObject.renderer.material = this.glowMaterial;
            // Alpha keeps the material's own value; only r, g and b become highlightColor times
            // highlightMultiply.
            Color color = this.highlightableObject.renderer.material.color;
            color.r = this.highlightColor.r * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
            color = this.highlightableObject.renderer.material.color;
            color.g = this.highlightColor.g * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
            color = this.highlightableObject.renderer.material.color;
            color.b = this.highlightColor.b * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
        }
        else if (this.glowMaterial && !this.useHiglightColor)
        {
            this.highlightableObject.renderer.material = this.glowMaterial;
        }
        else
        {
            Color color = this.highlightableObject.renderer.material.color;
            color.r = this.highlightColor.r * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
            color = this.highlightableObject.renderer.material.color;
            color.g = this.highlightColor.g * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
            color = this.highlightableObject.renderer.material.color;
            color.b = this.highlightColor.b * this.highlightMultiply;
            this.highlightableObject.renderer.material.color = color;
        }
        if (this.theParticles)
        {
            this.theParticles.emit = true;
        }
        if (this.thePointer)
        {
            // The pointer's lights and mesh show only while the mouse is over the object.
            this.pointerLights.ToggleLights(true);
            this.thePointerSkinnedMesh.enabled = true;
        }
    }
    public virtual void NoGlow()
    {
        // This stops whatever the source is playing and leaves the hover clip loaded for the next
        // Glow.
        if (this.soundMouseOver && this.audio.isPlaying)
        {
            this.audio.clip = this.soundMouseOver;
            this.audio.Stop();
        }
        if (this.customCursor && this.useCustomCursor)
        {
            this.customCursor.ChangeCursor("off");
        }
        if (this.mouseOverAnimationName != string.Empty)
        {
            this.animationObject.animation.Stop();
        }
        if (this.theParticles)
        {
            this.theParticles.emit = false;
        }
        // The original material goes back first, so the color reset below applies to it and not to
        // the glow material.
        if (this.glowMaterial)
        {
            this.highlightableObject.renderer.material = this.originalMaterial;
        }
        // Runs in every case, clearing the tint Glow puts on the current material when there is no
        // glow material.
        this.highlightableObject.renderer.material.color = this.originalColor;
        if (this.thePointer)
        {
            this.thePointerSkinnedMesh.enabled = false;
            this.pointerLights.ToggleLights(false);
        }
    }
    public virtual void Main()
    {
    }
}
