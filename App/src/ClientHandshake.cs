/*
 * Checks, as one state over a shared WorkflowRunner.PipelineContext, whether the run's marking
 * step has finished. Advance records the current event position and may switch to FailedState2.
 * Rewind adds to a counter on each call and, once a limit is reached, saves a snapshot and label
 * position, then checks the range and sums before moving to ResolveState3 or FailedState2.
 * Returning this keeps the machine in this state.
 */
namespace App
{

    /// <summary>
    /// 모든 PCB 인쇄 및 프로그램 마킹이 완료되었는지 체크하는 State
    /// </summary>
    public sealed class ClientHandshake : ParseState2
    {
        /// <summary>
        /// Filled only in Rewind once the counter limit is reached, then passed with the state's
        /// keys to InstanceHolder049.Invoke.
        /// </summary>
        private WorkflowRunner.SnapshotEntry snapshotEntry;

        #region 생성자, 소멸자
        /// <summary>
        /// 모든 PCB 인쇄 및 프로그램 마킹이 완료되었는지 체크하는
        /// ClientHandshake 클래스의 생성자
        /// </summary>
        /// <param name="stateContext">이 클래스가 상태로 담고 있는 context</param>
        public ClientHandshake(WorkflowRunner.PipelineContext stateContext)
            : base(stateContext)
        {
            this.label = StringTable.GetString(76080);

            this.context = stateContext;
            // Resets the shared events object before Advance or Rewind read its positions.
            this.context.events.Reset();

            // When this flag is set, Advance and Rewind both return this without doing anything.
            this.isRecovering = (ResourceLookup.GetFlag(88468) != 0);
        }
        #endregion
        #region ParseState2 멤버

        #region Advance 멤버

        /// <summary>
        /// 모든 PCB 인쇄 및 프로그램 마킹이 완료되었는지 체크하는 동작 진행
        /// </summary>
        public override ParseState2 Advance()
        {
            if (this.isRecovering) return this; //모든 동작을 실시하였다면 진행하지 않고 현재상태 리턴

            // Stores the position first, so the marker check below and later states read the same
            // slot value.
            this.context.state.currentSlot.Value = this.context.events.CurrentPosition;

            if (!this.context.markers.Contains(this.context.state.currentSlot.Value))
            {
                if ((ChangeNotice.Matches(this.context.markers.Sensor.Value, this.context.markers.Sensor.Value)))
                {
                    this.isRecovering = (ResourceLookup.GetFlag(88408) != 0);

                    // lastError is set before FailedState2 is built, so that state starts with the
                    // error already in the context.
                    this.context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88412);
                    return new FailedState2(this.context);
                }
            }

            return this;
        }
        #endregion
        #region Rewind 멤버
        /// <summary>
        /// 모든 PCB 인쇄 및 프로그램 마킹이 완료되었는지 체크하는 동작 진행
        /// </summary>
        public override ParseState2 Rewind()
        {
            if (this.isRecovering) return this; //모든 동작을 실시하였다면 진행하지 않고 현재상태 리턴

            // Each call adds a fixed step; with a step of 1 and a limit of 3, the branch below
            // runs on the third call.
            this.context.state.counter = 
                (ComparableValue.Add(this.context.state.counter, new ComparableValue(ResourceLookup.GetValue(88416), (ComparableValue.DateStyle)ResourceLookup.GetFlag(88424))));
            if (ComparableValue.IsAtLeast(this.context.state.counter, new ComparableValue(ResourceLookup.GetValue(88428), (ComparableValue.DateStyle)ResourceLookup.GetFlag(88436))))
            {
                this.isRecovering = (ResourceLookup.GetFlag(88440) != 0);

                this.snapshotEntry = new WorkflowRunner.SnapshotEntry();
                this.snapshotEntry.Range = this.context.events.LabelPosition;
                this.snapshotEntry.Column = this.context.column;
                this.snapshotEntry.Marker = this.context.events.CurrentPosition;
                InstanceHolder049.Invoke(this.context.state.Keys, this.snapshotEntry);
                //PCB 배출 및 프로그램 마킹 동작의 성공을 확인하기 위해 라벨러가 동작한 Locbar를 저장
                this.context.state.labelSlot.Value = this.context.events.LabelPosition;
                this.context.fallbackOption = (ComparableValue.Subtract(this.context.fallbackOption, new ComparableValue(ResourceLookup.GetValue(88444), (ComparableValue.DateStyle)ResourceLookup.GetFlag(88452))));

                // A label position unlike currentRange fails. lastError is changed only when the
                // reduced fallbackOption differs from rightOption; otherwise the earlier error
                // stays.
                if (Dimension.NotEqual(this.context.state.labelSlot.Value, this.context.currentRange))
                {
                    if (ComparableValue.NotEqual(this.context.fallbackOption, this.context.rightOption))
                    {
                        this.context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88456);
                    }

                    return new FailedState2(this.context);
                }

                // With QR marking, parameter plus secondParameter must equal firstParameter.
                // Otherwise column plus primaryColumn must equal secondaryColumn.
                if (this.context.environment.IsQrMarking)
                {
                    if (DecimalBinding.NotEqual(DecimalBinding.Add(this.context.parameter, this.context.secondParameter), this.context.firstParameter))
                    {
                        this.context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88460);
                        return new FailedState2(this.context);
                    }
                }
                else if (CacheKey.NotEqual(CacheKey.Add(this.context.column, this.context.primaryColumn), this.context.secondaryColumn))
                {
                    this.context.lastError = (TestStep.ErrorType)ResourceLookup.GetFlag(88464);
                    return new FailedState2(this.context);
                }
                // When every check passes, the counter is set to leftOption and the result is
                // copied before moving on.
                this.context.state.counter = this.context.leftOption;
                this.context.state.result = this.context.resultValue;
                return new ResolveState3(this.context);
            }
            return this;
        }
        #endregion

        #endregion
    }
}
