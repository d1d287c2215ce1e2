// Stand-in for the MasterAudio plug-in (DarkTonic.MasterAudio): src/ imports its namespace and
// calls nothing in it, so this only makes the namespace exist.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
    }
}
