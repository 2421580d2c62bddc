using UnityEngine;

/// <summary>
/// The guide's lines. Each entry is a greeting, a goodbye or a saying; each kind is gone through
/// in order, starting again after its last entry.
/// </summary>
[System.Serializable]
public class AIDialog : MonoBehaviour
{
    public enum Kind { Greeting, Goodby, Say }

    [System.Serializable]
    public class Entry
    {
        public Kind kind;
        public string message = string.Empty;
        public AudioClip sound;
        public string animation = string.Empty;
    }

    public Entry[] Entries = new Entry[0];
    private int lastGreeting = -1;
    private int lastGoodby = -1;
    private int lastSay = -1;

    // Each returns -1 when there is no entry of that kind; the getters give nothing for it.
    public virtual int chooseNextGreeting()
    {
        return lastGreeting = chooseNext(Kind.Greeting, lastGreeting);
    }

    public virtual int chooseNextGoodby()
    {
        return lastGoodby = chooseNext(Kind.Goodby, lastGoodby);
    }

    public virtual int chooseNextSay()
    {
        return lastSay = chooseNext(Kind.Say, lastSay);
    }

    public virtual string getMessageDialog(int index)
    {
        return isEntry(index) ? Entries[index].message : string.Empty;
    }

    public virtual AudioClip getSoundDialog(int index)
    {
        return isEntry(index) ? Entries[index].sound : null;
    }

    public virtual string getAnimationDialog(int index)
    {
        return isEntry(index) ? Entries[index].animation : null;
    }

    private int chooseNext(Kind kind, int last)
    {
        for (int step = 1; step <= Entries.Length; step++)
        {
            int i = (last + step) % Entries.Length;
            if (Entries[i] != null && Entries[i].kind == kind)
                return i;
        }
        return -1;
    }

    private bool isEntry(int index)
    {
        return index >= 0 && index < Entries.Length && Entries[index] != null;
    }
}
