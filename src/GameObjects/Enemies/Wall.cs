/*
 * Enemy that uses the goblin hitbox size and the wall texture, starts in a left-moving movement
 * state with an obstacle condition, and caps its vertical speed at the enemy Y speed limit.
 */
using HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using Microsoft.Xna.Framework;


namespace HuntForTheOneRing.GameObjects.Enemies
{
    class Wall : Enemy
    {
        public Wall(ISprite sprite, Point position) : base(sprite, position, EnemyManagerFactory.Instance.GetGoblinHitboxSize,
            EnemyManagerFactory.Instance.GetWallTexture)
        {
            this.EnemyMovementState = new EnemyMovingLeft(this);
            this.EnemyConditionState = new ObstacleState(this);
            PhysicsManager.SetYVelocityBounds(EnemyUtility.EnemyPhysics.Y_SPEED_LIMIT);
        }
    }
}
