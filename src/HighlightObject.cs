using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Hovering lights up highlightableObject with material, tint, particles, pointer and sound. The
/// first left click then fixes the final state, and hover stops reacting.
/// </summary>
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
    private float highlightMultiply;
    private object originalColor;
    private object originalMaterial;
    private bool hasClicked;
    private ParticleEmitter theParticles;
    private SkinnedMeshRenderer thePointerSkinnedMesh;
    private CustomCursor customCursor;
    private PointerLights pointerLights;
    private bool noMaterials;
    public HighlightObject()
    {
        this.animationName = (string) string.Empty;
        this.mouseOverAnimationName = (string) string.Empty;
        // Tint channels are highlightColor times this factor, e.g. r 0.2 becomes 0.8. Products
        // above 1 over-brighten the material.
        this.highlightMultiply = (float) 4;
    }
    public virtual void Awake()
    {
        // Takes any CustomCursor in the scene, or null if there is none. Every use checks it
        // first.
        this.customCursor = (CustomCursor) UnityEngine.Object.FindObjectOfType(typeof(CustomCursor));
        // Colour and material are captured before any glow, so NoGlow and the click branches can
        // restore them. Reading renderer.material gives this object its own material instance.
        this.originalColor = (object) this.highlightableObject.renderer.material.color;
        this.originalMaterial = (object) this.highlightableObject.renderer.material;
        // Searches this object and its children. The result may be null, and each later use checks
        // it.
        this.theParticles = (ParticleEmitter) this.GetComponentInChildren(typeof(ParticleEmitter));
        this.hasClicked = false;
        // A pointer, when set, must have a SkinnedMeshRenderer and a PointerLights in its
        // children.
        if ((bool) ((UnityEngine.Object) this.thePointer))
        {
            this.thePointerSkinnedMesh = (SkinnedMeshRenderer) this.thePointer.GetComponentInChildren(typeof(SkinnedMeshRenderer));
            // Alpha is dropped, so the pointer colour is always fully opaque.
            this.thePointerSkinnedMesh.renderer.material.color = (Color) new Color((float) this.pointerColor.r, (float) this.pointerColor.g, (float) this.pointerColor.b);
            this.pointerLights = (PointerLights) this.thePointer.GetComponentInChildren(typeof(PointerLights));
            // The pointer stays dark and hidden (see Start) until the first hover.
            this.pointerLights.ToggleLights(false);
        }
    }
    public virtual void Start()
    {
        if ((bool) ((UnityEngine.Object) this.theParticles))
        {
            this.theParticles.emit = false;
        }
        if ((bool) ((UnityEngine.Object) this.thePointer))
        {
            ((Renderer) this.thePointerSkinnedMesh).enabled = false;
        }
    }
    /// <summary>
    /// OnMouseDown needs a collider on this object.
    /// </summary>
    public virtual void OnMouseDown() => this.CheckButton();
    public virtual void OnMouseEnter()
    {
        // After a click, hover enter and exit no longer change anything.
        if (!((bool) this.hasClicked))
        {
            this.Glow();
        }
    }
    public virtual void OnMouseExit()
    {
        if (!((bool) this.hasClicked))
        {
            this.NoGlow();
        }
    }
    public virtual void CheckButton()
    {
        // hasClicked makes the click effects run only once.
        if (Input.GetMouseButtonDown((int) 0) && !((bool) this.hasClicked))
        {
            if (this.mouseOverAnimationName != ((string) string.Empty))
            {
                // Animation.Stop halts every clip on animationObject, ending the hover animation
                // before the click one starts.
                this.animationObject.animation.Stop();
            }
            if (this.animationName != ((string) string.Empty) && !((bool) this.hasClicked))
            {
                this.animationObject.animation.Play(this.animationName);
            }
            this.hasClicked = true;
            if ((bool) ((UnityEngine.Object) this.customCursor) && (bool) this.useCustomCursor)
            {
                // "off" is not "over", so the cursor returns to normal.
                this.customCursor.ChangeCursor((object) "off");
            }
            if ((bool) ((UnityEngine.Object) this.thePointer))
            {
                ((Renderer) this.thePointerSkinnedMesh).enabled = false;
                this.pointerLights.ToggleLights(false);
            }
            // Four cases: keep highlight with glow material, keep highlight by tinting, restore
            // the original material, or restore only the original colour.
            if ((bool) this.useHiglightColor)
            {
                if ((bool) this.stayHighlightedAfterClick && (bool) ((UnityEngine.Object) this.glowMaterial))
                {
                    // Swaps in the glow material, then tints it by highlightColor times 4.
                    this.highlightableObject.renderer.material = (Material) this.glowMaterial;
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
                else if ((bool) this.stayHighlightedAfterClick && !((bool) ((UnityEngine.Object) this.glowMaterial)))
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
                else if (!((bool) this.stayHighlightedAfterClick) && (bool) ((UnityEngine.Object) this.glowMaterial))
                {
                    // The original material carries its own colour, so no tint is reapplied.
                    this.highlightableObject.renderer.material = (Material) RuntimeServices.Coerce(this.originalMaterial, typeof(Material));
                }
                else
                {
                    this.highlightableObject.renderer.material.color = (Color) RuntimeServices.Coerce(this.originalColor, typeof(Color));
                }
            }
            else
            {
                // Without highlight colour, a kept glow material is shown untinted.
                if ((bool) this.stayHighlightedAfterClick && (bool) ((UnityEngine.Object) this.glowMaterial))
                {
                    this.highlightableObject.renderer.material = (Material) this.glowMaterial;
                }
                else if ((bool) this.stayHighlightedAfterClick && !((bool) ((UnityEngine.Object) this.glowMaterial)))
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
                else if (!((bool) this.stayHighlightedAfterClick) && (bool) ((UnityEngine.Object) this.glowMaterial))
                {
                    this.highlightableObject.renderer.material = (Material) RuntimeServices.Coerce(this.originalMaterial, typeof(Material));
                }
                else
                {
                    this.highlightableObject.renderer.material.color = (Color) RuntimeServices.Coerce(this.originalColor, typeof(Color));
                }
            }
            // With stayParticlesAfterClick set, an emitter started by hovering keeps running.
            if ((bool) ((UnityEngine.Object) this.theParticles) && !((bool) this.stayParticlesAfterClick))
            {
                this.theParticles.emit = false;
            }
            // With both clips set, the click clip plays only if the source is already playing. A
            // hover clip alone is just stopped. A click clip alone always plays once.
            if ((bool) ((UnityEngine.Object) this.soundMouseOver) && (bool) ((UnityEngine.Object) this.soundMouseClick))
            {
                if ((bool) this.audio.isPlaying)
                {
                    this.audio.Stop();
                    this.audio.loop = false;
                    this.audio.clip = (AudioClip) this.soundMouseClick;
                    this.audio.Play();
                }
            }
            else if ((bool) ((UnityEngine.Object) this.soundMouseOver) && !((bool) ((UnityEngine.Object) this.soundMouseClick)))
            {
                if ((bool) this.audio.isPlaying)
                {
                    this.audio.clip = (AudioClip) this.soundMouseOver;
                    this.audio.Stop();
                }
            }
            else if (!((bool) ((UnityEngine.Object) this.soundMouseOver)) && (bool) ((UnityEngine.Object) this.soundMouseClick))
            {
                this.audio.Stop();
                this.audio.loop = false;
                this.audio.clip = (AudioClip) this.soundMouseClick;
                this.audio.Play();
            }
        }
    }
    /// <summary>
    /// The hover clip loops and is not restarted if the source is already playing.
    /// </summary>
    public virtual void Glow()
    {
        if ((bool) ((UnityEngine.Object) this.soundMouseOver) && !((bool) this.audio.isPlaying))
        {
            this.audio.loop = true;
            this.audio.clip = (AudioClip) this.soundMouseOver;
            this.audio.Play();
        }
        if ((bool) ((UnityEngine.Object) this.customCursor) && (bool) this.useCustomCursor)
        {
            this.customCursor.ChangeCursor((object) "over");
        }
        if (this.mouseOverAnimationName != ((string) string.Empty))
        {
            this.animationObject.animation.Play(this.mouseOverAnimationName);
        }
        // With a glow material, it is swapped in and tinted only if useHiglightColor is set.
        if ((bool) ((UnityEngine.Object) this.glowMaterial) && (bool) this.useHiglightColor)
        {
            this.highlightableObject.renderer.material = (Material) this.glowMaterial;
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
        else if ((bool) ((UnityEngine.Object) this.glowMaterial) && !((bool) this.useHiglightColor))
        {
            this.highlightableObject.renderer.material = (Material) this.glowMaterial;
        }
        else
        {
            // Without a glow material the current material is tinted, whatever useHiglightColor
            // says.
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
        if ((bool) ((UnityEngine.Object) this.theParticles))
        {
            this.theParticles.emit = true;
        }
        if ((bool) ((UnityEngine.Object) this.thePointer))
        {
            this.pointerLights.ToggleLights(true);
            ((Renderer) this.thePointerSkinnedMesh).enabled = true;
        }
    }
    /// <summary>
    /// Undoes Glow. It only runs while no click has happened.
    /// </summary>
    public virtual void NoGlow()
    {
        if ((bool) ((UnityEngine.Object) this.soundMouseOver) && (bool) this.audio.isPlaying)
        {
            this.audio.clip = (AudioClip) this.soundMouseOver;
            this.audio.Stop();
        }
        if ((bool) ((UnityEngine.Object) this.customCursor) && (bool) this.useCustomCursor)
        {
            this.customCursor.ChangeCursor((object) "off");
        }
        if (this.mouseOverAnimationName != ((string) string.Empty))
        {
            // Animation.Stop halts every clip on animationObject, not only the hover one.
            this.animationObject.animation.Stop();
        }
        if ((bool) ((UnityEngine.Object) this.theParticles))
        {
            this.theParticles.emit = false;
        }
        if ((bool) ((UnityEngine.Object) this.glowMaterial))
        {
            // The material is restored before the colour, so the captured colour ends up on the
            // original material.
            this.highlightableObject.renderer.material = (Material) RuntimeServices.Coerce(this.originalMaterial, typeof(Material));
        }
        this.highlightableObject.renderer.material.color = (Color) RuntimeServices.Coerce(this.originalColor, typeof(Color));
        if ((bool) ((UnityEngine.Object) this.thePointer))
        {
            ((Renderer) this.thePointerSkinnedMesh).enabled = false;
            this.pointerLights.ToggleLights(false);
        }
    }
    public virtual void Main()
    {
    }
}
