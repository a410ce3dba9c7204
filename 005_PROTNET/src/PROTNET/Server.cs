using System;
using System.Runtime.Remoting; // ObjRef
using System.Runtime.Remoting.Activation; // ActivationServices
using System.Runtime.Remoting.Messaging; // IMethodCallMessage
using System.Runtime.Remoting.Proxies; // RealProxy
using System.Runtime.Remoting.Services; // RemotingServices
using System.Runtime.Remoting.Lifetime; // ILease
using System.Runtime.Serialization; // SerializationEntry
using System.Runtime.InteropServices; // MarshalAsAttribute


namespace ProtocolsNet {
    [CLSCompliant(true)]
    public partial class AbstractServer : RealProxy {
        Type m_type;
        Verbindung m_Verbindung;


        public AbstractServer(Verbindung v, Type type) : base(type) {
            m_type = type;
            m_Verbindung = v;
        }

        public virtual object Server {
            get {
                return GetTransparentProxy();
            }
        }

        public virtual Verbindung CurrentVerbindung {
            get {
                return m_Verbindung;
            }
        }
    }

    [CLSCompliant(true)]
    public class Server : AbstractServer {
        public Server(Verbindung v) : base(v, typeof(IDorbetec)) {
        }
    }

}
