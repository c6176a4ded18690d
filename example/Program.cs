/*
 * Runs the game through two plays and prints what each one leaves behind. The first play starts
 * with cleared prefs on Android, so MenuHandler picks the tutorial state. It samples the aim angle
 * across frames, presses and releases the mouse, then clicks the close button. Between the plays
 * the scene is unloaded and the theme pref is set to winter, but the prefs are not cleared, so
 * what the first play saved carries over. The second scene's MenuHandler.Start picks the timer
 * state if IsTutorialPassed is then true, and frames run until OnTimeUp fires.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace QuickGolf.Example
{
    /// <summary>
    /// Plays Unity's part: loads the scene, runs frames, feeds the mouse and the close button, and prints what the
    /// game's own code did.
    /// </summary>
    public static class Program
    {
        private const float Frame = 0.1f;

        public static void Main()
        {
            GameEvent.OnNewSpot += () => Console.WriteLine("event: new spot");
            GameEvent.OnTimeUp += () => Console.WriteLine("event: time up");
            GameEvent.OnGameOverFromClose += () => Console.WriteLine("event: game over from close");
            // Clearing the prefs makes IsTutorialPassed read its default of 0, so the first
            // MenuHandler.Start takes the tutorial state.
            PlayerPrefs.DeleteAll();
            Engine.SetPlatform(RuntimePlatform.Android);

            Console.WriteLine("== First play, fresh prefs: the ads start, then the tutorial ==");
            var scene = new Scene();
            // Scene only builds objects and runs nothing; this first frame is where each active
            // behaviour gets Awake, then Start, then Update.
            Engine.RunFrame(Frame);
            Console.WriteLine($"camera x {scene.Camera.transform.position.x:F2}, right bound x {scene.BoundRight.position.x:F2}");
            Console.WriteLine($"theme objects on: {On(scene.Particles.transform)}, {On(scene.Special.transform)}");
            PrintTutorial(scene);
            // Four frames of 0.4 s each, with the angle printed before each one, sample the
            // cursor's swing at 0.4 s steps.
            for (var i = 0; i < 4; i++)
            {
                Console.WriteLine($"aim angle {scene.Cursor.PunchDirHolder.eulerAngles.z:F1}");
                Engine.RunFrame(0.4f);
            }

            // RunFrame clears the input flags at its end, so this press is seen during exactly one
            // frame.
            Engine.PressMouse();
            Engine.RunFrame(Frame);
            PrintTutorial(scene);
            Engine.ReleaseMouse();
            Engine.RunFrame(Frame);
            Console.WriteLine($"tutorial passed: {PrefsCenter.IsTutorialPassed}, prompt shown: {scene.Menu.TxtGameState.gameObject.activeSelf}");
            Console.WriteLine("close button clicked");
            // Invokes the listeners directly; the one MenuHandler.Start added raises
            // MenuEvent.OnBtnClose.
            scene.Menu.BtnClose.GetComponent<Button>().onClick.Invoke();
            Console.WriteLine($"ball volume {scene.Ball.AudioSource.volume}");

            Engine.UnloadScene();
            PlayerPrefs.SetString("CurrentTheme", "winter");
            Console.WriteLine();
            Console.WriteLine("== Second play, winter theme: the timer show ==");
            scene = new Scene();
            var timeUp = false;
            // The handlers added at the top stay subscribed, so the console line is printed as
            // well.
            GameEvent.OnTimeUp += () => timeUp = true;
            for (var frame = 0; !timeUp; frame++)
            {
                Engine.RunFrame(Frame);
                if (frame == 0) Console.WriteLine($"theme objects on: {On(scene.Particles.transform)}, {On(scene.Special.transform)}");
                // Prints every fourth frame, plus any frame in which the clock tick is playing.
                if (frame % 4 == 0 || scene.Menu.AudioSource.isPlaying)
                {
                    Console.WriteLine($"indicator {scene.Menu.Indicator.fillAmount:F2}, clock {scene.Menu.Clock.position}, " +
                                      $"tick {(scene.Menu.AudioSource.isPlaying ? "playing" : "silent")}");
                }
            }
        }

        private static void PrintTutorial(Scene scene)
        {
            Console.WriteLine($"tutorial prompt \"{scene.Menu.TxtGameState.text}\", hand IsHold {scene.HandGesture.GetBool("IsHold")}, " +
                              $"IsRelease {scene.HandGesture.GetBool("IsRelease")}");
        }

        /// <summary>
        /// Unity's GetComponentsInChildren lists the holder's own Transform first and skips
        /// inactive children. Skip(1) therefore leaves only the names of the child objects that are
        /// switched on.
        /// </summary>
        private static string On(Transform holder) =>
            string.Join(", ", holder.GetComponentsInChildren<Transform>().Skip(1).Select(child => child.name));
    }
}
