// Stand-in for the FingerGestures toolbox's TBComponent, the base of its gesture components: it holds
// the finger that raised the last gesture and sends the gesture's message to its object. A host click
// on the object is a one-finger tap, which a tap component (RaiseTap) raises.
using UnityEngine;

public class TBComponent : MonoBehaviour
{
    public delegate void EventHandler<T>(T sender);

    /// <summary>The name of the message a gesture sends, with the component as its argument.</summary>
    public class Message
    {
        internal readonly string methodName;

        public Message(string methodName) { this.methodName = methodName; }
    }

    public int FingerIndex { get; protected set; }

    public Vector2 FingerPos { get; protected set; }

    void OnClick()
    {
        System.Reflection.MethodInfo tap = GetType().GetMethod("RaiseTap");
        if (tap != null) tap.Invoke(this, new object[] { 0, (Vector2)Input.mousePosition, 1 });
    }

    protected void Send(Message msg)
    {
        gameObject.SendMessage(msg.methodName, this, SendMessageOptions.DontRequireReceiver);
    }
}
