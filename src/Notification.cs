/*
 * Carries a sender, a name and optional data; the two-argument constructor leaves data null.
 */
using UnityEngine;

[System.Serializable]
public class Notification
{
    public System.Object sender;
    public string name;
    public System.Object data;

    public Notification(System.Object aSender, string aName)
    {
        sender = aSender;
        name = aName;
        data = null;
    }

    public Notification(System.Object aSender, string aName, System.Object aData)
    {
        sender = aSender;
        name = aName;
        data = aData;
    }
}
