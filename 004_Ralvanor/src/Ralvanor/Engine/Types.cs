using System;

namespace Ralvanor.Engine
{
    /// <summary>
    /// A notification that carries only its sender, such as a reload of the scenes or the config.
    /// </summary>
    public delegate void SignalEvent(object sender);

    /// <summary>
    /// A reply from the engine, raised by ScriptEngine once per reply element.
    /// </summary>
    public delegate void CommandEvent(object sender, CmdEventArgs e);

    /// <summary>
    /// What a scene is used as; a scene can carry several of these flags.
    /// </summary>
    [Flags]
    public enum SceneType
    {
        None = 0,
        Standalone = 1,
        Background = 2,
        Foreground = 4,
        Postprocessing = 8,
        Hidden = 16,
        Supporter = 32
    }
}
