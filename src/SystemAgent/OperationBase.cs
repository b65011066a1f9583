namespace SystemAgent
{
    /// <summary>
    /// One function of the agent: it walks its pages with firePageChange and hands over to another
    /// operation with fireModeChange. The window handles both events at once, so code after a
    /// fireModeChange runs after the next operation has entered.
    /// </summary>
    public abstract class OperationBase
    {
        public delegate void PageChangeHandler(EPageId pageId, object[] data);
        public delegate void ModeChangeHandler(EOperation operation);

        public event PageChangeHandler PageChange;
        public event ModeChangeHandler ModeChange;

        protected EOperation m_Operation = EOperation.NULL;
        protected EOperation m_NextOperation = EOperation.MAIN;
        protected EPageId m_FirstPageId = EPageId.NULL;
        protected EPageId m_LastPageId = EPageId.NULL;
        protected EPageId m_ActivePageId = EPageId.NULL;
        protected bool m_bProcessSuccess;

        /// <summary>
        /// Shows the first page with no data.
        /// </summary>
        public virtual void Enter()
        {
            firePageChange(m_FirstPageId, null);
        }

        public abstract void DoNext();

        public abstract void DoBack();

        protected bool isFirstPage()
        {
            return m_ActivePageId == m_FirstPageId;
        }

        protected bool isLastPage()
        {
            return m_ActivePageId == m_LastPageId;
        }

        protected void firePageChange(EPageId pageId, object[] data)
        {
            m_ActivePageId = pageId;
            if (PageChange != null) PageChange(pageId, data);
        }

        protected void fireModeChange(EOperation operation)
        {
            if (ModeChange != null) ModeChange(operation);
        }
    }
}
