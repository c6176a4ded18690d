using UnityEngine;
using Zenject;

namespace QuickGolf
{
    /// <summary>
    /// The aiming cursor around the ball; runs one punch state at a time, starting with the swing.
    /// </summary>
    public class PunchCursor : MonoBehaviour
    {
        [SerializeField] private Transform punchDirHolder;
        [SerializeField] private SpriteRenderer[] cursorDots;

        [Inject] private PunchStateRotate punchStateRotate;

        private PunchState currentState;

        public Transform PunchDirHolder => punchDirHolder;
        public SpriteRenderer[] CursorDots => cursorDots;

        private void Start()
        {
            ChangeState(punchStateRotate);
        }

        private void Update()
        {
            currentState.Update();
        }

        public void ChangeState(PunchState state)
        {
            if (currentState != null) currentState.Stop();
            currentState = state;
            currentState.Start();
        }
    }
}
