// Stand-in for the Unity engine's legacy networking (not rebuilt here): Network. Connect makes a real TCP
// connection to the server, timing it as the ping; no messages are exchanged.
using System;
using System.Diagnostics;
using System.Net.Sockets;

namespace UnityEngine
{
	public static class Network
	{
		const int TimeoutMs = 1000;
		static TcpClient server;
		static int ping;

		static Network() { Host.Resetting += Disconnect; }

		public static bool isClient => server != null;
		public static NetworkPlayer player => new NetworkPlayer(isClient ? 1 : -1);
		/// <summary>The server, once connected.</summary>
		public static NetworkPlayer[] connections => isClient ? new[] { new NetworkPlayer(0) } : new NetworkPlayer[0];

		/// <summary>Connects at once or fails (refused, or no answer within a second); the password is not checked.</summary>
		public static void Connect(string IP, int remotePort, string password)
		{
			Disconnect();
			var client = new TcpClient();
			var clock = Stopwatch.StartNew();
			try
			{
				if (client.ConnectAsync(IP, remotePort).Wait(TimeoutMs))
				{
					ping = (int)Math.Round(clock.Elapsed.TotalMilliseconds);
					server = client;
					return;
				}
			}
			catch (Exception) { }
			client.Dispose();
			Debug.Log("Failed to connect to " + IP + ":" + remotePort);
		}

		public static int GetAveragePing(NetworkPlayer player) => player.index == 0 && isClient ? ping : -1;

		public static void Disconnect()
		{
			server?.Dispose();
			server = null;
		}
	}
}
