/*
 * Holds the menu's UI references for the menu states and switches between those states. Start
 * wires the close button to MenuEvent.OnBtnClose and picks the tutorial or timer state from the
 * saved tutorial flag. Each Update is forwarded to the current state, and ChangeState stops the
 * old state before starting the new one.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace QuickGolf
{
    /// <summary>
    /// Holds the menu's UI pieces and runs one menu state at a time.
    /// </summary>
    public class MenuHandler : MonoBehaviour
    {
        [SerializeField] private Text txtGameState;
        [SerializeField] private GameObject panelInGame;
        [SerializeField] private GameObject btnClose;
        [SerializeField] private GameObject backGroundFaded;
        [SerializeField] private Transform clock;
        [SerializeField] private Image indicator;
        [SerializeField] private AudioSource audioSource;
        [SerializeField] private AudioClip click;
        [Range(0, 1)] [SerializeField] private float volumeClick;
        [SerializeField] private AsyncProcessor async;

        /// <summary>
        /// Both states are singletons, so calling ChangeState again reuses the same state object.
        /// </summary>
        [Inject] private MenuStateTutorial menuStateTutorial;
        [Inject] private MenuStateTimerShow menuStateTimerShow;

        private MenuState currentState;

        public Text TxtGameState => txtGameState;
        public GameObject PanelInGame => panelInGame;
        public GameObject BtnClose => btnClose;
        public GameObject BackGroundFaded => backGroundFaded;
        public Transform Clock => clock;
        public Image Indicator => indicator;
        public AudioSource AudioSource => audioSource;
        public AudioClip Click => click;
        public float VolumeClick => volumeClick;
        public AsyncProcessor Async => async;

        private void Start()
        {
            // The click only raises MenuEvent.OnBtnClose; whatever subscribes to it decides what
            // closing does.
            btnClose.GetComponent<Button>().onClick.AddListener(() => MenuEvent.OnBtnClose.Invoke());

            if (PrefsCenter.IsTutorialPassed) ChangeState(menuStateTimerShow);
            else ChangeState(menuStateTutorial);
        }

        private void Update()
        {
            // Relies on Start having set currentState; Unity runs Start before a behaviour's first
            // Update.
            currentState.Update();
        }

        public void ChangeState(MenuState state)
        {
            // The null check covers the first call, when no state has been started yet.
            if (currentState != null) currentState.Stop();
            currentState = state;
            currentState.Start();
        }
    }
}
