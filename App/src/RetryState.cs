/*
 * Keeps sampling board channels after the handshake and posts formatted target-versus-actual
 * messages to the context handler. A countdown paces Resume, and a shared StableTime total grows
 * in Flush, Report and Resume. Once StableTime passes a limit, the state stops and returns
 * ConnectState. While the stopped flag is set, Advance, Flush and Report do nothing and return
 * this state. The constructor clears the board and loads the countdown from countdownStart.
 */
namespace App
{
    public sealed class RetryState
    : ParserState2
    {
        /// <summary>
        /// Set when this state gives up, by Fail or by a StableTime overrun. Advance, Flush and
        /// Report check it, but Resume does not.
        /// </summary>
        private bool stopped;
        /// <summary>
        /// Counts down in Resume while StartPoint2 has reached its mark, and is reloaded from
        /// countdownStart when it hits the floor or when Report sees the mark.
        /// </summary>
        private int countdown;
        private int countdownStart = ResourceLookup.GetFlag(81252);
        public
        RetryState(
        DocumentEditor.EditorState context
        )
        : base(context)
        {
            this.Description =
            StringTable.GetString
            (71315);
            this.Context
            = context;
ParserState2.ReportError
(this.Context,
this.Description
);

            // The board is reset after the countdown is loaded, so the first Advance reads fresh
            // board values.
            this.countdown = this.countdownStart;
            this.ResetBoard();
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
            // The flag and the error code are set on the way out to ConnectState.
            this.stopped = ResourceLookup.GetFlag(81092) != 0;
            this.Context.Error = (TestStep.ErrorType)
            ResourceLookup.GetFlag(81096)
            ;
            return new ConnectState(
            this.Context);
        }
public override
        ParserState2
        Advance
        ()
{
// Channels 1 to 4 are stored as results, then reported together in one message.
if (
!this.stopped) {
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
var
 handler = 
        this.Context.
Handler;
var format =
        StringTable.GetString
        (73916)
        ;
// Both the array size and each slot index come from ResourceLookup, so the order in which values
// fill the format placeholders depends on those lookups and not on the order of the lines below.
var values = new object
			[
			ResourceLookup.GetFlag(81100)
			];
values[ResourceLookup.GetFlag(81104)]
 = 

        this.Context.
Board.
Channel1Target
.ToString();
values[ResourceLookup.GetFlag(81108)]
 = 

        this.Context.
Board.
Channel1
.ToString();
values[ResourceLookup.GetFlag(81112)]
 = 

        this.Context.
Board.
Channel2Target
.ToString();
values[ResourceLookup.GetFlag(81116)]
 = 

        this.Context.
Board.
Channel2
.ToString();
values[ResourceLookup.GetFlag(81120)]
 = 

        this.Context.
Board.
Channel3
.ToString();
values[ResourceLookup.GetFlag(81124)]
 = 

        this.Context.
Board.
Channel4
.ToString();
SingletonHolder094.
Post
(handler,
        SingletonHolder100.
Format
(format,
values)
);
}
            return this;
        }
public override
        ParserState2
        Flush
        ()
{
// Channel5 is stored and reported, then StableTime grows by one step.
if (
!this.stopped) {

    this.Context.
Results.Channel5.
Value
 = 

this.Context.
Board.
Channel5
;
SingletonHolder094.
Post(this.Context.
Handler
, 
        SingletonHolder111.
Format(StringTable.GetString
(74054)
, this.Context.
Board.
Channel5Target
.ToString()
, this.Context.
Board.
Channel5
.ToString()
)
);
    // StableTime lives on the shared context and is not reset in this class, so it keeps any total
    // built up before this state was entered.
    this.Context.StableTime =
    ComparableValue.Add(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81128)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81136)
    )
    );
    if 
    (
    ComparableValue.IsGreater(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81140)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81148)
    )
    )
    )
    {
        // Passing the StableTime limit ends this state, and control goes to ConnectState.
        this.stopped = ResourceLookup.GetFlag(81152) != 0;
        return new ConnectState(
    this.Context);
    }
}
            return this;
        }
public override
        ParserState2
        Report
        ()
{
if (
!this.stopped) {

    this.Context.
Results.Channel6.
Value
 = 

this.Context.
Board.
Channel6
;
SingletonHolder094.
Post(this.Context.
Handler
, 
        SingletonHolder111.
Format(StringTable.GetString
(74093)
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
// When StartPoint2 has reached its mark, Report also reloads the countdown, captures Channel5 and
// adds a StableTime step, doing part of Resume's work outside the countdown.
if (
Label2.IsReached(this.Context.StartPoint2[
                ResourceLookup.GetFlag(81156)
                ]
                ,
new				Label2
				(
				ResourceLookup.GetNumber(81160)
				,
				(Label2.TokenKind)
				ResourceLookup.GetFlag(81168)
				)
                )
)
{
this.countdown = this.countdownStart;
this.Context.
Results.Channel5.
Value
 = 

this.Context.
Board.
Channel5
;
    this.Context.StableTime =
    ComparableValue.Add(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81172)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81180)
    )
    );
    if 
    (
    ComparableValue.IsGreater(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81184)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81192)
    )
    )
    )
    {
    this.stopped = ResourceLookup.GetFlag(81196) != 0;
    return new ConnectState(
    this.Context);
    }
}
}
return this;
}
/// <summary>
/// Resume ignores the stopped flag and acts only when the StartPoint2 mark has been reached.
/// </summary>
public override
        ParserState2
        Resume
        ()
{
if (
Label2.IsReached(this.Context.StartPoint2[
                ResourceLookup.GetFlag(81200)
                ]
                ,
new				Label2
				(
				ResourceLookup.GetNumber(81204)
				,
				(Label2.TokenKind)
				ResourceLookup.GetFlag(81212)
				)
                )
) {
RetryState state = this;
// Suppose the start is 3, the step is 1 and the floor is 0: the countdown goes 2, then 1, then 0,
// so the third qualifying Resume runs the block below and reloads the countdown to 3.
var remaining = this.countdown - ResourceLookup.GetFlag(81216);
state.countdown = remaining;
            // On reaching the floor, channels 5 and 6 are captured, Channel6 is reported and
            // StableTime grows, with the same limit check as in Flush.
            if (remaining <= ResourceLookup.GetFlag(81220))
            {
this.countdown = this.countdownStart;
this.Context.
Results.Channel5.
Value
 = 

this.Context.
Board.
Channel5
;

this.Context.
Results.Channel6.
Value
 = 

this.Context.
Board.
Channel6
;
SingletonHolder094.
Post(this.Context.
Handler
, 
        SingletonHolder111.
Format(StringTable.GetString
(74093)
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

    this.Context.StableTime =
    ComparableValue.Add(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81224)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81232)
    )
    );
    if 
    (
    ComparableValue.IsGreater(this.Context.StableTime,
    new ComparableValue
    (
    ResourceLookup.GetNumber(81236)
    ,
    (ComparableValue.DateStyle)
    ResourceLookup.GetFlag(81244)
    )
    )
    )
    {
        this.stopped = ResourceLookup.GetFlag(81248) != 0;
        return new ConnectState(
    this.Context);
    }
}
}
return this;
}
        /// <summary>
        /// Called only from the constructor.
        /// </summary>
        private void ResetBoard(){
			this.Context.Board.Reset();
		}
    }
}
