namespace App
{

    /// <summary>
    /// PLC 초기화와 레일의 상태를 확인하는 State
    /// </summary>
    public sealed class FailedState2 : ParseState2
    {
        /// <summary>
        /// Built once in the constructor, so every entry point returns the same ExpressionState
        /// instance.
        /// </summary>
        private ParseState2 nextState;

        #region 생성자, 소멸자
        /// <summary>
        /// PLC 초기화와 레일의 상태를 확인하는 FailedState2 클래스의 생성자
        /// </summary>
        /// <param name="stateContext">이 클래스가 상태로 담고 있는 context</param>
        public FailedState2(WorkflowRunner.PipelineContext stateContext)
            : base(stateContext)
        {
            label = StringTable.GetString(71342);

            bool isAdvancedRequest = this.context.events.IsRequested();

            // Set as soon as a step creates this state, before any of its methods run.
            this.context.active = (ResourceLookup.GetFlag(88472) != 0);
            this.nextState = new ExpressionState(this.context);
        }
        #endregion

        #region ParseState2 멤버

        #region Advance 멤버
        /// <summary>
        /// PLC 초기화와 레일의 상태를 확인하는 동작을 진행
        /// </summary>
        public override ParseState2 Advance()
        {
            // executeHandler is optional. When it is null the call is skipped, but the move to
            // nextState still happens.
            if (this.context.executeHandler != null)
            {
                InstanceHolder025.Invoke(this.context.executeHandler);
            }
            return this.nextState;
        }
        #endregion

        #region Rewind 멤버
        /// <summary>
        /// PLC 초기화와 레일의 상태를 확인하는 동작을 진행
        /// </summary>
        public override ParseState2 Rewind()
        {
            // All four entry points behave the same way, so change them together.
            if (this.context.executeHandler != null)
            {
                InstanceHolder025.Invoke(this.context.executeHandler);
            }
            return this.nextState;
        }
        #endregion

        #region Recover 멤버
        /// <summary>
        /// PLC 초기화와 레일의 상태를 확인하는 동작을 진행
        /// </summary>
        public override ParseState2 Recover()
        {
            if (this.context.executeHandler != null)
            {
                InstanceHolder025.Invoke(this.context.executeHandler);
            }
            return this.nextState;
        }
        #endregion

        #region Skip 멤버
        /// <summary>
        /// PLC 초기화와 레일의 상태를 확인하는 동작을 진행
        /// </summary>
        public override ParseState2 Skip()
        {
            if (this.context.executeHandler != null)
            {
                InstanceHolder025.Invoke(this.context.executeHandler);
            }
            return this.nextState;
        }
        #endregion

        #endregion
    }
}
