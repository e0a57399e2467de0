/*
 * Collision grid settings: chunks 32 units square, a search reach of two chunks, and a one-chunk
 * index offset on each axis.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Collisions
{
    static class CollisionConstants
    {
        internal struct Chunks
        {

            internal const int CHUNK_SIZE = 32;
            internal const int CHUNK_SEARCH_SIZE = 2;
            internal const int CHUNK_X_OFFSET = 1;
            internal const int CHUNK_Y_OFFSET = 1;
        }

    }
}
