/*
 * Builds background scenery objects whose sprite and size both come from a texture manager looked
 * up by the art's enum name. LinkTextures must supply a dictionary holding the published names
 * before any Create method runs, since lookups use the indexer and fail on a missing key or an
 * unlinked null dictionary. Every kind except the campfire goes through one generic builder that
 * creates plain LevelArt. The campfire builds its own Campfire object from the same inputs.
 */
using Microsoft.Xna.Framework;
using System;
using HuntForTheOneRing.Interfaces;
using System.Collections.Generic;
using HuntForTheOneRing.Sprites.BackgroundSprites;
using HuntForTheOneRing.Sprites;
using HuntForTheOneRing.Lights.LightSources;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Creates ILevelArt for the level's background scenery.
    /// </summary>
    class LevelArtFactory : ITextureDrivenFactory {
        private static readonly LevelArtFactory instance = new LevelArtFactory();
        public static LevelArtFactory Instance {
            get { return instance; }
        }
        private enum BackgroundArt {
            BigCloud,
            MediumCloud,
            SmallCloud,
            BigBush,
            MediumBush,
            SmallBush,
            BigHill,
            SmallHill,
            Castle,
            Campfire,
            LightningBolt,
        }

        private IDictionary<string, ITextureManager> textureMappings;

        public string FactoryID { get; protected set; }
        public string[] TextureIDs { get; }

        private LevelArtFactory() {
            this.FactoryID = "artfactory";
            // The published IDs are exactly the keys the create methods look up.
            this.TextureIDs = Enum.GetNames(typeof(BackgroundArt));
        }

        #region Factory
        public ILevelArt CreateBigCloud(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.BigCloud);
        }

        public ILevelArt CreateMediumCloud(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.MediumCloud);
        }

        public ILevelArt CreateSmallCloud(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.SmallCloud);
        }

        public ILevelArt CreateBigBush(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.BigBush);
        }

        public ILevelArt CreateMediumBush(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.MediumBush);
        }

        public ILevelArt CreateSmallBush(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.SmallBush);
        }

        public ILevelArt CreateBigHill(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.BigHill);
        }

        public ILevelArt CreateSmallHill(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.SmallHill);
        }

        public ILevelArt CreateCastle(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.Castle);
        }

        public ILevelArt CreateCampfire(Point position) {
            // Built separately because it creates a Campfire rather than a LevelArt, though it
            // takes the same sprite, position and first-frame size.
            return new Campfire(new TopLeftAlignedSprite(textureMappings[BackgroundArt.Campfire.ToString()]), position, textureMappings[BackgroundArt.Campfire.ToString()].GetSourceRectangle(0).Size);
        }

        public ILevelArt CreateLightningBolt(Point position) {
            return CreateGenericLevelArt(position, BackgroundArt.LightningBolt);
        }

        private ILevelArt CreateGenericLevelArt(Point position, BackgroundArt artID) {
            // The art's size is the size of source rectangle 0, the first frame of its texture, so
            // art sizes follow the sprite sheet rather than being stored separately.
            return new LevelArt(new TopLeftAlignedSprite(textureMappings[artID.ToString()]), position, textureMappings[artID.ToString()].GetSourceRectangle(0).Size);
        }
        #endregion

        public void LinkTextures(IDictionary<string, ITextureManager> idTextureMappings) {
            // The stored dictionary is shared by reference with the caller.
            this.textureMappings = idTextureMappings;
        }
    }
}
