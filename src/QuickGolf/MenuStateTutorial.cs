/*
 * Menu state for the first-play tutorial. It steps through hold, release and end as the player
 * presses and lets go of the primary mouse button. Start shows the in-game panel, the prompt text
 * and the hand animation. Each step, through AnimCtrl, sets the prompt and the Animator bools. The
 * end step hides both and stores that the tutorial was passed. The close button is subscribed only
 * between Start and Stop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace QuickGolf
{
    public class MenuStateTutorial : MenuState
    {
        [Inject] private Ball ball;

        private TutorialStates state;
        private Settings settings;

        /// <summary>
        /// Names of the hand Animator's bool parameters; exactly one is true at a time.
        /// </summary>
        private readonly string _isHold = "IsHold";
        private readonly string _isRelease = "IsRelease";

        public MenuStateTutorial(Settings settings, MenuHandler menuHandler) : base(menuHandler)
        {
            this.settings = settings;
        }

        private Text TxtGameState => menuHandler.TxtGameState;

        public override void Start()
        {
            menuHandler.PanelInGame.SetActive(true);
            menuHandler.BtnClose.SetActive(true);

            TxtGameState.gameObject.SetActive(true);
            settings.HandGesture.gameObject.SetActive(true);
            // Puts the hand gesture at the camera's x so it appears in the current view.
            settings.HandGesture.transform.SetPosX(Camera.main.transform.position.x);

            state = TutorialStates.TouchAndHold;
            AnimCtrl(state);

            MenuEvent.OnBtnClose += ClickBtnClose;
        }

        /// <summary>
        /// Sets the field and applies the look for the given step. The end step also writes
        /// IsTutorialPassed, so this is the only place the tutorial is marked done.
        /// </summary>
        private void AnimCtrl(TutorialStates state)
        {
            this.state = state;
            switch (state)
            {
                case TutorialStates.TouchAndHold:
                    TxtGameState.text = "Touch and hold";
                    settings.HandGesture.SetBool(_isHold, true);
                    settings.HandGesture.SetBool(_isRelease, false);
                    break;
                case TutorialStates.Release:
                    TxtGameState.text = "Release";
                    settings.HandGesture.SetBool(_isHold, false);
                    settings.HandGesture.SetBool(_isRelease, true);
                    break;
                case TutorialStates.EndTutorial:
                    TxtGameState.gameObject.SetActive(false);
                    settings.HandGesture.gameObject.SetActive(false);
                    PrefsCenter.IsTutorialPassed = true;
                    break;
            }
        }

        /// <summary>
        /// Steps only move forward: a press only matters in TouchAndHold, and a release only in
        /// Release. Because of the else-if, a press and a release in the same frame handle only the
        /// press.
        /// </summary>
        public override void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (state == TutorialStates.TouchAndHold)
                {
                    state = TutorialStates.Release;
                    AnimCtrl(state);
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (state == TutorialStates.Release)
                {
                    state = TutorialStates.EndTutorial;
                    AnimCtrl(state);
                }
            }
        }

        /// <summary>
        /// Hides the prompt and hand even if the tutorial never reached its end step.
        /// </summary>
        public override void Stop()
        {
            MenuEvent.OnBtnClose -= ClickBtnClose;

            menuHandler.PanelInGame.SetActive(false);

            TxtGameState.gameObject.SetActive(false);
            settings.HandGesture.gameObject.SetActive(false);
        }

        /// <summary>
        /// Plays the click if one is set, silences the ball's audio source, and raises
        /// GameEvent.OnGameOverFromClose.
        /// </summary>
        private void ClickBtnClose()
        {
            if (menuHandler.Click != null)
            {
                menuHandler.AudioSource.PlayOneShot(menuHandler.Click, menuHandler.VolumeClick);
            }

            ball.AudioSource.volume = 0;
            GameEvent.OnGameOverFromClose.Invoke();
        }

        [Serializable]
        public class Settings
        {
            [SerializeField] private Animator handGesture;

            public Animator HandGesture => handGesture;
        }

        private enum TutorialStates
        {
            TouchAndHold,
            Release,
            EndTutorial
        }
    }
}
