/*
 * Singleton that builds collectible items. Each item gets a centre-aligned sprite and a hitbox
 * size, looked up in the texture and hitbox maps inherited from AbstractDataDrivenFactory. The
 * Items enum type is passed to the base, and every Create method keys both maps with the name of
 * one enum member.
 */
namespace HuntForTheOneRing.Factories
{
    using GameObjects.Items;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using Sprites;

    internal class ItemFactory : AbstractDataDrivenFactory
    {
        /// <summary>
        /// Properties to make life easier for Tiled level designer. DO NOT CHANGE CAPITALISATION.
        /// </summary>
        private enum Items
        {
            Fish,
            Helmet,
            Ration,
            Ring,
            RockSling
        }

        public static ItemFactory Instance => instance;

        /// <summary>
        /// Single shared instance, created by the static initializer; the private constructor keeps
        /// other code from making more.
        /// </summary>
        private static readonly ItemFactory instance = new ItemFactory();

        private ItemFactory() : base(typeof(Items))
        {
            // Sets the inherited FactoryID to this factory's identifier string.
            FactoryID = "itemfactory";
        }

        public IItem CreateFish(Point position)
        {
            return new Fish(new CenterAlignedSprite(textureMappings[Items.Fish.ToString()]),
                position, hitboxSizeMappings[Items.Fish.ToString()]);
        }
        public IItem CreateAnimatedFish(Point position)
        {
            // Shares the Fish texture and hitbox with CreateFish and differs only in building an
            // AnimatedFish.
            return new AnimatedFish(new CenterAlignedSprite(textureMappings[Items.Fish.ToString()]),
                position, hitboxSizeMappings[Items.Fish.ToString()]);
        }

        public IItem CreateHelmet(Point position)
        {
            return new Helmet(new CenterAlignedSprite(textureMappings[Items.Helmet.ToString()]),
                position, hitboxSizeMappings[Items.Helmet.ToString()]);
        }

        public IItem CreateRation(Point position)
        {
            // The Ration key builds a Rations object; the other items match their keys one to one.
            return new Rations(new CenterAlignedSprite(textureMappings[Items.Ration.ToString()]),
                position, hitboxSizeMappings[Items.Ration.ToString()]);
        }

        public IItem CreateRing(Point position)
        {
            return new Ring(new CenterAlignedSprite(textureMappings[Items.Ring.ToString()]),
                position, hitboxSizeMappings[Items.Ring.ToString()]);
        }

        public IItem CreateRockSling(Point position)
        {
            return new RockSling(new CenterAlignedSprite(textureMappings[Items.RockSling.ToString()]),
                position, hitboxSizeMappings[Items.RockSling.ToString()]);
        }
    }
}
