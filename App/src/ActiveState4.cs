/*
 * Runs the active phase of the pump connection. Step copies device readings into the shared
 * Parameters, and Tick waits on Interlock2 before making one pass of checks over those copies.
 * Whatever that pass finds, Tick sets a LastError code, logs and hands control to a new
 * ConnectionStarter on the same data.
 */
namespace App
{
    public sealed class ActiveState4 : ConnectionState
    {
        /// <summary>
        /// The tolerance band is built once, from Target and Limit, when the state is created.
        /// </summary>
        private ItemCache<ChangeNotice> range;

        /// <summary>
        /// Once true, Tick returns this without running any checks. It starts from one configured
        /// flag and is reassigned from another just before the checks.
        /// </summary>
        private bool finished;

        public ActiveState4(PumpController.ControllerData data) : base(data)
        {
            this.description = StringTable.GetString(11474);
            this.context = data;
            this.range = new ItemCache<ChangeNotice>(ChangeNotice.Subtract(this.context.Target, this.context.Limit), ChangeNotice.Add(this.context.Target, this.context.Limit));
            this.finished = (ResourceLookup.GetFlag(11520) != 0);
        }

        public override ConnectionState Step()
        {
            // Refreshes the snapshot that Tick validates. For these three values the checks use
            // whatever the latest Step copied, not live device values.
            this.context.Parameters.MeasuredValue = this.context.Device.MeasuredValue;
            this.context.Parameters.Rate = this.context.Device.Rate;
            this.context.Parameters.Level = this.context.Device.Reading;
            return this;
        }

        public override ConnectionState Tick()
        {
            if (this.finished)
            {
                return this;
            }
            // While Interlock2 is below the configured threshold, it is advanced by a configured
            // step and the state stays active. The checks below run only after the counter has
            // caught up.
            if (Label2.LessThan(this.context.Interlock2, new Label2(ResourceLookup.GetValue(11472), (Label2.TokenKind)ResourceLookup.GetFlag(11480))))
            {
                this.context.Interlock2 = Label2.Add(this.context.Interlock2, new Label2(ResourceLookup.GetValue(11484), (Label2.TokenKind)ResourceLookup.GetFlag(11492)));
                return this;
            }
            this.finished = (ResourceLookup.GetFlag(11496) != 0);
            // The first failed check ends the tick, so a value outside the band hides any later
            // rate, level or limit problem.
            if (!this.range.Contains(this.context.Parameters.MeasuredValue))
            {
                ((ILogSink)this.context.View).Write(InstanceHolder110.Format(StringTable.GetString(10991), this.context.Parameters.MeasuredValue.ToString(), this.range.Minimum.ToString(), this.range.Maximum.ToString()));
                this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11500);
                return new ConnectionStarter(this.context);
            }
            if (CacheKey.LessThan(this.context.Parameters.Rate, this.context.Offset))
            {
                ((ILogSink)this.context.View).Write(InstanceHolder110.Format(StringTable.GetString(11086), this.context.Parameters.Rate.ToString(), this.context.Parameters.Rate.ToString(), this.context.Offset.ToString()));
                this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11504);
                return new ConnectionStarter(this.context);
            }
            if (!Bounds.GetInstance().Contains(this.context.Parameters.Level))
            {
                ((ILogSink)this.context.View).Write(InstanceHolder110.Format(StringTable.GetString(11209), this.context.Parameters.Level.ToString(), Bounds.GetInstance().Minimum.ToString(), Bounds.GetInstance().Maximum.ToString()));
                this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11508);
                return new ConnectionStarter(this.context);
            }
            // Reached only after all three values pass. The limit sent is the level minus Floor,
            // and a rejected call gets its own error code.
            if (!this.context.Device.SetLimit(CacheKey.Subtract(this.context.Parameters.Level, this.context.Floor)))
            {
                ((ILogSink)this.context.View).Write(Holder0652.Format(StringTable.GetString(11312), this.context.Parameters.Level.ToString()));
                this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11512);
                return new ConnectionStarter(this.context);
            }
            ((ILogSink)this.context.View).Write(Holder0652.Format(StringTable.GetString(11425), CacheKey.Subtract(this.context.Parameters.Level, this.context.Floor).ToString()));
            this.context.LastError = (PumpController.ErrorCode)ResourceLookup.GetFlag(11516);
            return new ConnectionStarter(this.context);
        }
    }
}
