/*
 * Gives every test its own temporary root holding Data and Persistent folders, points the Unity
 * data-path environment variables at them, and resets EngineHost both when the test starts and
 * when it is disposed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Each test starts the engine anew, with its own data and save folders.
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataPath;
        protected readonly string PersistentPath;

        protected GameTest()
        {
            // The Guid in "N" form (32 hex digits, no hyphens) keeps each test's root apart from
            // every other test's root.
            string root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            DataPath = Path.Combine(root, "Data");
            PersistentPath = Path.Combine(root, "Persistent");
            Directory.CreateDirectory(DataPath);
            Directory.CreateDirectory(PersistentPath);
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", DataPath);
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", PersistentPath);
            EngineHost.Reset();
        }

        public void Dispose()
        {
            EngineHost.Reset();
            // DataPath's parent is the root made in the constructor, so this recursive delete also
            // removes Persistent and everything the test wrote there.
            Directory.Delete(Path.GetDirectoryName(DataPath), true);
        }
    }
}
