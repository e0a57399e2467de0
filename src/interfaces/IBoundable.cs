/*
 * Takes a float bound for each of an object's four sides.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IBoundable
    {
        void BoundTop(float bound);
        void BoundBottom(float bound);
        void BoundLeft(float bound);
        void BoundRight(float bound);
    }
}
