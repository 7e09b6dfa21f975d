/*
 * Lazily created single instance of an Inifile subclass, built on the first GetInstance call.
 */
namespace NsipsFileLoaderApp
{
    class NSipsFileLoaderAppIni : Inifile
    {
        private static NSipsFileLoaderAppIni _instance;

        private NSipsFileLoaderAppIni() { }

        public static NSipsFileLoaderAppIni GetInstance()
        {
            return _instance ?? (_instance = new NSipsFileLoaderAppIni());
        }
    }
}
