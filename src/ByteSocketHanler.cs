using UnityEngine;

/// <summary>
/// The hall's connection on the persistent "Socket" object: the task server socket beside it, which
/// the hall logs into with the pkey. disconnectServer closes it when the hall is left for the
/// login.
/// </summary>
public class ByteSocketHanler : MonoBehaviour
{
    public static ByteSocketHanler onlyone = null;

    void Awake()
    {
        if (onlyone == null)
            onlyone = this;
    }

    public void disconnectServer()
    {
        BJTaskServerSocketHandler taskSocket = GetComponent<BJTaskServerSocketHandler>();
        if (taskSocket != null)
            taskSocket.disconnect();
    }
}
