/*
 * Parser state that reports its description and sets a device target when entered. On Advance or
 * Resume it checks whether the device's current value exceeds a configured threshold or the retry
 * budget is spent. If either holds, it stops the device, sets Started, invokes OnClose if one is
 * set and returns InitialState4; otherwise it stays.
 */
namespace App
{
    public sealed class ConnectState : ParserState2
    {
        
        /// <summary>
        /// Retry budget loaded from resources; only Resume reduces it, by a resource-defined step.
        /// </summary>
        private int retriesLeft = ResourceLookup.GetFlag(81280);
        
        public ConnectState(DocumentEditor.EditorState d) : 
                base(d)
        {
            this.Description = StringTable.GetString(71342);
            this.Context = d;
ParserState2.ReportError(this.Context, this.Description);
            bool g = this.Context.Device.SetTarget(new ChangeNotice(ResourceLookup.GetValue(81284), ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(81292)))));
        }
        
        public override ParserState2 Open()
        {
return this;
        }
        
        public override ParserState2 Fail()
        {
return this;
        }
        
        public override ParserState2 Advance()
        {
return this.CheckCompletion();
        }
        
        public override ParserState2 Flush()
        {
return this;
        }
        
        public override ParserState2 Report()
        {
return this;
        }
        
        public override ParserState2 Resume()
        {
this.retriesLeft -= ResourceLookup.GetFlag(81256);
return this.CheckCompletion();
        }
        
        public override ParserState2 Validate()
        {
return this;
        }
        
        private ParserState2 CheckCompletion()
        {
            // Either condition alone ends the run, so reaching the threshold stops the device even
            // while retries remain.
            if (((ChangeNotice.Exceeds(this.Context.Device.CurrentValue, new ChangeNotice(ResourceLookup.GetValue(81260), ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(81268)))))) || (this.retriesLeft <= ResourceLookup.GetFlag(81272))))
            {
this.Context.Device.Stop();
this.Context.Started = (ResourceLookup.GetFlag(81276) != 0);
if ((this.Context.OnClose != null))
{
InstanceHolder0632.Invoke(this.Context.OnClose);
}
return new InitialState4(this.Context);
            }
return this;
        }
    }
}
