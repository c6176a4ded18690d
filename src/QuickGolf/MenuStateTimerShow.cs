/*
 * Menu state that runs the in-game countdown. Start shows the in-game panel and fills the
 * indicator to 1. It then starts a coroutine on menuHandler.Async that drains the fill to 0 over
 * TimeCountDown seconds and raises GameEvent.OnTimeUp when done. Update begins the clock sound and
 * the shaking once the fill drops below StartShake. Stop clears isTimeShow, which ends the
 * coroutine on its next step, and puts the audio and clock position back. The close button is
 * subscribed only between Start and Stop.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace QuickGolf
{
    // Represents the state of the menu timer show
    public class MenuStateTimerShow : MenuState
    {
        // Injected dependency of the Ball class
        [Inject] private Ball ball;

        // Settings for the menu timer show
        private Settings settings;

        // Flag indicating if the time is being shown
        private bool isTimeShow;

        // Initial fill amount of the indicator image
        private float initFillAmount;

        // Flag indicating if shaking is allowed
        private bool canShake;

        // Initial position of the clock
        private Vector3 initPos;

        public MenuStateTimerShow(Settings settings, MenuHandler menuHandler) : base(menuHandler)
        {
            this.settings = settings;
        }

        // Called when the state starts
        public override void Start()
        {
            // Saved so the shake offsets and Stop can return to this base position.
            initPos = menuHandler.Clock.position;

            menuHandler.PanelInGame.SetActive(true);
            menuHandler.BackGroundFaded.SetActive(false);
            menuHandler.BtnClose.SetActive(true);

            isTimeShow = true;
            initFillAmount = 1;
            menuHandler.Indicator.fillAmount = initFillAmount;

            menuHandler.Async.StartCoroutine(ChangeFillAmount(menuHandler.Indicator, 0, settings.TimeCountDown));

            MenuEvent.OnBtnClose += ClickBtnClose;
        }

        // Called every frame  
        public override void Update()
        {
            // Each frame, the clock is placed at a random point within ShakeIntensity of initPos.
            // Its z stays the same, so it only jitters in the screen plane.
            if (menuHandler.Indicator.fillAmount > 0 && canShake)
            {
                var shakePos = initPos + UnityEngine.Random.insideUnitSphere * settings.ShakeIntensity;
                menuHandler.Clock.position = new Vector3(shakePos.x, shakePos.y, menuHandler.Clock.position.z);
            }

            // With a start fill of 1 and a target of 0, fill is 1 − t/duration. For a 10 s
            // countdown and StartShake 0.3, this runs once at about 7 s. Setting canShake keeps it
            // from repeating.
            if (menuHandler.Indicator.fillAmount < settings.StartShake && !canShake)
            {
                if (settings.ClockTick != null)
                {
                    menuHandler.AudioSource.clip = settings.ClockTick;
                }

                if (PrefsCenter.IsSoundOn)
                {
                    menuHandler.AudioSource.volume = settings.ClockVolume;
                }

                // Play runs whether or not a clip or volume was set just above.
                menuHandler.AudioSource.Play();
                canShake = true;
            }
        }

        // Called when the state stops
        public override void Stop()
        {
            // Unsubscribing stops the close handler from firing after this state ends.
            MenuEvent.OnBtnClose -= ClickBtnClose;
            isTimeShow = false;
            menuHandler.PanelInGame.SetActive(false);
            menuHandler.AudioSource.Stop();
            menuHandler.AudioSource.clip = null;
            canShake = false;
            menuHandler.Clock.position = initPos;
        }

        // Event handler for button close click
        private void ClickBtnClose()
        {
            if (menuHandler.Click != null)
            {
                menuHandler.AudioSource.PlayOneShot(menuHandler.Click, menuHandler.VolumeClick);
            }

            ball.AudioSource.volume = 0;
            GameEvent.OnGameOverFromClose.Invoke();
        }

        // Coroutine for changing the fill amount to the desired amount
        private IEnumerator ChangeFillAmount(Image target, float desireFillAmount, float duration)
        {
            float startFillAmount = target.fillAmount;
            float timeElapsed = 0f;

            // Mathf.Lerp clamps its fraction, so the last step sets the fill to exactly the target
            // even when timeElapsed overshoots duration.
            while (timeElapsed < duration)
            {
                // The flag is checked each step, so after Stop the coroutine ends without raising
                // OnTimeUp.
                if (!isTimeShow)
                {
                    yield break;
                }

                timeElapsed += Time.deltaTime;
                target.fillAmount = Mathf.Lerp(startFillAmount, desireFillAmount, timeElapsed / duration);
                yield return new WaitForEndOfFrame();
            }

            // Reached only when the full duration ran with the state still showing.
            menuHandler.AudioSource.Stop();
            menuHandler.AudioSource.clip = null;
            GameEvent.OnTimeUp.Invoke();
        }

        // Settings class for the menu timer show
        [Serializable]
        public class Settings
        {
            [SerializeField] private AudioClip clockTick;
            [Range(0, 1)] [SerializeField] private float clockVolume;
            [Space(5)] [SerializeField] private float timeCountDown;

            // Clock shake
            [SerializeField] private float shakeIntensity;
            /// <summary>
            /// Fill fraction below which the clock starts to shake and tick.
            /// </summary>
            [Range(0.1f, 0.6f)] [SerializeField] private float startShake;

            public AudioClip ClockTick => clockTick;
            public float ClockVolume => clockVolume;
            public float TimeCountDown => timeCountDown;
            public float StartShake => startShake;
            public float ShakeIntensity => shakeIntensity;
        }
    }
}
