/*
 * A test step that keeps its settings in value holders, captures the last measurement into
 * baseAmount on Execute and then hands ProcessPending to Scheduler. On each ProcessPending call,
 * baseAmount that is above a threshold drops by one step. Once it is no longer above the threshold
 * and a save is pending, ProcessPending clears the flag, unregisters itself and refreshes the
 * view. Evaluate overwrites baseAmount, and Tag shows it as text.
 */
#pragma warning disable 1591

namespace App
{
    public sealed partial class CalcBridge : TestStep
    {
        /// <summary>
        /// Each settable property below reads and writes the Value of its backing holder field, so
        /// the value lives in that holder and not in the property.
        /// </summary>
        public int MaxCount {
            get { return maxCount.Value ; }
            set { maxCount.Value = value ; }
        }
        
        public int DefaultCount {
            get { return defaultCount.Value ; }
            set { defaultCount.Value = value ; }
        }
        
        public Label2 MinAmount {
            get { return minAmount.Value ; }
            set { minAmount.Value = value ; }
        }
        
        public Label2 AnchorCell {
            get { return anchorCell.Value ; }
            set { anchorCell.Value = value ; }
        }
        
        /// <summary>
        /// Read-only here; Reset and CopyFrom replace this handler with one taken from a resource
        /// flag.
        /// </summary>
        public Callback NameHandler {
            get { return nameValue.Handler ; }
        }
        
        public int PageIndex {
            get { return pageIndexCell.Value ; }
            set { pageIndexCell.Value = value ; }
        }
        
        public double LowRate {
            get { return lowRate.Value ; }
            set { lowRate.Value = value ; }
        }
        
        public double MidRate {
            get { return midRate.Value ; }
            set { midRate.Value = value ; }
        }
        
        public double HighRate {
            get { return highRate.Value ; }
            set { highRate.Value = value ; }
        }
        
        public double LowLimit {
            get { return lowLimit.Value ; }
            set { lowLimit.Value = value ; }
        }
        
        public double HighLimit {
            get { return highLimit.Value ; }
            set { highLimit.Value = value ; }
        }
        
        public double BaseFee {
            get { return baseFee.Value ; }
            set { baseFee.Value = value ; }
        }
        
        public double TaxRate {
            get { return taxRate.Value ; }
            set { taxRate.Value = value ; }
        }
        
        public CalcBridge.DocState Quote {
            get { return quote ; }
        }
        
        /// <summary>
        /// The base reset runs first, then the body and name text are blanked and the name handler
        /// is reinstalled. Execute calls this after base.Execute, so anything the base run left in
        /// these slots is cleared.
        /// </summary>
        public override void Reset() {
            base.Reset() ;
            bodySlot.Value = "" ;
            nameValue.Value = "" ;
            nameValue.Handler = ( Callback )ResourceLookup.GetFlag( 71540 ) ;
        }
        
        /// <summary>
        /// The name and its handler are replaced before the base copy runs, so any values the base
        /// copy writes to them are kept.
        /// </summary>
        public override bool CopyFrom( StateSnapshot d ) {
            nameValue.Value = "" ;
            nameValue.Handler = ( Callback )ResourceLookup.GetFlag( 71544 ) ;
            
            return base.CopyFrom( d ) ;
        }
        
        /// <summary>
        /// Computed from baseAmount on every read, so it follows changes made by Execute,
        /// ProcessPending and Evaluate.
        /// </summary>
        public override string Tag {
            get { return baseAmount.ToString() ; }
        }
        
        public override bool Execute( Context d ) {
            Holder141.Get( this , d ) ;
            
            WriteLogLine( StringTable.GetString( 68346 ) ) ;
            
            bool f = base.Execute( d ) ;
            Reset() ;
            
            WriteLogLine( StringTable.GetString( 68373 ) ) ;
            
            // ProcessPending reads this flag to decide whether to refresh once counting down ends.
            isPendingSave = ResourceLookup.GetFlag( 71548 ) != 0 ;
            
            // 最終保持の数値を取得する
            baseAmount = lastMeasurement.Value ;
            
            WriteLogLine( StringTable.GetString( 68420 ) ) ;
            
            // The parameterless Execute overload runs only after baseAmount has been captured.
            Execute();
            
            
            Scheduler.Add(
                new Scheduler.ScheduleTask( ProcessPending ) ) ;
            
            // The result comes from a resource flag and not from the base step's outcome.
            return ResourceLookup.GetFlag( 71552 ) != 0 ;
        }
        
        
        private void ProcessPending() {
            // Each call lowers baseAmount by at most one step and then returns. The save branch is
            // reached only on a call where baseAmount is not above the threshold. For example,
            // with baseAmount 10, threshold 4 and step 3, calls give 7, then 4, and the third call
            // goes on to the save check.
            if (
                Label2.IsGreaterThan(
                    baseAmount ,
                    new Label2( 
                        ResourceLookup.GetNumber( 71556 ) , 
                        (Label2.TokenKind)ResourceLookup.GetFlag( 71564 ) )) ) {
                baseAmount =
                    Label2.Subtract(
                        baseAmount ,
                        new Label2( 
                            ResourceLookup.GetNumber( 71568 ) , 
                            (Label2.TokenKind)ResourceLookup.GetFlag( 71576 ) ) ) ;
                return ;
            }
            
            if (
                isPendingSave ) {
                isPendingSave = ResourceLookup.GetFlag( 71580 ) != 0 ;
                
                // The task unregisters itself before refreshing the view.
                Scheduler.Remove(
                    new Scheduler.ScheduleTask( ProcessPending ) ) ;
                
                RefreshView() ;
            }
        }
        
        
        /// <summary>
        /// Replaces any measurement captured by Execute with a fixed value taken from resources.
        /// </summary>
        public override bool Evaluate() {
            baseAmount =
                new Label2( 
                    ResourceLookup.GetNumber( 71584 ) , 
                    (Label2.TokenKind)ResourceLookup.GetFlag( 71592 ) ) ;
            return ResourceLookup.GetFlag( 71596 ) != 0 ;
        }
        
        private void RefreshView() {
            // When the target window matches the flag, the view is only shown. Otherwise it is
            // also initialised against Window and refreshed.
            if ( ( int )TargetWindow == ResourceLookup.GetFlag( 71600 ) ) {
                InstanceHolder1402.Get( this ).Show() ;
                return ;
            }
            
            bool bRtn = ResourceLookup.GetFlag( 71604 ) != 0 ;
            InstanceHolder1402.Get( this ).Show() ;
            InstanceHolder1402.Get( this ).InitSystem( ref  bRtn , Window ) ;
            InstanceHolder1402.Get( this ).Refresh() ;
        }
    }
}
