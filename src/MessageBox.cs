using UnityEngine;

/// <summary>Shows the latest dialogue line in this object's GUIText.</summary>
[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class MessageBox : MonoBehaviour
{
    public virtual void addMessage(string message)
    {
        this.guiText.text = message;
    }
}
