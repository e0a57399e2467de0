/*
 * Level whose loader is an XMLLevelLoader built from the given file string.
 */
using HuntForTheOneRing.Levels.LevelLoading;

namespace HuntForTheOneRing.Levels.Level_Files
{
    internal class FileLoadedLevel : Level
    {
        public FileLoadedLevel(string file)
        {
            LevelLoader = new XMLLevelLoader(file);
        }
    }
}
