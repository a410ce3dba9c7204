/*
 * Wraps a Windows Forms control in a remoting transparent proxy, so that method calls made through
 * the proxy run on the control's UI thread. Create builds the proxy. Each call on it reaches
 * Invoke, which finds the method by name and argument types, and runs it through Control.Invoke
 * when InvokeRequired is set, or directly otherwise. The result goes back in a ReturnMessage.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Reflection;
using Logging;

namespace GUITools {
    public class ControlWrapper<C>:RealProxy where C:Control{
        C c;

        private ControlWrapper(C o):base(o.GetType()) {
            this.c = o;
        }

        public static C Create(C o){
            ControlWrapper<C> w = new ControlWrapper<C>(o);
            return w.GetTransparentProxy() as C;
        }

        private delegate object Invoker_Delegate(object[] args, MethodInfo mi);
        private object Invoker(object[] args, MethodInfo mi) {
            return mi.Invoke(c, args);
        }

        public override IMessage Invoke(IMessage msg) {
            IDictionary methodProps = msg.Properties;
            String methodName = methodProps["__MethodName"] as String;
            object[] args = methodProps["__Args"] as object[];

            // A null argument has no runtime type, so the declared parameter type from the message
            // signature is used instead.
            Type[] argsTypes = new Type[args.Length];
            for(int i = 0; i < args.Length; i++) {
                if(args[i]!=null)
                    argsTypes[i] = args[i].GetType();
                else
                    argsTypes[i] = ((Type[])methodProps["__MethodSignature"])[i];
            }

            MethodInfo mi = null;

            try {
                mi = c.GetType().GetMethod(methodName, argsTypes);
            } catch {
                Log.Instance.writeLine("CONTROLWRAPPER_EXCEPTION>"+c.GetType()+"--"+methodProps["__MethodName"]);
                mi = c.GetType().GetMethod(methodName);
            }

            object res;
            if(c.InvokeRequired) {
                Invoker_Delegate id = new Invoker_Delegate(Invoker);
                res = c.Invoke(id, new object[] { args, mi });
            } else {
                res = mi.Invoke(c, args);
            }

            // Only the return value is passed back; out and ref arguments are not copied.
            return new ReturnMessage(res, null, 0, null, null);
        }
    }

}
