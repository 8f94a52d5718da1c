/*
 * Attributes and systems for message handling. MessageAttribute tags a type with a main/sub id
 * pair and a receive flag, JsonMessageAttribute with two such pairs, and MessageHandlerAttribute
 * with an optional AppType. The two system classes forward the Awake and Load calls for
 * MessageDispatherComponent to that component's own methods.
 */
using System;

namespace ETModel
{
    public class MessageAttribute : BaseAttribute
    {
        public MessageAttribute(byte idMain, byte idSub, bool receive)
        {
            this.IdMain = idMain;
            this.IdSub = idSub;
            this.Receive = receive;
        }

        public byte IdMain { get; }

        public byte IdSub { get; }

        public bool Receive { get; }
    }

    public class JsonMessageAttribute : BaseAttribute
    {
        /// <summary>
        /// Stores a second main/sub id pair in idMainJson and idSubJson, next to IdMain and IdSub.
        /// </summary>
        public JsonMessageAttribute(byte idMain, byte idSub, byte idMainJson, byte idSubJson)
        {
            IdMain = idMain;
            IdSub = idSub;
            this.idMainJson = idMainJson;
            this.idSubJson = idSubJson;
        }

        public byte IdMain { get; }

        public byte IdSub { get; }
        public byte idMainJson { get; }
        public byte idSubJson { get; }
    }




    [ObjectSystemAttribute]
    public class MessageDispatherComponentAwakeSystem : AwakeSystem<MessageDispatherComponent>
    {
        public override void Awake(MessageDispatherComponent t)
        {
            t.Awake();
        }
    }

    [ObjectSystemAttribute]
    public class MessageDispatherComponentLoadSystem : LoadSystem<MessageDispatherComponent>
    {
        public override void Load(MessageDispatherComponent self)
        {
            self.Load();
        }
    }

    public class MessageHandlerAttribute : BaseAttribute
    {
        public AppType Type { get; }
        /// <summary>
        /// Leaves Type at AppType's default value.
        /// </summary>
        public MessageHandlerAttribute()
        {
        }
        public MessageHandlerAttribute(AppType appType)
        {
            this.Type = appType;
        }
    }
}
