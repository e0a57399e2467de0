/*
 * Flag constants for level objects: how long the flag stays active and its speed limit.
 */
namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    static class LevelObjectUtility
    {
        internal struct ObjectTimer
        {

            internal const float FLAG_ACTIVE_DURATION = 5.0f; // seconds
        }

        internal struct ValueLimit
        {
            internal const float FLAG_SPEED_LIMIT = 1.8f;
        }
    }
}
