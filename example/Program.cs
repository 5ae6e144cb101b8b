/*
 * Shows the tag-filtered logger: a message prints only for a tag that some config enables and,
 * once that tag has a sender list, only for a listed sender.
 */
using System;
using System.Collections.Generic;

using Telvano.Debugging;
using UnityEngine;

Debugger.Log("Game", "Started");
Debugger.LogWarning("Game", "Low health");
Debugger.LogError("Game", "Save failed");
Debugger.LogException("Game", new Exception("Boom"));
// No config here adds Audio to EnabledTagsList.
Debugger.Log("Audio", "Audio is not enabled: this prints nothing");

GameObject player = new GameObject(), enemy = new GameObject();
// From here on, Game messages need a sender in this list.
Debugger.LogInstances["Game"] = new List<GameObject> { player };
Debugger.Log("Game", "From the player", player);
Debugger.Log("Game", "From the enemy: this prints nothing", enemy);

// The game's own tag config: Debugger.Init loads it from Resources "DebugConfig/ProjectDebugTagsConfig".
public class ProjectDebugTagsConfig : DebugsTagsAbstractConfig {
    public override void Init() {
        Debugger.EnabledTagsList.Add("Game");
        Debugger.DebugColors["Game"] = "00FF00";
    }
}
