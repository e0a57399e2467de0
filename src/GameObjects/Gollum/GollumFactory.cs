/*
 * Builds a Gollum: either a plain one with a bottom-center aligned sprite, or a star decorator
 * wrapping an existing Gollum.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.GameObjects.Gollum.Decorators;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Sprites;

namespace HuntForTheOneRing.GameObjects.Gollum
{
    static class GollumFactory
    {
        public static IGollum CreateStarGollum(Gollum gollum) => new StarGollumDecorator(gollum);

        public static IGollum CreateSmallGollum(Point position, PlayerIndex playerIndex) => new Gollum(new BottomCenterAlignedSprite(), position, playerIndex);
    }
}
