/*
 * NetworkComponent for the outer connection, with WebSocket as the default protocol. The awake
 * systems call the base Awake with that protocol, optionally with an address, and then install a
 * new OuterMessageDispatcher. Load replaces the dispatcher again, and Update forwards each frame.
 */
namespace ETModel
{
	public class NetOuterComponent: NetworkComponent
	{
		public NetworkProtocol Protocol = NetworkProtocol.WebSocket;
	}

	[ObjectSystemAttribute]
	public class NetOuterComponentAwakeSystem : AwakeSystem<NetOuterComponent>
	{
		public override void Awake(NetOuterComponent self)
		{
			// Protocol is read here, so any other value must be set before Awake runs.
			self.Awake(self.Protocol);
			self.MessageDispatcher = new OuterMessageDispatcher();
		}
	}

	[ObjectSystemAttribute]
	public class NetOuterComponentAwake1System : AwakeSystem<NetOuterComponent, string>
	{
		public override void Awake(NetOuterComponent self, string address)
		{
			self.Awake(self.Protocol, address);
			self.MessageDispatcher = new OuterMessageDispatcher();
		}
	}

	[ObjectSystemAttribute]
	public class NetOuterComponentLoadSystem : LoadSystem<NetOuterComponent>
	{
		public override void Load(NetOuterComponent self)
		{
			self.MessageDispatcher = new OuterMessageDispatcher();
		}
	}

	[ObjectSystemAttribute]
	public class NetOuterComponentUpdateSystem : UpdateSystem<NetOuterComponent>
	{
		public override void Update(NetOuterComponent self)
		{
			self.Update();
		}
	}
}
