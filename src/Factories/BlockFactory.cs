/*
 * Singleton that builds the level's blocks and one kind of level art. Each object is paired with a
 * sprite and a hitbox size, looked up in texture and hitbox maps inherited from
 * AbstractDataDrivenFactory. The Blocks enum type is handed to the base, and each Create method
 * indexes both maps with an enum member's name. Several kinds reuse another kind's entries: ring
 * and fish bricks share Brick, the fish question block shares Question, the fake floor shares
 * Floor, and the boss spawner shares SmallGhoulMound.
 */
namespace HuntForTheOneRing.Factories
{
    using GameObjects.Blocks;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using NightmareMode.Spawners;
    using Sprites;
    using static GameObjects.Blocks.GhoulMoundBlock;

    internal class BlockFactory : AbstractDataDrivenFactory
    {
        /// <summary>
        /// Properties to make life easier for Tiled level designer. DO NOT CHANGE CAPITALISATION.
        /// </summary>
        private enum Blocks
        {
            Brick,
            Mini,
            Question,
            Used,
            Unbreakable,
            Floor,
            Hidden,
            LargeGhoulMound,
            MediumGhoulMound,
            SmallGhoulMound,
            SidewaysGhoulMound,
            InvertedGhoulMound
        }

        public static BlockFactory Instance => instance;

        /// <summary>
        /// Single shared instance, created by the static initializer; the private constructor keeps
        /// other code from making more.
        /// </summary>
        private static readonly BlockFactory instance = new BlockFactory();

        private BlockFactory() : base(typeof(Blocks))
        {
            // Sets the inherited FactoryID to this factory's identifier string.
            FactoryID = "blockfactory";
        }

        public IBlock CreateBrickBlock(Point position)
        {
            return new BrickBlock(new CenterAlignedSprite(textureMappings[Blocks.Brick.ToString()]), position,
                hitboxSizeMappings[Blocks.Brick.ToString()]);
        }

        public IBlock CreateMiniBlock(Point position, float speed)
        {
            // The caller's speed goes straight to MiniBlock; the texture and hitbox come from the
            // Mini entries.
            return new MiniBlock(new CenterAlignedSprite(textureMappings[Blocks.Mini.ToString()]), position,
                hitboxSizeMappings[Blocks.Mini.ToString()], speed);
        }

        public IBlock CreateRingBrickBlock(Point position)
        {
            // Built from the same Brick texture and hitbox as a plain brick and differs only in
            // the block class constructed.
            return new RingBrickBlock(new CenterAlignedSprite(textureMappings[Blocks.Brick.ToString()]), position,
                hitboxSizeMappings[Blocks.Brick.ToString()]);
        }
        public IBlock CreateFishBrickBlock(Point position)
        {
            // Also reuses the Brick entries, so ring, fish and plain bricks look and collide
            // alike.
            return new FishBrickBlock(new CenterAlignedSprite(textureMappings[Blocks.Brick.ToString()]), position,
                hitboxSizeMappings[Blocks.Brick.ToString()]);
        }

        public IBlock CreateQuestionBlock(Point position)
        {
            return new QuestionBlock(new CenterAlignedSprite(textureMappings[Blocks.Question.ToString()]), position,
                hitboxSizeMappings[Blocks.Question.ToString()]);
        }

        public IBlock CreateFishQuestionBlock(Point position)
        {
            // Shares the Question texture and hitbox with CreateQuestionBlock.
            return new FishQuestionBlock(new CenterAlignedSprite(textureMappings[Blocks.Question.ToString()]), position,
                hitboxSizeMappings[Blocks.Question.ToString()]);
        }

        public IBlock CreateUsedBlock(Point position)
        {
            return new UsedBlock(new CenterAlignedSprite(textureMappings[Blocks.Used.ToString()]), position,
                hitboxSizeMappings[Blocks.Used.ToString()]);
        }

        public IBlock CreateUnbreakableBlock(Point position)
        {
            return new UnbreakableBlock(new CenterAlignedSprite(textureMappings[Blocks.Unbreakable.ToString()]), position,
                hitboxSizeMappings[Blocks.Unbreakable.ToString()]);
        }

        public IBlock CreateFloorBlock(Point position)
        {
            return new FloorBlock(new CenterAlignedSprite(textureMappings[Blocks.Floor.ToString()]), position,
                hitboxSizeMappings[Blocks.Floor.ToString()]);
        }

        public ILevelArt CreateFakeFloorBlock(Point position)
        {
            // Returns ILevelArt rather than IBlock, though it is drawn from the Floor texture and
            // hitbox like a real floor block.
            return new FakeFloorBlock(new CenterAlignedSprite(textureMappings[Blocks.Floor.ToString()]), position,
                hitboxSizeMappings[Blocks.Floor.ToString()]);
        }

        public IBlock CreateRationHiddenBlock(Point position)
        {
            // Reads the Hidden entries, like CreateHiddenBlock, but constructs a
            // RationHiddenBlock.
            return new RationHiddenBlock(new CenterAlignedSprite(textureMappings[Blocks.Hidden.ToString()]), position,
                hitboxSizeMappings[Blocks.Hidden.ToString()]);
        }

        public IBlock CreateHiddenBlock(Point position)
        {
            return new HiddenBlock(new CenterAlignedSprite(textureMappings[Blocks.Hidden.ToString()]), position,
                hitboxSizeMappings[Blocks.Hidden.ToString()]);
        }

        public IBlock CreateLargeGhoulMoundBlock(Point position)
        {
            // The large, medium and small mounds all construct GhoulMoundBlock and differ only in
            // which texture and hitbox entry they read.
            return new GhoulMoundBlock(new CenterAlignedSprite(textureMappings[Blocks.LargeGhoulMound.ToString()]), position,
                hitboxSizeMappings[Blocks.LargeGhoulMound.ToString()]);
        }

        public IBlock CreateMediumGhoulMoundBlock(Point position)
        {
            return new GhoulMoundBlock(new CenterAlignedSprite(textureMappings[Blocks.MediumGhoulMound.ToString()]), position,
                hitboxSizeMappings[Blocks.MediumGhoulMound.ToString()]);
        }

        public IBlock CreateSmallGhoulMoundBlock(Point position)
        {
            return new GhoulMoundBlock(new CenterAlignedSprite(textureMappings[Blocks.SmallGhoulMound.ToString()]), position,
                hitboxSizeMappings[Blocks.SmallGhoulMound.ToString()]);
        }
        
        public IBlock CreateLargeSpawningGhoulMoundBlock(Point position)
        {
            // Spawning mounds use BottomCenterAlignedSprite instead of CenterAlignedSprite, with
            // the same entries as the plain mound of the same size.
            return new EnemySpawningGhoulMound(new BottomCenterAlignedSprite(textureMappings[Blocks.LargeGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.LargeGhoulMound.ToString()]);
        }

        public IBlock CreateMediumSpawningGhoulMoundBlock(Point position)
        {
            return new EnemySpawningGhoulMound(new BottomCenterAlignedSprite(textureMappings[Blocks.MediumGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.MediumGhoulMound.ToString()]);
        }

        public IBlock CreateSmallSpawningGhoulMoundBlock(Point position)
        {
            return new EnemySpawningGhoulMound(new BottomCenterAlignedSprite(textureMappings[Blocks.SmallGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.SmallGhoulMound.ToString()]);
        }

        public IBlock CreateBossSpawningGhoulMoundBlock(Point position)
        {
            // The boss spawner uses the SmallGhoulMound texture and hitbox, with bottom-centre
            // alignment.
            return new BossSpawnerGhoulMound(
                new BottomCenterAlignedSprite(textureMappings[Blocks.SmallGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.SmallGhoulMound.ToString()]);
        }

        public IBlock CreateSidewaysGhoulMoundBlock(Point position)
        {
            // Sideways and inverted mounds are plain GhoulMoundBlocks with their own entries and
            // centre alignment.
            return new GhoulMoundBlock(new CenterAlignedSprite(textureMappings[Blocks.SidewaysGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.SidewaysGhoulMound.ToString()]);
        }

        public IBlock CreateInvertedGhoulMoundBlock(Point position)
        {
            return new GhoulMoundBlock(new CenterAlignedSprite(textureMappings[Blocks.InvertedGhoulMound.ToString()]),
                position,
                hitboxSizeMappings[Blocks.InvertedGhoulMound.ToString()]);
        }
    }
}
