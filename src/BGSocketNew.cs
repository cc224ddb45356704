using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// TCP client of the table and task sockets. It connects and then receives through a
/// BGSocketReceiveHandler on a thread of its own; what happens there (connected, connect failed,
/// data, disconnected) is queued and reported to the owner from onUpdate, on the main thread.
/// Strings go out as UTF-8 bytes as given (the callers end them with '\0').
/// </summary>
public class BGSocketNew : BGISocket
{
    public string socketName;

    private BGISocket owner;
    private Socket socket;
    private readonly Queue<Action<BGISocket>> events = new Queue<Action<BGISocket>>();

    public BGSocketNew(BGISocket owner)
    {
        this.owner = owner;
    }

    public void connect(string host, int port)
    {
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        BGISocket self = this;
        socket = s;
        Thread thread = new Thread(() =>
        {
            try
            {
                s.Connect(host, port);
            }
            catch (Exception e)
            {
                Debuger.LogWarning(socketName + " connect to " + host + ":" + port + " failed: " + e.Message);
                self.socketConnectFail();
                return;
            }
            self.socketConnected();
            new BGSocketReceiveHandler(s, this).run();
        });
        thread.IsBackground = true;
        thread.Start();
    }

    public void sendString(string s)
    {
        try
        {
            socket.Send(Encoding.UTF8.GetBytes(s));
        }
        catch (Exception e)
        {
            Debuger.LogWarning(socketName + " send failed: " + e.Message);
        }
    }

    /// <summary>
    /// Closes the connection; the receive thread then reports the disconnect.
    /// </summary>
    public void disconnect()
    {
        if (socket != null)
            socket.Close();
    }

    /// <summary>
    /// Closes the connection and reports nothing more to the owner.
    /// </summary>
    public void release()
    {
        owner = null;
        disconnect();
    }

    public void onUpdate(float dt)
    {
        while (true)
        {
            Action<BGISocket> e;
            lock (events)
            {
                if (events.Count == 0 || owner == null)
                    return;
                e = events.Dequeue();
            }
            e(owner);
        }
    }

    private void post(Action<BGISocket> e)
    {
        lock (events)
            events.Enqueue(e);
    }

    void BGISocket.receiveData(byte[] data)
    {
        post(o => o.receiveData(data));
    }

    void BGISocket.socketConnected()
    {
        post(o => o.socketConnected());
    }

    void BGISocket.socketConnectFail()
    {
        post(o => o.socketConnectFail());
    }

    void BGISocket.scoketDiconnected()
    {
        post(o => o.scoketDiconnected());
    }
}
