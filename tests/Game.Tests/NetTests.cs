/*
 * Covers the network helpers. RequestTextUrl gets a reply from a ServerStandIn, and its callback
 * gets null when nothing listens on the port. BGSocketReceiveHandler passes received bytes to its
 * owner and reports exactly one disconnect when its socket closes, then its thread ends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetTests
{
    /// <summary>Runs frames until done holds (at most 10 s).</summary>
    static void Frames(Func<bool> done)
    {
        // Unlike the other helpers this one has no assertion, so callers must check their own
        // result.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(5))
            Engine.Frame(0.02f);
    }

    [Fact]
    public void RequestTextUrlGetsTheServersReplyWithTheRequestsValues()
    {
        Engine.Reset();
        using (ServerStandIn server = ServerStandIn.Start())
        {
            object reply = null;
            // Saves 2500 with session k1 and waits for the callback's reply.
            BJRequestURL.RequestTextUrl(server.HttpUrl + "/main/bank.php?ac=save&sessionKey=k1&amount=2500", data => reply = data);
            Frames(() => reply != null);
            // The 50,000 the stand-in's bank holds, and the amount deposited.
            Assert.StartsWith("{\"ret\":0,\"msg\":\"\",\"bank\":\"52500\"", reply as string);
        }
    }

    [Fact]
    public void RequestToAPortWhereNothingListensReachesTheFailurePath()
    {
        Engine.Reset();
        // Listening on port 0 and stopping again leaves a free port with nothing listening.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        bool called = false;
        object reply = "none";
        BJRequestURL.RequestTextUrl("http://127.0.0.1:" + port + "/main/caijing.php", data => { called = true; reply = data; });
        Frames(() => called);
        Assert.True(called);
        // On the failure path the callback still runs, with null data.
        Assert.Null(reply);
    }

    [Fact]
    public void ReceiveHandlerReportsOneDisconnectWhenItsSocketClosesAndStops()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Connect((IPEndPoint)listener.LocalEndpoint);
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            var owner = new Owner();
            // run runs on a background thread, so a handler that did not stop would not keep the
            // test process alive.
            var thread = new Thread(new BGSocketReceiveHandler(socket, owner).run) { IsBackground = true };
            thread.Start();
            peer.GetStream().Write(new byte[] { 1, 2, 3 });
            // The sleep lets the three bytes arrive before the local socket is closed.
            Thread.Sleep(100);
            socket.Close();

            // Closing the socket must end run within a second, after 3 bytes were received and
            // exactly one disconnect was reported.
            Assert.True(thread.Join(1000));
            Assert.Equal(3, owner.received);
            Assert.Equal(1, owner.disconnects);
        }
        listener.Stop();
    }

    /// <summary>
    /// Counts received bytes and disconnects. The connect callbacks are not needed here.
    /// </summary>
    class Owner : BGISocket
    {
        public int received, disconnects;
        public void receiveData(byte[] data) { received += data.Length; }
        public void scoketDiconnected() { disconnects++; }
        public void socketConnected() { }
        public void socketConnectFail() { }
    }
}
