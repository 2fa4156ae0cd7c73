/*
 * Forms the base of the controller's connection states, which all share one ControllerData record.
 * Each state moves on by returning the next state from Step, Tick and the other hooks. Returning
 * this keeps the current state, while setting LastError and returning a new ConnectionStarter
 * restarts the connection.
 */
using System;

namespace App
{
    public abstract class ConnectionState
    {
        protected string description;

        protected PumpController.ControllerData context;

        public abstract ConnectionState Step();

        public abstract ConnectionState Tick();

        public ConnectionState(PumpController.ControllerData data)
        {
            // Sets a default description, which subclasses replace after this constructor runs.
            this.description = StringTable.GetString(8665);
            this.context = data;
        }

        public string Description
        {
            get {  return description; }
        }

        public virtual ConnectionState Resume()
        {
            return this;
        }

        public virtual ConnectionState Abort()
        {
            // Only the log write depends on View being present. The error code is set and the
            // restart is returned either way.
            if (this.context.View != null)
            {
                ((ILogSink)this.context.View).Write(SingletonHolder100.Format(StringTable.GetString(9583), Array.Empty<object>()));
            }
            this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11416);
            return new ConnectionStarter(this.context);
        }

        public virtual ConnectionState Validate()
        {
            // When the device check fails, Logger2.Enabled selects which message and error code
            // are used, but both branches restart. A passing check keeps the current state.
            if (!this.context.Device.Check(ResourceLookup.GetFlag(11420) != 0))
            {
                if (Logger2.Enabled)
                {
                    if (this.context.View != null)
                    {
                        ((ILogSink)this.context.View).Write(SingletonHolder100.Format(StringTable.GetString(10771), Array.Empty<object>()));
                    }
                    this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11424);
                }
                else
                {
                    if (this.context.View != null)
                    {
                        ((ILogSink)this.context.View).Write(SingletonHolder100.Format(StringTable.GetString(9687), Array.Empty<object>()));
                    }
                    this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11428);
                }
                return new ConnectionStarter(this.context);
            }
            return this;
        }
    }
}
