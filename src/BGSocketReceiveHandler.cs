using UnityEngine;
using System;
using System.Threading;
using System.Net.Sockets;


public class BGSocketReceiveHandler  {
	
	private readonly BGISocket bgISocket;
	private readonly Socket socket;
	public BGSocketReceiveHandler(Socket inSocket, BGISocket inBGISocket)
	{
        socket = inSocket;
        bgISocket = inBGISocket;
	}
	public void run()
	{
		// Polls every 10 ms until the socket fails (it was closed): that reports one disconnect
		// and ends the loop.
		while(true)
		{
			try{
		
			int available=0;
			// Reads only the bytes already available. An empty read passes nothing on.
			available= socket.Available;
			byte[] byteArray = new byte[available];
			if(socket != null)
				socket.Receive(byteArray);
			if(available!=0)
			{
				bgISocket.receiveData(byteArray);
				
			}}		
			catch(Exception ex)
			{
				Debuger.LogWarning(ex.ToString());
				bgISocket.scoketDiconnected();
				return;
			}
			
			Thread.Sleep(10);
			
				
			
		}
	}
	
}
