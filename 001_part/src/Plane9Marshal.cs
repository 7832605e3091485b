using System.Collections.Generic;
using System.Text;

/// <summary>
/// Holds native engine and window pointers plus their thread id.
/// </summary>
public class Plane9Marshal
{
    public unsafe CRalvanor* m_Ralvanor;
    public unsafe CAppTypeWin* m_AppWin;
    public int m_ThreadId;

    // Scripts cross between the UI thread and the engine thread only under this lock.
    private readonly object m_Lock = new object();
    private readonly List<string> m_Input = new List<string>();
    private readonly StringBuilder m_Output = new StringBuilder();
    private volatile bool m_Quit;

    public unsafe Plane9Marshal()
    {
        // Both pointers start null until native objects are attached.
        m_AppWin = null;
        m_Ralvanor = null;
    }

    /// <summary>
    /// Thread start: creates the engine and its window, then runs it frame by frame until Quit.
    /// </summary>
    public unsafe void Run(object hinstance)
    {
        m_ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        m_Ralvanor = CRalvanor.Create((System.IntPtr)hinstance);
        m_AppWin = CAppTypeWin.Create(m_Ralvanor);
        while (!m_Quit)
        {
            string[] scripts;
            lock (m_Lock)
            {
                scripts = m_Input.ToArray();
                m_Input.Clear();
            }
            foreach (string script in scripts)
                m_Ralvanor->RunScript(script);
            m_Ralvanor->Render();
            string replies = m_Ralvanor->GetReplies();
            lock (m_Lock)
                m_Output.Append(replies);
        }
        // Scripts handed in just before Quit still run, so closing never drops work sent before it.
        lock (m_Lock)
            foreach (string script in m_Input)
                m_Ralvanor->RunScript(script);
        CAppTypeWin.Destroy(m_AppWin);
        CRalvanor.Destroy(m_Ralvanor);
        m_AppWin = null;
        m_Ralvanor = null;
    }

    public void SendScript(string script)
    {
        lock (m_Lock)
            m_Input.Add(script);
    }

    /// <summary>
    /// The engine's replies since the last call as one "p9p" script, or empty when there are none.
    /// </summary>
    public string ReceiveScript()
    {
        lock (m_Lock)
        {
            if (m_Output.Length == 0)
                return "";
            string script = "<p9p>" + m_Output + "</p9p>";
            m_Output.Length = 0;
            return script;
        }
    }

    public void Quit()
    {
        m_Quit = true;
    }
}
