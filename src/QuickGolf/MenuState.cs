namespace QuickGolf
{
    /// <summary>
    /// One menu screen, run by MenuHandler between Start and Stop.
    /// </summary>
    public abstract class MenuState
    {
        protected MenuHandler menuHandler;

        protected MenuState(MenuHandler menuHandler)
        {
            this.menuHandler = menuHandler;
        }

        public abstract void Start();
        public abstract void Update();
        public abstract void Stop();
    }
}
