/// <summary>
/// Holds native engine and window pointers plus their thread id.
/// </summary>
public class Plane9Marshal
{
    public unsafe CRalvanor* m_Ralvanor;
    public unsafe CAppTypeWin* m_AppWin;
    public int m_ThreadId;

    public unsafe Plane9Marshal()
    {
        // Both pointers start null until native objects are attached.
        m_AppWin = null;
        m_Ralvanor = null;
    }
}
