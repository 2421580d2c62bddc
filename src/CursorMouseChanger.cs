/*
 * Swaps a GUITexture cursor image each frame according to what the camera ray hits. ListOfScripts
 * and ListOfImages are paired by index. The first listed component found on the hit object whose
 * own DistanceToInteractMouse covers the player's distance picks the image; otherwise ImageDefault
 * shows.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class CursorMouseChanger : MonoBehaviour
{
    public Camera CameraSelected;
    public GameObject PlayerObjectReference;
    public int MaxDistanceToTouch = 100;
    public bool FlagUseCenterScreen = true;
    public string[] ListOfScripts;
    public Texture[] ListOfImages;
    public Texture ImageDefault;

    public virtual void Start()
    {
        SetImage( ImageDefault );
        if (ImageDefault == null)
            Debug.LogError( "Tem que ser definido uma imagem \"default\"!" );
        else if (ListOfImages.Length != ListOfScripts.Length) 
            Debug.LogError("O tamanho da lista de scripts tem que ser igual a lista de imagens");
    }

    public virtual void SetImage(Texture imageToApply)
    {
        if (imageToApply == null)
            return;

        this.gameObject.GetComponent<GUITexture>().texture=imageToApply;
    }

    /// <summary>
    /// Reads the value by reflection, a public field first and then a property of that name,
    /// converting numeric types to float. AIDirectionalWayPoint exposes it as a field copied from
    /// MinimumDistanceToTarget.
    /// </summary>
    private float GetDistanceToInteractMouse(Component script)
    {
        System.Reflection.FieldInfo field = script.GetType().GetField("DistanceToInteractMouse");
        if (field != null)
            return System.Convert.ToSingle(field.GetValue(script));
        System.Reflection.PropertyInfo property = script.GetType().GetProperty("DistanceToInteractMouse");
        return System.Convert.ToSingle(property.GetValue(script, null));
    }

    public virtual void Update()
    {
        if (ImageDefault == null)
            return;
        // Mismatched list lengths, already reported in Start, turn the cursor logic off, so
        // neither array is indexed past its end.
        if (ListOfImages.Length != ListOfScripts.Length)
            return;

        // Reset first so the cursor reverts whenever the ray misses or no entry matches.
        SetImage(ImageDefault);

        RaycastHit hit;

        if (FlagUseCenterScreen)
        {
            if(!Physics.Raycast (CameraSelected.ScreenPointToRay (new Vector3((CameraSelected.pixelWidth/2), (CameraSelected.pixelHeight/2), 0)), out hit, MaxDistanceToTouch))
                return;
        }
        else
        {
            if(!Physics.Raycast (CameraSelected.ScreenPointToRay (Input.mousePosition), out hit, MaxDistanceToTouch))
                return;
        }
        for (int i=0; i<ListOfScripts.Length; i++)
        {
            if(hit.collider.gameObject.GetComponent(ListOfScripts[i]) != null)
                if (Vector3.Distance (PlayerObjectReference.transform.position, hit.collider.gameObject.transform.position) <= GetDistanceToInteractMouse(hit.collider.gameObject.GetComponent(ListOfScripts[i])))
                {
                    // The break keeps the earliest matching entry, so list order sets priority.
                    SetImage(ListOfImages[i]);
                    break;
                }
        }
    }
}
