/*
 * Plays one of two configured sound files for a scan result. When iWay is true and option
 * PlaySound2 is "1", it plays the path in SoundFile1. When iWay is false and PlaySound1 is "1", it
 * plays SoundFile2. A path that does not exist plays nothing.
 */
using System.Media;
using System.IO;


namespace QuabeNia
{
    class BarcodeScanSoundFile
    {
        public void BarcodeScanSoundFileResult(bool iWay)
        {
            if (Dorvitec.Generic.GlobalDorvitec.CacheManager.GetOption("PlaySound2") == "1" && iWay == true)
            {
                string sSoundFile = Dorvitec.Generic.GlobalDorvitec.CacheManager.GetOption("SoundFile1");
                if (File.Exists(sSoundFile))
                {
                    SoundPlayer sp = new SoundPlayer(sSoundFile);
                    sp.Play();
                }
            }
            else
            {
                // This branch is also reached when iWay is true but PlaySound2 is off, and the
                // iWay == false test then stops SoundFile2 from playing.
                if (Dorvitec.Generic.GlobalDorvitec.CacheManager.GetOption("PlaySound1") == "1" && iWay == false)
                {
                    string sSoundFile = Dorvitec.Generic.GlobalDorvitec.CacheManager.GetOption("SoundFile2");
                    if (File.Exists(sSoundFile))
                    {
                        SoundPlayer sp = new SoundPlayer(sSoundFile);
                        sp.Play();
                    }
                }
            }
        }
    }
}
