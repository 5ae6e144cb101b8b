/*
 * Tests the static Debugger through its console output: the first log call loads the library and
 * game configs and fires OnInitCallback once; each level prints a coloured "[tag] message" line;
 * the switch, unlisted tags and unlisted senders are filtered out; and colours fall back from
 * DebugColors to ExtColorsCall to 888888.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Telvano.Debugging;
using UnityEngine;
using Xunit;

// The game's own tag config, as a game adds it.
public class ProjectDebugTagsConfig : DebugsTagsAbstractConfig {
    public override void Init() {
        Debugger.EnabledTagsList.Add("Test");
        Debugger.DebugColors["Test"] = "00FF00";
    }
}

/// <summary>
/// xUnit makes a new instance for each test and disposes it afterwards, so Dispose undoes the
/// shared state that tests change.
/// </summary>
public class DebuggerTests : IDisposable {
    static int callbacks;
    static string tagsAtCallback;
    static string firstOutput;

    // Debugger's state is static: the first call, which loads the configs, is made once here.
    static DebuggerTests() {
        // Set before the first log so it is in place when init runs; the tag snapshot shows that
        // both configs ran before it.
        Debugger.OnInitCallback = () => { callbacks++; tagsAtCallback = string.Join(",", Debugger.EnabledTagsList); };
        firstOutput = output(() => Debugger.Log("Test", "first"));
    }

    static string output(Action log) {
        StringWriter writer = new StringWriter();
        // UnityEngine.Debug here writes through Console, so redirecting Console captures each
        // logged line.
        Console.SetOut(writer);
        log();
        // Strips carriage returns so the expected "\n" strings also match on Windows.
        return writer.ToString().Replace("\r", "");
    }

    public void Dispose() {
        Debugger.DebugEnabled = true;
        Debugger.LogInstances.Clear();
        Debugger.ExtColorsCall = null;
    }

    [Fact]
    public void FirstCallLoadsBothConfigsThenCallsBackOnce() {
        Assert.Equal("Initializing debugger...\nDebugger initialized successfully!\n<color=#00FF00>[Test] first</color>\n", firstOutput);
        Assert.Equal(Debugger.DEBUGTAG_INSTANCES + ",Test", tagsAtCallback);
        Assert.True(Debugger.DebugEnabled);
        Assert.Equal("00FFFF", Debugger.GetColor(Debugger.DEBUGTAG_INSTANCES));
        Debugger.Log("Test", "again");
        // Still 1, because only the first call initializes.
        Assert.Equal(1, callbacks);
    }

    [Fact]
    public void EachLevelPrintsTaggedColouredLine() {
        Assert.Equal("<color=#00FF00>[Test] a</color>\n", output(() => Debugger.Log("Test", "a")));
        Assert.Equal("Warning: <color=#00FF00>[Test] b</color>\n", output(() => Debugger.LogWarning("Test", "b")));
        Assert.Equal("Error: <color=#00FF00>[Test] c</color>\n", output(() => Debugger.LogError("Test", "c")));
        // A string passed to LogException prints like Log, with no prefix.
        Assert.Equal("<color=#00FF00>[Test] d</color>\n", output(() => Debugger.LogException("Test", "d")));
    }

    [Fact]
    public void FiltersBySwitchTagAndSender() {
        Assert.Empty(output(() => Debugger.Log("Other", "unlisted tag")));

        GameObject listed = new GameObject();
        Debugger.LogInstances["Test"] = new List<GameObject> { listed };
        Assert.Empty(output(() => Debugger.Log("Test", "other sender", new GameObject())));
        // Once the tag has a list, a missing sender counts as unlisted.
        Assert.Empty(output(() => Debugger.Log("Test", "no sender")));
        Assert.Equal("<color=#00FF00>[Test] listed</color>\n", output(() => Debugger.Log("Test", "listed", listed)));

        Debugger.DebugEnabled = false;
        Assert.Empty(output(() => Debugger.LogError("Test", "switched off", listed)));
    }

    [Fact]
    public void ColourComesFromDebugColorsThenExtColorsCallThenGrey() {
        // Other has no DebugColors entry, and Dispose has cleared ExtColorsCall.
        Assert.Equal("888888", Debugger.GetColor("Other"));
        Debugger.ExtColorsCall = t => "FF0000";
        Assert.Equal("FF0000", Debugger.GetColor("Other"));
        // A DebugColors entry takes precedence over ExtColorsCall.
        Assert.Equal("00FF00", Debugger.GetColor("Test"));
    }
}
