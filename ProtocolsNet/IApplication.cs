/*
 * Abstract callback that Verbindung stores through SetApplication; subclasses implement
 * MessageReceived.
 */
using System;

namespace ProtocolsNet {

	[CLSCompliant(true)]
	public abstract class IApplication {
		public abstract void MessageReceived();
	}
}
