namespace QuickGolf
{
    /// <summary>
    /// One phase of the punch cursor, run by PunchCursor between Start and Stop.
    /// </summary>
    public abstract class PunchState
    {
        protected PunchCursor punchCursor;

        protected PunchState(PunchCursor punchCursor)
        {
            this.punchCursor = punchCursor;
        }

        public abstract void Start();
        public abstract void Update();
        public abstract void Stop();
    }
}
