// Stand-in for Master Audio: only its namespace, which the scripts import without calling anything in it.
namespace DarkTonic.MasterAudio { }
