using System;

namespace QuickGolf
{
    /// <summary>
    /// Menu events; OnBtnClose is raised by MenuHandler when the close button is clicked.
    /// </summary>
    public static class MenuEvent
    {
        public static Action OnBtnClose = () => { };
    }
}
