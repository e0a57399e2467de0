/*
 * Delegates that look up a hitbox size or a texture manager from a condition name and a movement
 * name.
 */
using Microsoft.Xna.Framework;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.GameObjects.Enemies
{
    delegate Point HitboxGetter(string condition, string movement);
    delegate ITextureManager TextureGetter(string condition, string movement);
}
