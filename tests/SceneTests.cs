using System;
using System.Linq;
using QuickGolf.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace QuickGolf.Tests
{
    /// <summary>
    /// The jobs that live in the scene, played as the installer joins them.
    /// </summary>
    public class SceneTests : FreshScene
    {
        private readonly Scene scene;

        public SceneTests()
        {
            scene = new Scene();
        }

        private float CameraX => scene.Camera.transform.position.x;

        private void ClickClose() => scene.Menu.BtnClose.GetComponent<Button>().onClick.Invoke();

        [Fact]
        public void CameraStartsAtTheBallSpotAndFollowsTheLevel()
        {
            Engine.RunFrame(0.1f);
            Assert.Equal(1 + 3, CameraX, 3);
            Assert.Equal(5 * 16f / 9 + 1, scene.BoundRight.position.x, 3);

            var levels = new LevelsManager(scene.LevelsSettings);
            var camera = new CameraCtrl(levels, scene.CameraSettings);
            camera.Initialize();
            var newSpots = 0;
            GameEvent.OnNewSpot += () => newSpots++;
            levels.CurrentLevel.SetPos2D(12, -1);
            camera.MoveToCurrentLevel();
            Engine.RunFrame(0.1f);
            camera.Tick();
            Assert.InRange(CameraX, 4.1f, 13.9f);
            Assert.Equal(0, newSpots);
            for (var i = 0; i < 20; i++)
            {
                Engine.RunFrame(0.1f);
                camera.Tick();
            }

            Assert.Equal(11 + 3, CameraX, 3);
            Assert.Equal(1, newSpots);

            levels.CurrentLevel.SetPos2D(2, -1);
            camera.SetToCurrentLevel();
            Engine.RunFrame(0.1f);
            camera.Tick();
            Assert.Equal(1 + 3, CameraX, 3);
            Assert.Equal(1, newSpots);
        }

        [Fact]
        public void TimerShowDrainsTicksBelowStartShakeAndCallsTimeUpOnce()
        {
            PrefsCenter.IsTutorialPassed = true;
            var timeUps = 0;
            GameEvent.OnTimeUp += () => timeUps++;
            var clock = scene.Menu.Clock.position;

            RunFrames(12);
            Assert.Equal(0.4f, scene.Menu.Indicator.fillAmount, 3);
            Assert.False(scene.Menu.AudioSource.isPlaying);
            Assert.Equal(clock, scene.Menu.Clock.position);

            RunFrames(5);
            Assert.True(scene.Menu.AudioSource.isPlaying);
            Assert.Equal(0.6f, scene.Menu.AudioSource.volume);
            Assert.NotEqual(clock.x, scene.Menu.Clock.position.x);
            Assert.NotEqual(clock.y, scene.Menu.Clock.position.y);
            Assert.Equal(0, timeUps);

            RunFrames(10);
            Assert.Equal(0, scene.Menu.Indicator.fillAmount);
            Assert.False(scene.Menu.AudioSource.isPlaying);
            Assert.Equal(1, timeUps);
        }

        [Fact]
        public void TimerShowClosedOrStoppedEarlyNeverCallsTimeUp()
        {
            PrefsCenter.IsTutorialPassed = true;
            PlayerPrefs.SetInt("IsSoundOn", 0);
            var timeUps = 0;
            var gameOvers = 0;
            GameEvent.OnTimeUp += () => timeUps++;
            GameEvent.OnGameOverFromClose += () => gameOvers++;
            var clock = scene.Menu.Clock.position;

            RunFrames(17);
            Assert.True(scene.Menu.AudioSource.isPlaying);
            Assert.Equal(1, scene.Menu.AudioSource.volume);
            ClickClose();
            Assert.Equal(0, scene.Ball.AudioSource.volume);
            Assert.Equal(1, gameOvers);

            scene.Menu.ChangeState(new MenuStateTimerShow(scene.TimerSettings, scene.Menu));
            Assert.Equal(clock, scene.Menu.Clock.position);
            Assert.False(scene.Menu.AudioSource.isPlaying);
            Assert.Equal(0.95f, scene.Menu.Indicator.fillAmount, 3);
            RunFrames(10);
            Assert.Equal(0, timeUps);
        }

        [Fact]
        public void TutorialWalksFromTouchToReleaseAndSavesItIsPassed()
        {
            var gameOvers = 0;
            GameEvent.OnGameOverFromClose += () => gameOvers++;
            void AssertStep(string prompt, bool hold)
            {
                Assert.Equal(prompt, scene.Menu.TxtGameState.text);
                Assert.Equal(hold, scene.HandGesture.GetBool("IsHold"));
                Assert.Equal(!hold, scene.HandGesture.GetBool("IsRelease"));
            }

            Engine.RunFrame(0.1f);
            AssertStep("Touch and hold", true);
            Assert.Equal(CameraX, scene.HandGesture.transform.position.x);

            Engine.ReleaseMouse();
            Engine.RunFrame(0.1f);
            AssertStep("Touch and hold", true);

            Engine.PressMouse();
            Engine.RunFrame(0.1f);
            AssertStep("Release", false);
            Assert.False(PrefsCenter.IsTutorialPassed);

            Engine.ReleaseMouse();
            Engine.RunFrame(0.1f);
            Assert.True(PrefsCenter.IsTutorialPassed);
            Assert.False(scene.Menu.TxtGameState.gameObject.activeSelf);
            Assert.False(scene.HandGesture.gameObject.activeSelf);

            ClickClose();
            Assert.Equal(0, scene.Ball.AudioSource.volume);
            Assert.Equal(1, gameOvers);
        }

        [Fact]
        public void AimSwingsFromAngleEndToAngleStartAndRestartsAfterStop()
        {
            var holder = scene.Cursor.PunchDirHolder;
            Engine.RunFrame(0);
            Assert.Equal(scene.Ball.TransBall.position, holder.position);
            Assert.Equal(80, holder.eulerAngles.z, 2);
            Assert.All(scene.Cursor.CursorDots, dot => Assert.Equal(0.5f, dot.color.a));

            Engine.RunFrame(MathF.PI / 2);
            Assert.Equal(10, holder.eulerAngles.z, 2);

            var rotate = new PunchStateRotate(scene.PunchSettings, scene.Cursor, scene.Ball);
            scene.Cursor.ChangeState(rotate);
            Engine.RunFrame(0.5f);
            var swung = holder.eulerAngles.z;
            scene.Cursor.ChangeState(rotate);
            Assert.Equal(80, holder.eulerAngles.z, 2);
            Engine.RunFrame(0.5f);
            Assert.Equal(swung, holder.eulerAngles.z, 2);
        }

        [Fact]
        public void ThemeObjectsShowTheSavedThemeAndStayOnAnUnknownOne()
        {
            string On() => string.Join(",", new[]
                {
                    scene.Particles.particle1, scene.Particles.particle2, scene.Particles.particle3, scene.Particles.particle4,
                    scene.Special.Balloon, scene.Special.Mill, scene.Special.snowMan, scene.Special.Rainbow
                }
                .Where(obj => obj.activeSelf).Select(obj => obj.name));

            Engine.RunFrame(0.1f);
            Assert.Equal("ParticleNormal,Balloon", On());
            var themes = new[]
            {
                ("desert", "ParticleDesert,Mill"), ("winter", "ParticleWinter,SnowMan"), ("space", "ParticleSpace,Rainbow"),
                ("lava", "ParticleSpace,Rainbow")
            };
            foreach (var (theme, shown) in themes)
            {
                PlayerPrefs.SetString("CurrentTheme", theme);
                Engine.RunFrame(0.1f);
                Assert.Equal(shown, On());
            }
        }
    }
}
