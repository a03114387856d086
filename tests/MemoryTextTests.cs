/*
 * Checks that the Memory text shows a megabyte figure from the host's GetMemory() and refreshes
 * with a new call about every 4 seconds: the stale text survives 3.9 s and is replaced by 4.1 s.
 */
using System;
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MemoryTextTests : GameTest
    {
        [Fact]
        public void ShowsTheHostsMemoryAndRefreshesEveryInterval()
        {
            Load("Main");
            Text memory = GameObject.Find("Memory").GetComponent<Text>();
            // WorkingSet >> 20 turns this process's bytes into megabytes, the upper bound for the
            // shown value.
            Assert.InRange(int.Parse(memory.text), 1, (int)(Environment.WorkingSet >> 20));
            Assert.Equal(1, Host.Calls.Count(c => c == "GetMemory()"));

            memory.text = "stale";
            Run("wait 3.9");
            Assert.Equal("stale", memory.text);
            Run("wait 0.2");
            Assert.Equal(2, Host.Calls.Count(c => c == "GetMemory()"));
            Assert.InRange(int.Parse(memory.text), 1, (int)(Environment.WorkingSet >> 20));
            Run("wait 5");
            Assert.Equal(3, Host.Calls.Count(c => c == "GetMemory()"));
        }
    }
}
