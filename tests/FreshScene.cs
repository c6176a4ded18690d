using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuickGolf.Tests
{
    /// <summary>
    /// Starts each test from an unloaded scene, empty prefs and no menu state left listening.
    /// </summary>
    public abstract class FreshScene
    {
        protected FreshScene()
        {
            Engine.UnloadScene();
            PlayerPrefs.DeleteAll();
            MenuEvent.OnBtnClose = () => { };
        }

        protected static void RunFrames(int count, float deltaTime = 0.1f)
        {
            for (var i = 0; i < count; i++) Engine.RunFrame(deltaTime);
        }

        protected static string Logged(Action action)
        {
            var console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }

            return log.ToString();
        }
    }
}
