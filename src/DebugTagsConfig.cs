/*
 * When Init runs, it copies these fields into Debugger's static switch, enabled tags and
 * instances-tag colour.
 */
using System.Collections.Generic;

using Telvano.Debugging;

// The library's own tag config, loaded by Debugger.Init from Resources "DebugConfig/DebugTagsConfig".
public class DebugTagsConfig : DebugsTagsAbstractConfig {
    public bool DebugEnabled = true;
    public List<string> EnabledTags = new List<string> { Debugger.DEBUGTAG_INSTANCES };
    public string InstancesColor = "00FFFF";

    public override void Init() {
        Debugger.DebugEnabled = DebugEnabled;
        // AddRange appends, so tags the game's own config adds are kept; the tests show these tags
        // come first.
        Debugger.EnabledTagsList.AddRange(EnabledTags);
        Debugger.DebugColors[Debugger.DEBUGTAG_INSTANCES] = InstancesColor;
    }
}
