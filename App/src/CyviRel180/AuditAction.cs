namespace CyviRel180
{
    /// <summary>
    /// Actions that may be recorded in the audit log.
    /// </summary>
    public enum AuditAction
    {
        /// <summary>
        /// Program started
        /// </summary>
        Startup = 1,
        /// <summary>
        /// Program closed
        /// </summary>
        ExitProgram = 2,
        /// <summary>
        /// ID 0 initialised with credit.
        /// </summary>
        InitialCredit = 3,
        /// <summary>
        /// Every member has an explicit number, so adding or reordering members leaves existing
        /// values unchanged. No member uses 0, so a default AuditAction matches no named action.
        /// </summary>
        AuthorisedIDChange = 4,
        /// <summary>
        /// Attempt to switch engineer failed.
        /// </summary>
        IDChangeFailure = 5,
        /// <summary>
        /// Successful change in the current ID
        /// </summary>
        IDChangeComplete = 6,
        /// <summary>
        /// A valid SKU that is supported is inserted after the current pack has been unloaded.
        /// </summary>
        PackInvalid = 7,
        /// <summary>
        /// Numbers run without gaps from 1 to 18, and the obsolete TestSelected still keeps 13, so
        /// a new action should take 19 or above instead of reusing a number.
        /// </summary>
        CreditExhausted = 8,
        /// <summary>
        /// User has asserted pack access for the current part 
        /// </summary>
        PartUnlocked = 9,
        /// <summary>
        /// Records credit charges at the start of testing.
        /// </summary>
        CreditDeduction = 10,
        /// <summary>
        /// An selection has been made in the current Test selection combo.
        /// </summary>
        StepSelection = 11,
        /// <summary>
        /// User confirms current step selection
        /// </summary>
        ConfirmCharge = 12,
        /// <summary>
        /// Obsolete.
        /// </summary>
        TestSelected = 13,
        /// <summary>
        /// Program has entered engineer state.
        /// </summary>
        StartTest = 14,
        /// <summary>
        /// User has tried to return to idle state.
        /// </summary>
        StopTest = 15,
        /// <summary>
        /// A new step has started.
        /// </summary>
        StepStarted = 16,
        /// <summary>
        /// A step has ended.
        /// </summary>
        StepEnded = 17,
        /// <summary>
        /// A step execution has 'failed'.
        /// </summary>
        StepHalted = 18
    }
}
