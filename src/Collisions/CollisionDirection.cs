/*
 * Represents the side a collision came from, with a wildcard value for any side. Callers compare
 * two directions with SameDirection and flip one with the ! operator.
 */
namespace HuntForTheOneRing.Collisions
{
    internal class CollisionDirection
    {
        private enum Direction { Left, Right, Top, Bottom, All }

        private readonly Direction direction;

        /// <summary>
        /// Private, so instances come only from the factory methods below, each of which returns a
        /// new object. Equals is not overridden, so compare instances with SameDirection rather
        /// than ==.
        /// </summary>
        private CollisionDirection(Direction direction)
        {
            this.direction = direction;
        }

        public static CollisionDirection RightCollision()
        { return new CollisionDirection(Direction.Right); }

        public static CollisionDirection LeftCollision()
        { return new CollisionDirection(Direction.Left); }

        public static CollisionDirection BottomCollision()
        { return new CollisionDirection(Direction.Bottom); }

        public static CollisionDirection TopCollision()
        { return new CollisionDirection(Direction.Top); }

        public static CollisionDirection AllDirectionCollision()
        { return new CollisionDirection(Direction.All); }

        public bool SameDirection(CollisionDirection collisionDirection)
        {
            // All on either side matches anything: Left against All gives true, Left against Right
            // gives false.
            return (collisionDirection.direction == this.direction ||
                    this.direction == Direction.All || collisionDirection.direction == Direction.All);
        }

        public static CollisionDirection operator !(CollisionDirection c1)
        {
            switch (c1.direction)
            {
                case Direction.Bottom:
                    return TopCollision();
                case Direction.Top:
                    return BottomCollision();
                case Direction.Left:
                    return RightCollision();
                case Direction.Right:
                    return LeftCollision();
                default:
                    // Reached only for All, since the four sides are handled above, so the
                    // opposite of All is All.
                    return AllDirectionCollision();
            }
        }

    }
}
