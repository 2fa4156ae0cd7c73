/*
 * Runs one phase of a state machine over a shared editor context, in which each override either
 * returns this state to stay put or returns a new state to move on. The constructor reports its
 * description, restarts the elapsed-time clock and shows a status message. Advance, Flush and
 * Report copy live board channel readings into the result slots. Advance moves to RetryState once
 * the Channel4 reading falls within the limits. Resume and Fail lead back to ConnectState.
 */
using System;
namespace App
{
    public sealed class HandshakeState
    : ParserState2
    {
        public
        HandshakeState(
        DocumentEditor.EditorState context
        )
        : base(context)
        {
            this.Description =
            StringTable.GetString
            (73877);
            this.Context
            = context;
ParserState2.ReportError
(this.Context,
this.Description
);


            // Resume adds to ElapsedTime on each call, so zeroing it here makes the timeout count
            // from entry into this state.
            this.Context.ElapsedTime = this.Context.ZeroTime;
            this.Context.StatusMessage = 
            Converter2.
            Translate
            (
            StringTable.GetString
            (71495)
            );
            InstanceHolder0632.Post
            (this.Context.StatusView
            );
        }
        public override
        ParserState2
        Open
        ()
        {
            return this;
        }
        public override
        ParserState2
        Fail
        ()
        {
            // The error code is set on the shared context before the switch, so ConnectState
            // receives it.
            this.Context.Error = (TestStep.ErrorType)
            ResourceLookup.GetFlag
            (81060)
            ;
            return new ConnectState(
            this.Context);
        }
public override
        ParserState2
        Advance
        ()
{

// Channels 1 to 4 are copied first because the Limits test below reads the stored Channel4 result,
// not the board.
this.Context.
Results.Channel1.
Value
 = 

this.Context.
Board.
Channel1
;


this.Context.
Results.Channel2.
Value
 = 

this.Context.
Board.
Channel2
;

this.Context.
Results.Channel3.
Value
 = 

this.Context.
Board.
Channel3
;

this.Context.
Results.Channel4.
Value
 = 

this.Context.
Board.
Channel4
;
// When the reading is accepted, the status text set by the constructor is cleared and the view
// refreshed before moving on to RetryState; otherwise this state keeps sampling.
if 
(
this.Context.
Limits.
Contains
(this.Context.
Results.Channel4.
Value
)
)
{

this.Context.StatusMessage = string.Empty;
InstanceHolder0632.Post
(this.Context.StatusView
);

 return new RetryState(
this.Context
);
}
return this;
}

public override
        ParserState2
        Flush
        ()
{
    // Only Channel5 is captured here, with no transition.
    this.Context.
Results.Channel5.
Value
 = 

this.Context.
Board.
Channel5
;

            return this;
        }
public override
        ParserState2
        Report
        ()
{
    // The target and the actual Channel6 reading are posted to the handler as a formatted message
    // before the reading is stored.
    SingletonHolder094.
Post
(this.Context.
Handler
, 
        SingletonHolder111.
Format
(StringTable.GetString
(73838)
, this.Context.
Board.
Channel6Target
.ToString()
, this.Context.
Board.
Channel6
.ToString()
)
);

this.Context.
Results.Channel6.
Value
 = 

this.Context.
Board.
Channel6
;
    return this;
}
/// <summary>
/// Each call adds one fixed step to ElapsedTime and compares the total with a limit; past it, an
/// error is recorded and control returns to ConnectState.
/// </summary>
public override
        ParserState2
        Resume
        ()
        {this.Context.ElapsedTime =
        Label2.Add
        (this.Context.ElapsedTime,
        new Label2
        (
        ResourceLookup.GetNumber(81064)
        ,
        (Label2.TokenKind)
        ResourceLookup.GetFlag(81072)
        )
        );
        if 
        (
        Label2.IsGreater(this.Context.ElapsedTime,
        new Label2
        (
        ResourceLookup.GetNumber(81076)
        ,
        (Label2.TokenKind)
        ResourceLookup.GetFlag(81084)
        )
        )
        )
        {
        this.Context.Error = (TestStep.ErrorType)
        ResourceLookup.GetFlag(81088)
        ;
        return new ConnectState(
        this.Context);
        }
        return this;
        }
    }
}
