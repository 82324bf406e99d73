/*
 * Carries bytes over TCP either as a server or as an auto-connecting client, as settings.Mode
 * selects at Start. Received bytes from either side go through readMessage to OnReadBytes, and
 * connects and disconnects map to GoActive and GoInactive.
 */
using RedCorona.Net;

using System;
using System.Linq;

using Utilities.Sockets;

namespace DriverUtils.PhysicalLayer.TcpIP
{
	public class TcpIpHardwareLevel : HardwareLevel<TcpIpHardwareSettings>
	{
		public static void Register(ProtocolPhysicalLayerFactory physicalLayerFactory)
		{
			physicalLayerFactory.Register<TcpIpHardwareLevel, TcpIpHardwareSettings>(ProtocolPhysicalLayer.TcpIp);
		}

		private AutoConnectSocket client;
		private Server server;

		private void readMessage(ClientInfo ci, byte[] bytes, int len)
		{
            raiseOnReadBytes(bytes, len);
		}

		public override void Start()
		{
			// Closes any earlier client or server so a repeated Start does not leave a second one
			// open.
			Stop();

			if (settings.Mode == TcpIpMode.Server)
			{
				server = new Server(settings.Port, newConnection);
			}
			else
			{
               
				client = new AutoConnectSocket(
					readMessage,
					new ClientSettings
                    {
                        Address = settings.Host,
                        Port = settings.Port,                      
                    },
					GoActive, GoInactive
				);
			}
		}

		private bool newConnection(Server serv, ClientInfo new_client)
		{
			new_client.OnReadBytes +=
				readMessage;

			// Every accepted client raises OnStarted and each client's close raises OnStoped, so
			// with several clients the events follow each connection, not the server as a whole.
			GoActive();
			new_client.OnClose += (o) =>
			                      	{
			                      		GoInactive();
			                      		return;
			                      	};
			return true;
		}

		public override void Write(byte[] message)
		{
			if (settings.Mode == TcpIpMode.Client)
			{
				client.Send(message);
			}
			else
			{
				try
				{
					server.Broadcast(message);
				}
				catch (Exception)
				{
					closeClients();
				}
			}
		}

		private void closeClients()
		{
			// Copied to an array so the loop does not enumerate server.Clients while kicking
			// clients from it.
			var clients = server.Clients.Cast<ClientInfo>().ToArray();
			foreach (var c in clients)
			{
				server.KickClient(c);
			}            
		}

		public override void Stop()
		{
			if (client != null)
				client.Close();

			if (server != null)
				server.Close();
		}
	}
}
