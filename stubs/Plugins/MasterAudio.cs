// Stand-in for the audio plug-in: two scripts import its namespace and use nothing in it.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio { }
}
